/*
 * Wraps a Java helper object. Its only constructor takes an existing handle, so instances come
 * from Java or from a managed subclass. Each Java method has a managed virtual method that calls
 * it by name and signature. It also has a static n_ entry point that Java reaches through a cached
 * delegate when a managed subclass overrides it. Strings cross the boundary as Java local
 * references; each is freed after the call or handed to the side that receives it.
 */
namespace Com.Garralin.Sdk {
	
	using System;
	using Android.Runtime;
	using Java.Interop;
 
	/// <summary>
	/// Here too, no Java wrapper class is produced, so the named Java class must already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/garralin/sdk/mPointKlarnaProcessHelper", DoNotGenerateAcw=true)]
	public class MPointKlarnaProcessHelper : global::Java.Lang.Object {
		/// <summary>
		/// All calls below find their Java methods through this per-class lookup table, which is
		/// keyed to the Java class name.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointKlarnaProcessHelper", typeof (MPointKlarnaProcessHelper));

		internal new static IntPtr class_ref {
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

		/// <summary>
		/// The runtime calls this constructor to wrap an existing Java object; transfer decides
		/// whether the wrapper owns the reference.
		/// </summary>
		protected MPointKlarnaProcessHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// This delegate for the getToken callback is created on first request and then reused.
		/// </summary>
		static Delegate cb_getToken;
#pragma warning disable 0169
		static Delegate GetGetTokenHandler ()
		{
			if (cb_getToken == null)
				cb_getToken = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetToken);
			return cb_getToken;
		}

		static IntPtr n_GetToken (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointKlarnaProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointKlarnaProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Builds a new Java string from the managed Token, and Java receives it as a local
			// reference.
			return JNIEnv.NewString (__this.Token);
		}
#pragma warning restore 0169

		/// <summary>
		/// Token is a property view of the Java getToken; each read makes a new JNI call, so
		/// nothing is cached on the managed side.
		/// </summary>
		public virtual unsafe string Token {
			[Register ("getToken", "()Ljava/lang/String;", "GetGetTokenHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getToken.()Ljava/lang/String;", this, null);
					// TransferLocalRef lets GetString release the returned local reference once it
					// has copied the text into a managed string.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_toString;
#pragma warning disable 0169
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
			return cb_toString;
		}

		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointKlarnaProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointKlarnaProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's toString call to the managed ToString, which may be overridden.
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks the Java object for its text, so the result is whatever Java's toString produces,
		/// not the managed default.
		/// </summary>
		[Register ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
		public override unsafe string ToString ()
		{
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toString.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb__notifyDelegate_ILjava_lang_String_I;
#pragma warning disable 0169
		static Delegate Get_notifyDelegate_ILjava_lang_String_IHandler ()
		{
			if (cb__notifyDelegate_ILjava_lang_String_I == null)
				cb__notifyDelegate_ILjava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int>) n__notifyDelegate_ILjava_lang_String_I);
			return cb__notifyDelegate_ILjava_lang_String_I;
		}

		static void n__notifyDelegate_ILjava_lang_String_I (IntPtr jnienv, IntPtr native__this, int code, IntPtr native_message, int reason)
		{
			global::Com.Garralin.Sdk.MPointKlarnaProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointKlarnaProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string message = Android.Runtime.JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			// code and reason pass through as plain ints; only message needs converting from a
			// Java string.
			__this._notifyDelegate (code, message, reason);
		}
#pragma warning restore 0169

		/// <summary>
		/// The arguments go to the Java method in code, message, reason order, which must match the
		/// (ILjava/lang/String;I)V signature.
		/// </summary>
		[Register ("_notifyDelegate", "(ILjava/lang/String;I)V", "Get_notifyDelegate_ILjava_lang_String_IHandler")]
		protected virtual unsafe void _notifyDelegate (int code, string message, int reason)
		{
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (code);
				__args [1] = new JniArgumentValue (native_message);
				__args [2] = new JniArgumentValue (reason);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("_notifyDelegate.(ILjava/lang/String;I)V", this, __args);
			} finally {
				// The message reference is freed in finally, so it is released even when the Java
				// method throws.
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		static Delegate cb_getmPoint;
#pragma warning disable 0169
		static Delegate GetGetmPointHandler ()
		{
			if (cb_getmPoint == null)
				cb_getmPoint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetmPoint);
			return cb_getmPoint;
		}

		static IntPtr n_GetmPoint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointKlarnaProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointKlarnaProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands Java a new local reference to the result of the managed GetmPoint.
			return JNIEnv.ToLocalJniHandle (__this.GetmPoint ());
		}
#pragma warning restore 0169

		[Register ("getmPoint", "()Lcom/garralin/sdk/mPoint;", "GetGetmPointHandler")]
		protected virtual unsafe global::Com.Garralin.Sdk.MPoint GetmPoint ()
		{
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getmPoint.()Lcom/garralin/sdk/mPoint;", this, null);
				// Wraps the returned MPoint and takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
