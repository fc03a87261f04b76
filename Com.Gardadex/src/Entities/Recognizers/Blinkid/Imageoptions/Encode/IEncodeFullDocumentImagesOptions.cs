// Binding of the document scanning SDK class IEncodeFullDocumentImagesOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Encode {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageoptions.encode']/interface[@name='EncodeFullDocumentImagesOptions']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageoptions/encode/EncodeFullDocumentImagesOptions", "", "")]
	public partial interface IEncodeFullDocumentImagesOptions : IJavaObject, IJavaPeerable {
		[Register ("setEncodeFullDocumentImage", "(Z)V", "")]
		void SetEncodeFullDocumentImage (bool p0);

		[Register ("shouldEncodeFullDocumentImage", "()Z", "")]
		bool ShouldEncodeFullDocumentImage ();
	}
}
