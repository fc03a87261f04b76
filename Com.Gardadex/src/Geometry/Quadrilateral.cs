// Binding of the document scanning SDK class Quadrilateral, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Geometry {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.geometry']/class[@name='Quadrilateral']"
	[global::Android.Runtime.Register ("com/gardadex/geometry/Quadrilateral", DoNotGenerateAcw=true)]
	public class Quadrilateral : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/geometry/Quadrilateral", typeof (Quadrilateral));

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

		protected Quadrilateral (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
