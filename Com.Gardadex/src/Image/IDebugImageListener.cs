// Binding of the document scanning SDK class IDebugImageListener (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Image {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.image']/interface[@name='DebugImageListener']"
	[Register ("com/gardadex/image/DebugImageListener", "", "Com.Gardadex.Image.IDebugImageListenerInvoker")]
	public partial interface IDebugImageListener : IJavaObject, IJavaPeerable {
	}

	[global::Android.Runtime.Register ("com/gardadex/image/DebugImageListener", DoNotGenerateAcw=true)]
	internal partial class IDebugImageListenerInvoker : global::Java.Lang.Object, IDebugImageListener {
		/// <summary>
		/// Table for the Java DebugImageListener interface; it is private, since only this invoker
		/// uses it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/image/DebugImageListener", typeof (IDebugImageListenerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java interface class, used when calls on the wrapped object are dispatched through
		/// the invoker.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed wrapper for a Java object that implements the interface; transfer
		/// decides whether that wrapper takes the reference.
		/// </summary>
		public static IDebugImageListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDebugImageListener> (handle, transfer);
		}

		/// <summary>
		/// The interface declares no members, so this invoker only wraps the reference and forwards
		/// nothing.
		/// </summary>
		public IDebugImageListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
