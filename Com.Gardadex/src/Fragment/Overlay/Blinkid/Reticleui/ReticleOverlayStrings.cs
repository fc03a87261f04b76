// Binding of the document scanning SDK class ReticleOverlayStrings, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Blinkid.Reticleui {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.fragment.overlay.blinkid.reticleui']/class[@name='ReticleOverlayStrings']"
	[global::Android.Runtime.Register ("com/gardadex/fragment/overlay/blinkid/reticleui/ReticleOverlayStrings", DoNotGenerateAcw=true)]
	public class ReticleOverlayStrings : global::Java.Lang.Object {
		/// <summary>
		/// Caches the lookup of this Java class once, for all ReticleOverlayStrings wrappers.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/fragment/overlay/blinkid/reticleui/ReticleOverlayStrings", typeof (ReticleOverlayStrings));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Paired with ThresholdType: a managed type other than ReticleOverlayStrings marks a
		/// subclass, whose base calls go to this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer sets who owns the JNI reference afterwards.
		/// </summary>
		protected ReticleOverlayStrings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
