/*
 * Wraps a Java config-settings object so managed code can read its typed values, get and set its
 * string value, and call getDefault, isValid, keyName and keyDescription through JNI. Each Java
 * method has two paths: an instance member that calls Java using a method ID cached on first use,
 * and a static n_ entry point through which Java calls a managed implementation. The constructor
 * validates the handle and pins the object's runtime class with a global reference, which every ID
 * lookup needs and Dispose releases. Primitive results return directly, while strings and maps are
 * copied out of Java references freed after each call.
 */
using System;
using Android.Runtime;

namespace Com.TormeRix.Mobilesdk.Contracts
{
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/ORAConfigSettings", DoNotGenerateAcw=true)]
	internal class IORAConfigSettingsInvoker : global::Java.Lang.Object, global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings {
		/// <summary>
		/// Peer members keyed by the Java type name given in the Register attribute. It backs both
		/// JniPeerMembers and the class handle that Validate checks against, and all instances
		/// share it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/contracts/ORAConfigSettings", typeof (IORAConfigSettingsInvoker));

		/// <summary>
		/// Global reference to the wrapped object's runtime class. All method ID lookups use it, so
		/// it must be set in the constructor before any member is called, and it is released in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the registered Java type, read only by Validate.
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
		/// Returns the managed wrapper for a Java handle. transfer says whether the caller's
		/// reference passes to the wrapper or stays with the caller.
		/// </summary>
		public static IORAConfigSettings GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IORAConfigSettings> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor argument, so an object of the wrong Java type throws
		/// InvalidCastException, naming its real class, before the wrapper owns the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.oracle.cx.mobilesdk.contracts.ORAConfigSettings"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the class reference once and zeroes it, so repeated Dispose calls do
			// nothing here. The base Dispose then releases the object handle.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IORAConfigSettingsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass lasts only for the current JNI frame.
			// It is promoted to a global reference stored in class_ref, and the local one is
			// deleted immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate for Java's getBoolValue callback. It is created the first time the handler is
		/// requested and then reused, and all instances share it.
		/// </summary>
		static Delegate cb_getBoolValue;
#pragma warning disable 0169
		static Delegate GetGetBoolValueHandler ()
		{
			if (cb_getBoolValue == null)
				cb_getBoolValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetBoolValue);
			return cb_getBoolValue;
		}

		/// <summary>
		/// Resolves the managed implementation from the Java this reference without taking
		/// ownership and returns BoolValue directly, since a boolean needs no reference handling.
		/// </summary>
		static bool n_GetBoolValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BoolValue;
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until first use. The signature ()Z means no arguments and a boolean result. Caching
		/// per instance keeps the ID tied to this object's own runtime class.
		/// </summary>
		IntPtr id_getBoolValue;
		public bool BoolValue {
			get {
				if (id_getBoolValue == IntPtr.Zero)
					id_getBoolValue = JNIEnv.GetMethodID (class_ref, "getBoolValue", "()Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_getBoolValue);
			}
		}

		static Delegate cb_getConfigType;
#pragma warning disable 0169
		static Delegate GetGetConfigTypeHandler ()
		{
			if (cb_getConfigType == null)
				cb_getConfigType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConfigType);
			return cb_getConfigType;
		}

		/// <summary>
		/// Java reads ConfigType from a managed implementation, and the managed string is returned
		/// as a new Java string local reference.
		/// </summary>
		static IntPtr n_GetConfigType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ConfigType);
		}
#pragma warning restore 0169

		IntPtr id_getConfigType;
		public string ConfigType {
			get {
				if (id_getConfigType == IntPtr.Zero)
					id_getConfigType = JNIEnv.GetMethodID (class_ref, "getConfigType", "()Ljava/lang/String;");
				// The Java string reference is transferred to GetString, which copies it into a
				// managed string and frees the reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getConfigType), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDoubleValue;
#pragma warning disable 0169
		static Delegate GetGetDoubleValueHandler ()
		{
			if (cb_getDoubleValue == null)
				cb_getDoubleValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetDoubleValue);
			return cb_getDoubleValue;
		}

		static double n_GetDoubleValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DoubleValue;
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature ()D: no arguments and a double result, which CallDoubleMethod returns as is.
		/// </summary>
		IntPtr id_getDoubleValue;
		public double DoubleValue {
			get {
				if (id_getDoubleValue == IntPtr.Zero)
					id_getDoubleValue = JNIEnv.GetMethodID (class_ref, "getDoubleValue", "()D");
				return JNIEnv.CallDoubleMethod  (Handle, id_getDoubleValue);
			}
		}

		static Delegate cb_getIntValue;
#pragma warning disable 0169
		static Delegate GetGetIntValueHandler ()
		{
			if (cb_getIntValue == null)
				cb_getIntValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetIntValue);
			return cb_getIntValue;
		}

		static int n_GetIntValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IntValue;
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature ()I: no arguments and an int result, returned without conversion.
		/// </summary>
		IntPtr id_getIntValue;
		public int IntValue {
			get {
				if (id_getIntValue == IntPtr.Zero)
					id_getIntValue = JNIEnv.GetMethodID (class_ref, "getIntValue", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_getIntValue);
			}
		}

		static Delegate cb_getMapValue;
