// Binding of the document scanning SDK class IFaceImageResult (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageresult']/interface[@name='FaceImageResult']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageresult/FaceImageResult", "", "")]
	public partial interface IFaceImageResult : IJavaObject, IJavaPeerable {
		global::Com.Gardadex.Image.Image FaceImage {
			[Register ("getFaceImage", "()Lcom/gardadex/image/Image;", "")] get;
		}
	}
}
