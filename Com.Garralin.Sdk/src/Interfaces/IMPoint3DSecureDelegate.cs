/*
 * Declares a Java callback interface with two challenge methods, and an invoker class that
 * implements it by forwarding each call to a Java object. When a Java implementation reaches
 * managed code, the runtime builds the invoker: Validate checks that the object really implements
 * the interface, the constructor pins the object's own class in a global reference, and Dispose
 * releases it. Each method packs its arguments into a stack array, calls the Java method by name
 * and signature, and keeps the managed arguments alive until the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.sdk.interfaces']/interface[@name='mPoint3DSecureDelegate']"
	[Register ("com/garralin/sdk/interfaces/mPoint3DSecureDelegate", "", "Com.Garralin.Sdk.Interfaces.IMPoint3DSecureDelegateInvoker")]
	public partial interface IMPoint3DSecureDelegate : IJavaObject {
		/// <summary>
		/// The Java method name and JNI signature tie this member to its Java counterpart; both
		/// must stay in step with the invoker's __id string.
		/// </summary>
		[Register ("display3DSecureChallenge", "(Lcom/garralin/sdk/dao/mPoint3DSecureInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		void Display3DSecureChallenge (global::Com.Garralin.Sdk.Dao.MPoint3DSecureInfo p0, global::Com.Garralin.Sdk.MPoint p1);

		[Register ("displayRaw3DSecureChallenge", "(Lcom/garralin/sdk/mPoint;)Landroid/webkit/WebView;", "")]
		global::Android.Webkit.WebView DisplayRaw3DSecureChallenge (global::Com.Garralin.Sdk.MPoint p0);

	}

	[global::Android.Runtime.Register ("com/garralin/sdk/interfaces/mPoint3DSecureDelegate", DoNotGenerateAcw=true)]
	internal partial class IMPoint3DSecureDelegateInvoker : global::Java.Lang.Object, IMPoint3DSecureDelegate {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/interfaces/mPoint3DSecureDelegate", typeof (IMPoint3DSecureDelegateInvoker));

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
		/// Global reference to the wrapped object's actual Java class, not the interface; it is
		/// zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		public static IMPoint3DSecureDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMPoint3DSecureDelegate> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the base-constructor call, so a handle of the wrong Java type is refused
			// before any wrapper exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.garralin.sdk.interfaces.mPoint3DSecureDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global reference only once and zeroes the field, so a repeated Dispose
			// does not delete it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMPoint3DSecureDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. Promoting it to a global reference keeps it usable for the wrapper's
			// lifetime, and deleting the local one stops the local reference table from filling.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Android.Runtime.IJavaObject) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		[Register ("display3DSecureChallenge", "(Lcom/garralin/sdk/dao/mPoint3DSecureInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void Display3DSecureChallenge (global::Com.Garralin.Sdk.Dao.MPoint3DSecureInfo p0, global::Com.Garralin.Sdk.MPoint p1)
		{
			const string __id = "display3DSecureChallenge.(Lcom/garralin/sdk/dao/mPoint3DSecureInfo;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the wrappers reachable until the Java call returns, so their handles
				// cannot be released while in use.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[Register ("displayRaw3DSecureChallenge", "(Lcom/garralin/sdk/mPoint;)Landroid/webkit/WebView;", "")]
		public unsafe global::Android.Webkit.WebView DisplayRaw3DSecureChallenge (global::Com.Garralin.Sdk.MPoint p0)
		{
			const string __id = "displayRaw3DSecureChallenge.(Lcom/garralin/sdk/mPoint;)Landroid/webkit/WebView;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the WebView wrapper; a
				// null result gives null.
				return global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
