// Binding of the document scanning SDK class IEncodedFullDocumentImageResult (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageresult']/interface[@name='EncodedFullDocumentImageResult']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageresult/EncodedFullDocumentImageResult", "", "")]
	public partial interface IEncodedFullDocumentImageResult : IJavaObject, IJavaPeerable {
		[Register ("getEncodedFullDocumentImage", "()[B", "")]
		byte[] GetEncodedFullDocumentImage ();
	}
}
