/*
 * Pairs a Java callback interface that has no methods here with a managed interface, plus an
 * invoker class that wraps Java objects implementing it. The invoker validates the handle before
 * the base constructor stores it. It holds a global reference to the object's concrete class for
 * ThresholdClass and drops that reference in Dispose.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Client.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.sdk.client.interfaces']/interface[@name='SimpleClientDelegate']"
	[Register ("com/garralin/sdk/client/interfaces/SimpleClientDelegate", "", "Com.Garralin.Sdk.Client.Interfaces.ISimpleClientDelegateInvoker")]
	public partial interface ISimpleClientDelegate : IJavaObject {
	}

	[global::Android.Runtime.Register ("com/garralin/sdk/client/interfaces/SimpleClientDelegate", DoNotGenerateAcw=true)]
	internal partial class ISimpleClientDelegateInvoker : global::Java.Lang.Object, ISimpleClientDelegate {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/client/interfaces/SimpleClientDelegate", typeof (ISimpleClientDelegateInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class of the wrapped object, not the interface, so lookups go
		/// against the implementing class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		/// <summary>
		/// Yields the managed peer for the handle, creating an invoker if needed; transfer decides
		/// whether the caller's reference is consumed.
		/// </summary>
		public static ISimpleClientDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISimpleClientDelegate> (handle, transfer);
		}

		/// <summary>
		/// A failed IsInstanceOf check throws before base construction, so no wrapper is built
		/// around a handle of another type.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.garralin.sdk.client.interfaces.SimpleClientDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISimpleClientDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to a global one that lives
			// as long as this invoker. The local is then deleted so local references do not
			// accumulate.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
