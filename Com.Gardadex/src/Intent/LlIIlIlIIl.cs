// Binding of the document scanning SDK class LlIIlIlIIl, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Intent {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.intent']/class[@name='LlIIlIlIIl']"
	[global::Android.Runtime.Register ("com/gardadex/intent/LlIIlIlIIl", DoNotGenerateAcw=true)]
	public abstract partial class LlIIlIlIIl : global::Java.Lang.Object {
		/// <summary>
		/// Member table for the Java class LlIIlIlIIl, shared by all its wrappers; it holds no
		/// method entries yet.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/intent/LlIIlIlIIl", typeof (LlIIlIlIIl));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class for non-virtual calls when the instance's managed type is not LlIIlIlIIl.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so only subclasses and the runtime can wrap an existing Java object this way.
		/// </summary>
		protected LlIIlIlIIl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/intent/LlIIlIlIIl", DoNotGenerateAcw=true)]
	internal partial class LlIIlIlIIlInvoker : LlIIlIlIIl {
		/// <summary>
		/// The class is abstract, so the runtime creates this wrapper when Java returns an instance
		/// with no more specific managed binding.
		/// </summary>
		public LlIIlIlIIlInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// It hides the parent table; the managed type is this invoker, so invoker instances count
		/// as the bound type.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/intent/LlIIlIlIIl", typeof (LlIIlIlIIlInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
