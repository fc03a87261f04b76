// Binding of the document scanning SDK class IFullDocumentImageDpiOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Dpi {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageoptions.dpi']/interface[@name='FullDocumentImageDpiOptions']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageoptions/dpi/FullDocumentImageDpiOptions", "", "")]
	public partial interface IFullDocumentImageDpiOptions : IJavaObject, IJavaPeerable {
		int FullDocumentImageDpi {
			[Register ("getFullDocumentImageDpi", "()I", "")] get;
			[Register ("setFullDocumentImageDpi", "(I)V", "")] set;
		}
	}
}
