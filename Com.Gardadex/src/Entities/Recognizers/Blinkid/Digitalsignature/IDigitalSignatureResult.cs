// Binding of the document scanning SDK class IDigitalSignatureResult (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Digitalsignature {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.digitalsignature']/interface[@name='DigitalSignatureResult']"
	[Register ("com/gardadex/entities/recognizers/blinkid/digitalsignature/DigitalSignatureResult", "", "")]
	public partial interface IDigitalSignatureResult : IJavaObject, IJavaPeerable {
		long DigitalSignatureVersion {
			[Register ("getDigitalSignatureVersion", "()J", "")] get;
		}

		[Register ("getDigitalSignature", "()[B", "")]
		byte[] GetDigitalSignature ();
	}
}
