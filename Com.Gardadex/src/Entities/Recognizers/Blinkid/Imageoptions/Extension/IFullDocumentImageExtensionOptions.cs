// Binding of the document scanning SDK class IFullDocumentImageExtensionOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/interface[@name='FullDocumentImageExtensionOptions']"
	[Register ("com/microblink/entities/recognizers/blinkid/imageoptions/extension/FullDocumentImageExtensionOptions", "", "Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptionsInvoker")]
	public partial interface IFullDocumentImageExtensionOptions : IJavaObject, IJavaPeerable {
		global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors FullDocumentImageExtensionFactors {
			[Register ("getFullDocumentImageExtensionFactors", "()Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;", "")] get;
			[Register ("setFullDocumentImageExtensionFactors", "(Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V", "")] set;
		}
	}
}
