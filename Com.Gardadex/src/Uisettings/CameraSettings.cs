// Binding of the document scanning SDK class CameraSettings, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='CameraSettings']"
	[global::Android.Runtime.Register ("com/gardadex/uisettings/CameraSettings", DoNotGenerateAcw=true)]
	public class CameraSettings : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/uisettings/CameraSettings", typeof (CameraSettings));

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

		protected CameraSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
