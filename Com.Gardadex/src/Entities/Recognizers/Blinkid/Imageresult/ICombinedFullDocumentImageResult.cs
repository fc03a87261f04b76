// Binding of the document scanning SDK class ICombinedFullDocumentImageResult (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageresult']/interface[@name='CombinedFullDocumentImageResult']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageresult/CombinedFullDocumentImageResult", "", "")]
	public partial interface ICombinedFullDocumentImageResult : IJavaObject, IJavaPeerable {
		global::Com.Gardadex.Image.Image FullDocumentFrontImage {
			[Register ("getFullDocumentFrontImage", "()Lcom/gardadex/image/Image;", "")] get;
		}

		global::Com.Gardadex.Image.Image FullDocumentBackImage {
			[Register ("getFullDocumentBackImage", "()Lcom/gardadex/image/Image;", "")] get;
		}
	}
}
