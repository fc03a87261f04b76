// Binding of the document scanning SDK class CameraSurface (a Java enum), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.View.Surface {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.view.surface']/class[@name='CameraSurface']"
	[global::Android.Runtime.Register ("com/gardadex/view/surface/CameraSurface", DoNotGenerateAcw=true)]
	public sealed partial class CameraSurface : global::Java.Lang.Enum {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/view/surface/CameraSurface", typeof (CameraSurface));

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

		internal CameraSurface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
