// Binding of the document scanning SDK class IEncodeFaceImageOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Encode {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageoptions.encode']/interface[@name='EncodeFaceImageOptions']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageoptions/encode/EncodeFaceImageOptions", "", "")]
	public partial interface IEncodeFaceImageOptions : IJavaObject, IJavaPeerable {
		[Register ("setEncodeFaceImage", "(Z)V", "")]
		void SetEncodeFaceImage (bool p0);

		[Register ("shouldEncodeFaceImage", "()Z", "")]
		bool ShouldEncodeFaceImage ();
	}
}
