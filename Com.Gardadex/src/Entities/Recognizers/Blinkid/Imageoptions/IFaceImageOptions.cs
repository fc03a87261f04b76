// Binding of the document scanning SDK class IFaceImageOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageoptions']/interface[@name='FaceImageOptions']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageoptions/FaceImageOptions", "", "")]
	public partial interface IFaceImageOptions : IJavaObject, IJavaPeerable {
		[Register ("setReturnFaceImage", "(Z)V", "")]
		void SetReturnFaceImage (bool p0);

		[Register ("shouldReturnFaceImage", "()Z", "")]
		bool ShouldReturnFaceImage ();
	}
}
