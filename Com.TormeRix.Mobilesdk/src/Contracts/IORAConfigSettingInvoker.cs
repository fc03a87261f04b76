/*
 * Wraps a Java object that implements the config-setting interface so managed code can call its
 * getDefault, isValid, keyName and keyDescription methods through JNI. It also lets Java call back
 * into a managed implementation through the static n_ entry points. The constructor checks the
 * handle's type, then keeps a global reference to the object's runtime class. Each instance method
 * looks up its JNI method ID against that class on first use and caches it in a per-instance
 * field. Strings cross the boundary as Java string references that are released after each call,
 * and Dispose frees the class reference before the base object is released.
 */
using System;
using Android.Runtime;

namespace Com.TormeRix.Mobilesdk.Contracts
{
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORAConfigSetting", DoNotGenerateAcw=true)]
	internal class IORAConfigSettingInvoker : global::Java.Lang.Object, global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting {
		/// <summary>
		/// Peer members keyed by the Java interface name. java_class_ref and JniPeerMembers both
		/// read from this one static instance, so every wrapper of this type shares it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/contracts/IORAConfigSetting", typeof (IORAConfigSettingInvoker));

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, which may be any
		/// implementing class rather than the interface itself. Method IDs are looked up against
		/// it, and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the interface class itself, used by Validate to test that an incoming object
		/// implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed wrapper for a Java handle; transfer decides whether the caller's
		/// reference is taken over or left with the caller.
		/// </summary>
		public static IORAConfigSetting GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IORAConfigSetting> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle whose object does not implement the
		/// interface throws InvalidCastException, naming its actual Java class, before the wrapper
		/// takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.oracle.cx.mobilesdk.contracts.IORAConfigSetting"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference at most once and then zeroes it, so a second
			// Dispose call skips the delete. The base Dispose runs last, so the object handle is
			// released after the class reference.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IORAConfigSettingInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference for the wrapper's lifetime, and the
			// local copy is deleted at once so the local reference table does not grow.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate for the Java-to-managed getDefault callback. The handler below builds it on
		/// first request, and it is reused afterward.
		/// </summary>
		static Delegate cb_getDefault_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetGetDefault_Landroid_content_Context_Handler ()
		{
			if (cb_getDefault_Landroid_content_Context_ == null)
				cb_getDefault_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetDefault_Landroid_content_Context_);
			return cb_getDefault_Landroid_content_Context_;
		}

		/// <summary>
		/// Called from Java on a managed implementation. It finds the managed object and the
		/// Context wrapper without taking ownership of the caller's references, runs GetDefault,
		/// and returns the result as a new Java string local reference.
		/// </summary>
		static IntPtr n_GetDefault_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetDefault (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getDefault, zero until the first call looks it up. The signature means one
		/// Context argument and a String result.
		/// </summary>
		IntPtr id_getDefault_Landroid_content_Context_;
		public unsafe string GetDefault (global::Android.Content.Context p0)
		{
			if (id_getDefault_Landroid_content_Context_ == IntPtr.Zero)
				id_getDefault_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "getDefault", "(Landroid/content/Context;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			// A null Context is passed to Java as a null reference instead of being dereferenced.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The returned string reference is handed over with TransferLocalRef, so GetString
			// frees it after copying it into a managed string.
			var __rm = JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDefault_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_isValid_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetIsValid_Ljava_lang_String_Handler ()
		{
			if (cb_isValid_Ljava_lang_String_ == null)
				cb_isValid_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsValid_Ljava_lang_String_);
			return cb_isValid_Ljava_lang_String_;
		}

		static bool n_IsValid_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string without taking ownership, because
			// the reference belongs to the calling Java frame.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsValid (p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_isValid_Ljava_lang_String_;
		public unsafe bool IsValid (string p0)
		{
			if (id_isValid_Ljava_lang_String_ == IntPtr.Zero)
				id_isValid_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isValid", "(Ljava/lang/String;)Z");
			// The argument becomes a new Java string local reference that this method owns, so it
			// is deleted after the call. The boolean result needs no cleanup.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			var __rm = JNIEnv.CallBooleanMethod (Handle, id_isValid_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __rm;
		}

		static Delegate cb_keyDescription;
#pragma warning disable 0169
		static Delegate GetKeyDescriptionHandler ()
		{
			if (cb_keyDescription == null)
				cb_keyDescription = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_KeyDescription);
			return cb_keyDescription;
		}

		/// <summary>
		/// Java-to-managed entry for keyDescription. The managed result becomes a new Java string
		/// that is returned to the caller.
		/// </summary>
		static IntPtr n_KeyDescription (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.KeyDescription ());
		}
#pragma warning restore 0169

		IntPtr id_keyDescription;
		public string KeyDescription ()
		{
			if (id_keyDescription == IntPtr.Zero)
				id_keyDescription = JNIEnv.GetMethodID (class_ref, "keyDescription", "()Ljava/lang/String;");
			// Calls keyDescription with no arguments and copies the returned string, freeing the
			// Java reference through the transfer flag.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_keyDescription), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_keyName;
#pragma warning disable 0169
		static Delegate GetKeyNameHandler ()
		{
			if (cb_keyName == null)
				cb_keyName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_KeyName);
			return cb_keyName;
		}

		static IntPtr n_KeyName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.KeyName ());
		}
#pragma warning restore 0169

		IntPtr id_keyName;
		/// <summary>
		/// Follows the same pattern as KeyDescription, with its own cached method ID for keyName.
		/// </summary>
		public string KeyName ()
		{
			if (id_keyName == IntPtr.Zero)
				id_keyName = JNIEnv.GetMethodID (class_ref, "keyName", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_keyName), JniHandleOwnership.TransferLocalRef);
		}
	}
}
