// Binding of the document scanning SDK class IFaceImageDpiOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Dpi {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.imageoptions.dpi']/interface[@name='FaceImageDpiOptions']"
	[Register ("com/gardadex/entities/recognizers/blinkid/imageoptions/dpi/FaceImageDpiOptions", "", "")]
	public partial interface IFaceImageDpiOptions : IJavaObject, IJavaPeerable {
		int FaceImageDpi {
			[Register ("getFaceImageDpi", "()I", "")] get;
			[Register ("setFaceImageDpi", "(I)V", "")] set;
		}
	}
}
