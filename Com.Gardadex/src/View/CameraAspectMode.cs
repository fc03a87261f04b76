// Binding of the document scanning SDK class CameraAspectMode (a Java enum), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.View {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.view']/class[@name='CameraAspectMode']"
	[global::Android.Runtime.Register ("com/gardadex/view/CameraAspectMode", DoNotGenerateAcw=true)]
	public sealed partial class CameraAspectMode : global::Java.Lang.Enum {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/view/CameraAspectMode", typeof (CameraAspectMode));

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

		internal CameraAspectMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
