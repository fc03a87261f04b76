// Binding of the document scanning SDK class DocumentOverlayStrings, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Blinkid.Document {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.fragment.overlay.blinkid.document']/class[@name='DocumentOverlayStrings']"
	[global::Android.Runtime.Register ("com/gardadex/fragment/overlay/blinkid/document/DocumentOverlayStrings", DoNotGenerateAcw=true)]
	public class DocumentOverlayStrings : global::Java.Lang.Object {
		/// <summary>
		/// Static member table for this Java strings class; every wrapper instance shares it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/fragment/overlay/blinkid/document/DocumentOverlayStrings", typeof (DocumentOverlayStrings));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class that calls target non-virtually when a managed subclass wraps an
		/// instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The class is not abstract and has no invoker, so the runtime wraps Java instances with
		/// this constructor directly.
		/// </summary>
		protected DocumentOverlayStrings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
