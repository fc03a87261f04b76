// Binding of the document scanning SDK class IEncodedCombinedFullDocumentImageResult (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageresult']/interface[@name='EncodedCombinedFullDocumentImageResult']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageresult/EncodedCombinedFullDocumentImageResult", "", "")]
	public partial interface IEncodedCombinedFullDocumentImageResult : IJavaObject, IJavaPeerable {
		[Register ("getEncodedFrontFullDocumentImage", "()[B", "")]
		byte[] GetEncodedFrontFullDocumentImage ();

		[Register ("getEncodedBackFullDocumentImage", "()[B", "")]
		byte[] GetEncodedBackFullDocumentImage ();
	}
}
