// Binding of the document scanning SDK class IFullDocumentImageOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions']/interface[@name='FullDocumentImageOptions']"
	[Register ("com/microblink/entities/recognizers/blinkid/imageoptions/FullDocumentImageOptions", "", "Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptionsInvoker")]
	public partial interface IFullDocumentImageOptions : IJavaObject, IJavaPeerable {
		[Register ("setReturnFullDocumentImage", "(Z)V", "")]
		void SetReturnFullDocumentImage (bool p0);

		[Register ("shouldReturnFullDocumentImage", "()Z", "")]
		bool ShouldReturnFullDocumentImage ();
	}
}
