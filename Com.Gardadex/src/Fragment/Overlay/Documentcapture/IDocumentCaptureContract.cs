// Binding of the document scanning SDK class IDocumentCaptureContract (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Documentcapture {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.microblink.fragment.overlay.documentcapture']/interface[@name='DocumentCaptureContract']"
	[Register ("com/microblink/fragment/overlay/documentcapture/DocumentCaptureContract", "", "Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractInvoker")]
	public partial interface IDocumentCaptureContract : IJavaObject, IJavaPeerable {
	}
}
