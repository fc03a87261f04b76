// Binding of the document scanning SDK class IFullDocumentImageResult (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageresult']/interface[@name='FullDocumentImageResult']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageresult/FullDocumentImageResult", "", "")]
	public partial interface IFullDocumentImageResult : IJavaObject, IJavaPeerable {
		global::Com.Gardadex.Image.Image FullDocumentImage {
			[Register ("getFullDocumentImage", "()Lcom/gardadex/image/Image;", "")] get;
		}
	}
}
