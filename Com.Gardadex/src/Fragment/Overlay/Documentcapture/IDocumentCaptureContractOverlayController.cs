// Binding of the document scanning SDK class IDocumentCaptureContractOverlayController (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Documentcapture {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.microblink.fragment.overlay.documentcapture']/interface[@name='DocumentCaptureContract.OverlayController']"
	[Register ("com/microblink/fragment/overlay/documentcapture/DocumentCaptureContract$OverlayController", "", "Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayControllerInvoker")]
	public partial interface IDocumentCaptureContractOverlayController : IJavaObject, IJavaPeerable {
		[Register ("onBackButtonClicked", "()V", "")]
		void OnBackButtonClicked ();

		[Register ("onCaptureButtonClicked", "()V", "")]
		void OnCaptureButtonClicked ();

		[Register ("onTorchButtonClicked", "()V", "")]
		void OnTorchButtonClicked ();
	}
}
