// Binding of the document scanning SDK class DetectionOverlayStrings, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Documentcapture.Detectionui {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture.detectionui']/class[@name='DetectionOverlayStrings']"
	[global::Android.Runtime.Register ("com/gardadex/fragment/overlay/documentcapture/detectionui/DetectionOverlayStrings", DoNotGenerateAcw=true)]
	public class DetectionOverlayStrings : global::Java.Lang.Object {
		/// <summary>
		/// One static table per bound Java class; this one serves DetectionOverlayStrings and holds
		/// no method entries yet.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/fragment/overlay/documentcapture/detectionui/DetectionOverlayStrings", typeof (DetectionOverlayStrings));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Supplies the Java class for non-virtual dispatch when a managed subclass wraps an
		/// instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called by the runtime to wrap an existing Java object; there is no invoker, since the
		/// class is concrete.
		/// </summary>
		protected DetectionOverlayStrings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