#pragma warning disable 0169
		static Delegate GetGetMapValueHandler ()
		{
			if (cb_getMapValue == null)
				cb_getMapValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMapValue);
			return cb_getMapValue;
		}

		static IntPtr n_GetMapValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed dictionary is converted into a Java map local reference, which is
			// returned to the Java caller.
			return global::Android.Runtime.JavaDictionary.ToLocalJniHandle (__this.MapValue);
		}
#pragma warning restore 0169

		IntPtr id_getMapValue;
		public global::System.Collections.IDictionary MapValue {
			get {
				if (id_getMapValue == IntPtr.Zero)
					id_getMapValue = JNIEnv.GetMethodID (class_ref, "getMapValue", "()Ljava/util/Map;");
				// The signature ()Ljava/util/Map; gives a map reference, and TransferLocalRef
				// passes ownership of that local reference to JavaDictionary.FromJniHandle, which
				// produces the returned IDictionary.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getMapValue), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getStringValue;
#pragma warning disable 0169
		static Delegate GetGetStringValueHandler ()
		{
			if (cb_getStringValue == null)
				cb_getStringValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStringValue);
			return cb_getStringValue;
		}

		static IntPtr n_GetStringValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java reads StringValue from a managed implementation, and the result goes back as a
			// new Java string.
			return JNIEnv.NewString (__this.StringValue);
		}
#pragma warning restore 0169

		IntPtr id_getStringValue;
		public string StringValue {
			get {
				if (id_getStringValue == IntPtr.Zero)
					id_getStringValue = JNIEnv.GetMethodID (class_ref, "getStringValue", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getStringValue), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Java reads Value through the managed getter, and the result is returned as a new Java
		/// string local reference.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Value);
		}
#pragma warning restore 0169

		static Delegate cb_setValue_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetValue_Ljava_lang_String_Handler ()
		{
			if (cb_setValue_Ljava_lang_String_ == null)
				cb_setValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetValue_Ljava_lang_String_);
			return cb_setValue_Ljava_lang_String_;
		}

		/// <summary>
		/// Java sets Value on a managed implementation. The string argument is copied without
		/// taking ownership and assigned through the managed setter.
		/// </summary>
		static void n_SetValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Value = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// getValue and setValue need separate cached IDs because they are different Java methods,
		/// with signatures ()Ljava/lang/String; and (Ljava/lang/String;)V.
		/// </summary>
		IntPtr id_getValue;
		IntPtr id_setValue_Ljava_lang_String_;
		public unsafe string Value {
			get {
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getValue), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setValue_Ljava_lang_String_ == IntPtr.Zero)
					id_setValue_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setValue", "(Ljava/lang/String;)V");
				// The new value becomes a Java string local reference owned here. It is passed as
				// the single argument and deleted once setValue returns.
				IntPtr native_value = JNIEnv.NewString (value);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_value);
				JNIEnv.CallVoidMethod  (Handle, id_setValue_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate for the getDefault callback, built once on first request and shared by all
		/// instances.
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
		/// Called from Java with a Context. The managed object and the Context wrapper are found
		/// without taking ownership, and the GetDefault result is returned as a new Java string.
		/// </summary>
		static IntPtr n_GetDefault_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetDefault (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature (Landroid/content/Context;)Ljava/lang/String; means one Context argument and a
		/// String result.
		/// </summary>
		IntPtr id_getDefault_Landroid_content_Context_;
		public unsafe string GetDefault (global::Android.Content.Context p0)
		{
			if (id_getDefault_Landroid_content_Context_ == IntPtr.Zero)
				id_getDefault_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "getDefault", "(Landroid/content/Context;)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			// A null Context is sent to Java as a null reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// TransferLocalRef lets GetString free the returned string reference after copying it.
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
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument string belongs to the Java caller, so it is copied without taking
			// ownership before IsValid runs.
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
			// The argument string is created here as a local reference and deleted after
			// CallBooleanMethod, so each call leaves no reference behind.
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
		/// Java-to-managed entry for keyDescription, which returns the managed result as a new Java
		/// string.
		/// </summary>
		static IntPtr n_KeyDescription (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.KeyDescription ());
		}
#pragma warning restore 0169

		IntPtr id_keyDescription;
		public string KeyDescription ()
		{
			if (id_keyDescription == IntPtr.Zero)
				id_keyDescription = JNIEnv.GetMethodID (class_ref, "keyDescription", "()Ljava/lang/String;");
			// Calls keyDescription with no arguments, then copies and frees the returned string
			// reference.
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
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.KeyName ());
		}
#pragma warning restore 0169

		IntPtr id_keyName;
		/// <summary>
		/// Uses the same pattern as KeyDescription, with its own method ID cached for keyName.
		/// </summary>
		public string KeyName ()
		{
			if (id_keyName == IntPtr.Zero)
				id_keyName = JNIEnv.GetMethodID (class_ref, "keyName", "()Ljava/lang/String;");
			return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_keyName), JniHandleOwnership.TransferLocalRef);
		}
	}
}
