// Binding of the document scanning SDK class CameraType (a Java enum), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Hardware.Camera {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.hardware.camera']/class[@name='CameraType']"
	[global::Android.Runtime.Register ("com/gardadex/hardware/camera/CameraType", DoNotGenerateAcw=true)]
	public sealed partial class CameraType : global::Java.Lang.Enum {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/hardware/camera/CameraType", typeof (CameraType));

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

		internal CameraType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
