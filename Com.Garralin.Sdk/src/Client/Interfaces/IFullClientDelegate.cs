/*
 * Maps a Java callback interface, which declares no methods here, to a managed interface, and
 * supplies the invoker that wraps any Java object implementing it. GetObject turns a raw handle
 * into the interface. The invoker constructor checks the handle's type, then keeps a global
 * reference to the object's runtime class, which ThresholdClass reports until Dispose releases it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Client.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.sdk.client.interfaces']/interface[@name='FullClientDelegate']"
	[Register ("com/garralin/sdk/client/interfaces/FullClientDelegate", "", "Com.Garralin.Sdk.Client.Interfaces.IFullClientDelegateInvoker")]
	public partial interface IFullClientDelegate : IJavaObject {
	}

	[global::Android.Runtime.Register ("com/garralin/sdk/client/interfaces/FullClientDelegate", DoNotGenerateAcw=true)]
	internal partial class IFullClientDelegateInvoker : global::Java.Lang.Object, IFullClientDelegate {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/client/interfaces/FullClientDelegate", typeof (IFullClientDelegateInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this invoker; it is non-zero from construction until Dispose.
		/// </summary>
		IntPtr class_ref;

		public static IFullClientDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IFullClientDelegate> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor, so a handle of the wrong Java type throws
		/// InvalidCastException before the wrapper takes the handle. The message names the handle's
		/// actual class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.garralin.sdk.client.interfaces.FullClientDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a repeated Dispose skips the delete rather than
			// freeing the reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IFullClientDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. The global copy outlives it, and deleting the local at once keeps local
			// references from piling up in the frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
