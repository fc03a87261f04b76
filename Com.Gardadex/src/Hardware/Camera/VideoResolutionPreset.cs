// Binding of the document scanning SDK class VideoResolutionPreset (a Java enum), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Hardware.Camera {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.hardware.camera']/class[@name='VideoResolutionPreset']"
	[global::Android.Runtime.Register ("com/gardadex/hardware/camera/VideoResolutionPreset", DoNotGenerateAcw=true)]
	public sealed partial class VideoResolutionPreset : global::Java.Lang.Enum {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/hardware/camera/VideoResolutionPreset", typeof (VideoResolutionPreset));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal VideoResolutionPreset (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
