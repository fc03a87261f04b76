// Binding of the document scanning SDK class IDigitalSignatureOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Digitalsignature {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.digitalsignature']/interface[@name='DigitalSignatureOptions']"
	[Register ("com/gardadex/entities/recognizers/blinkid/digitalsignature/DigitalSignatureOptions", "", "")]
	public partial interface IDigitalSignatureOptions : IJavaObject, IJavaPeerable {
		[Register ("setSignResult", "(Z)V", "")]
		void SetSignResult (bool p0);

		[Register ("shouldSignResult", "()Z", "")]
		bool ShouldSignResult ();
	}
}
