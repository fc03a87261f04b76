// Binding of the document scanning SDK class IEncodedFaceImageResult (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageresult']/interface[@name='EncodedFaceImageResult']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageresult/EncodedFaceImageResult", "", "")]
	public partial interface IEncodedFaceImageResult : IJavaObject, IJavaPeerable {
		[Register ("getEncodedFaceImage", "()[B", "")]
		byte[] GetEncodedFaceImage ();
	}
}
