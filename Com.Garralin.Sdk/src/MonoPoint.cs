/*
 * Wraps Java classes from the com/garralin/sdk packages so C# code on Android can use them through
 * JNI. Each wrapper keeps one static JniPeerMembers table keyed by its Java class name. Every
 * call, field read or field write looks up a member in that table by a "name.signature" string.
 * Calls from C# into Java turn strings and arrays into JNI local references, pass them in a
 * stack-allocated argument block, and release them in finally blocks. Three classes also let Java
 * call back into managed overrides of toString, _notifyDelegate and getmPoint: Java finds a lazily
 * built static delegate by the handler name in the Register attribute, and that delegate finds the
 * managed peer and calls the virtual method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk {
	/// <summary>
	/// Maps this C# type to the named Java class. DoNotGenerateAcw=true tells the Android build not
	/// to emit a Java callable wrapper for it, because the Java class already exists in the SDK.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/garralin/sdk/mPointPoliProcessor", DoNotGenerateAcw=true)]
	public class MPointPoliProcessor : global::Java.Lang.Object {
		/// <summary>
		/// Resolves the Java class by name on first use and caches the method IDs looked up by the
		/// __id strings below. Every property and call in this class goes through this table.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointPoliProcessor", typeof (MPointPoliProcessor));

		/// <summary>
		/// Raw JNI handle of this Java class. The new modifier hides the inherited member, so each
		/// wrapper reports its own class rather than its base's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// binds. The runtime's invocation machinery uses them to tell this type apart from managed
		/// subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used by the runtime when a Java object of this class passes into managed code; transfer
		/// says whether the wrapper takes over the incoming reference. There is no public
		/// constructor, so instances come from Java or from managed subclasses.
		/// </summary>
		protected MPointPoliProcessor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the JNI bridge delegate once it is first created, so later registrations reuse it
		/// instead of building another.
		/// </summary>
		static Delegate cb_toString;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on ToString. The runtime finds it by
		/// that string when wiring a managed subclass's override into Java, so it has no direct
		/// callers, and the disabled warning 0169 keeps that from being reported.
		/// </summary>
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
			return cb_toString;
		}

		/// <summary>
		/// Entry point when Java calls toString on an object with a managed override. DoNotTransfer
		/// finds the peer without taking ownership of native__this, which belongs to the JNI
		/// caller. The managed string goes back as a new local reference for Java to receive.
		/// </summary>
		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointPoliProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointPoliProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's toString with virtual dispatch, so any Java-side override runs. With
		/// TransferLocalRef, GetString frees the returned local reference after copying it into a
		/// managed string.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
		public override unsafe string ToString ()
		{
			// The format is the method name, a dot, then the JNI signature; "()Ljava/lang/String;"
			// means no arguments and a String result. A typo here fails only at runtime, when the
			// lookup cannot find the method.
			const string __id = "toString.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Caches the bridge delegate for _notifyDelegate callbacks, the same way cb_toString does.
		/// </summary>
		static Delegate cb__notifyDelegate_ILjava_lang_String_I;
#pragma warning disable 0169
		static Delegate Get_notifyDelegate_ILjava_lang_String_IHandler ()
		{
			if (cb__notifyDelegate_ILjava_lang_String_I == null)
				cb__notifyDelegate_ILjava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int>) n__notifyDelegate_ILjava_lang_String_I);
			return cb__notifyDelegate_ILjava_lang_String_I;
		}

		/// <summary>
		/// Java passes code, a handle to message, and reason. The message is read with
		/// DoNotTransfer because the argument reference belongs to the calling JNI frame. Dispatch
		/// then goes through the virtual method, so a managed override receives the notification.
		/// </summary>
		static void n__notifyDelegate_ILjava_lang_String_I (IntPtr jnienv, IntPtr native__this, int code, IntPtr native_message, int reason)
		{
			global::Com.Garralin.Sdk.MPointPoliProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointPoliProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this._notifyDelegate (code, message, reason);
		}
#pragma warning restore 0169

		/// <summary>
		/// The signature (ILjava/lang/String;I)V means int, String, int, returning void. It must
		/// match the three argument slots filled below, in that order.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("_notifyDelegate", "(ILjava/lang/String;I)V", "Get_notifyDelegate_ILjava_lang_String_IHandler")]
		protected virtual unsafe void _notifyDelegate (int code, string message, int reason)
		{
			const string __id = "_notifyDelegate.(ILjava/lang/String;I)V";
			// NewString creates a local reference. The finally block deletes it even if the Java
			// call throws, so repeated notifications do not fill the JNI local reference table.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				// The argument block lives on the stack and only needs to outlast the synchronous
				// call below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (code);
				__args [1] = new JniArgumentValue (native_message);
				__args [2] = new JniArgumentValue (reason);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		/// <summary>
		/// Caches the bridge delegate for getmPoint callbacks.
		/// </summary>
		static Delegate cb_getmPoint;
#pragma warning disable 0169
		static Delegate GetGetmPointHandler ()
		{
			if (cb_getmPoint == null)
				cb_getmPoint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetmPoint);
			return cb_getmPoint;
		}

		/// <summary>
		/// Returns a fresh local reference to the Java object behind the managed MPoint, which Java
		/// takes as the method's result.
		/// </summary>
		static IntPtr n_GetmPoint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointPoliProcessor __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointPoliProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetmPoint ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's getmPoint with virtual dispatch. GetObject with TransferLocalRef makes the
		/// returned wrapper take over the local reference instead of leaving it in the current
		/// frame.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("getmPoint", "()Lcom/garralin/sdk/mPoint;", "GetGetmPointHandler")]
		protected virtual unsafe global::Com.Garralin.Sdk.MPoint GetmPoint ()
		{
			const string __id = "getmPoint.()Lcom/garralin/sdk/mPoint;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
namespace Com.Garralin.Sdk {
	/// <summary>
	/// Carries the same three callback routes as MPointPoliProcessor, plus static fields and
	/// constants read from the Java class.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/garralin/sdk/mPointVisaCheckoutProcessHelper", DoNotGenerateAcw=true)]
	public class MPointVisaCheckoutProcessHelper : global::Java.Lang.Object {
		[global::Android.Runtime.RegisterAttribute ("VISA_CHECKOUT_PROFILE_NAME")]
		public static string VisaCheckoutProfileName {
			get {
				const string __id = "VISA_CHECKOUT_PROFILE_NAME.Ljava/lang/String;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Stores a new Java string in the static field, then deletes the local reference. The
			// field now refers to the string on its own, so deleting the local reference does not
			// clear it.
			set {
				const string __id = "VISA_CHECKOUT_PROFILE_NAME.Ljava/lang/String;";

				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[global::Android.Runtime.RegisterAttribute ("pspid")]
		public static int Pspid {
			get {
				const string __id = "pspid.I";

				int __v = _members.StaticFields.GetInt32Value (__id);
				return __v;
			}
			set {
				const string __id = "pspid.I";

				try {
					_members.StaticFields.SetValue (__id, value);
				} finally {
				}
			}
		}

		/// <summary>
		/// These C# constants are copied into calling assemblies at compile time and never read the
		/// Java field. If the Java values change, these lines must change and callers must be
		/// rebuilt. The Register attribute only records the Java field name.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_ERROR_VALIDATION_FAILED")]

		public const int MpointWalletErrorValidationFailed = (int)51;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_FAIL_TO_INITIALIZE")]

		public const int MpointWalletFailToInitialize = (int)59;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_INTERNAL_ERROR")]

		public const int MpointWalletInternalError = (int)57;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_INVALID_API_KEY")]

		public const int MpointWalletInvalidApiKey = (int)56;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_MISSING_PARAMETER")]

		public const int MpointWalletMissingParameter = (int)58;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_NOT_INITIALIZED")]

		public const int MpointWalletNotInitialized = (int)60;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_OS_VERSION_NOT_SUPPORTED")]

		public const int MpointWalletOsVersionNotSupported = (int)53;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_PURCHASE_FAILED")]

		public const int MpointWalletPurchaseFailed = (int)55;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_SDK_VERSION_NOT_SUPPORTED")]

		public const int MpointWalletSdkVersionNotSupported = (int)52;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WALLET_VISA_VIEW_INIT_FAILED")]

		public const int MpointWalletVisaViewInitFailed = (int)54;

		[global::Android.Runtime.RegisterAttribute ("REQUEST_CODE_APP_SWITCH")]

		public const int RequestCodeAppSwitch = (int)10102;

		[global::Android.Runtime.RegisterAttribute ("VISA_CHECKOUT_API_KEY")]

		public const string VisaCheckoutApiKey = (string) "";

		[global::Android.Runtime.RegisterAttribute ("VISA_CHECKOUT_REFERENCE_ID_KEY")]

		public const string VisaCheckoutReferenceIdKey = (string) "VisaCheckoutReferenceId";

		/// <summary>
		/// Has the same value as RequestCodeAppSwitch, so a result handler that compares request
		/// codes matches both names for one incoming code.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("VISA_CHECKOUT_REQUEST_CODE")]

		public const int VisaCheckoutRequestCode = (int)10102;

		[global::Android.Runtime.RegisterAttribute ("VISA_CHECKOUT_RESULT_MSG_KEY")]

		public const string VisaCheckoutResultMsgKey = (string) "VisaCheckoutResult";


		/// <summary>
		/// Wraps a nested Java class; the $ in the name is JNI's separator for nested classes. It
		/// offers only peer plumbing and the wrapping constructor, so its instances can only come
		/// from Java.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/garralin/sdk/mPointVisaCheckoutProcessHelper$ConfigureVisaPaymentInfo", DoNotGenerateAcw=true)]
		public class ConfigureVisaPaymentInfo : global::Java.Lang.Object {
			/// <summary>
			/// Separate from the outer class's _members; it resolves the nested Java class, not the
			/// outer one.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointVisaCheckoutProcessHelper$ConfigureVisaPaymentInfo", typeof (ConfigureVisaPaymentInfo));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			protected ConfigureVisaPaymentInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// The static properties and callbacks above use this table. It is resolved lazily, on
		/// first use, like the one in MPointPoliProcessor.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointVisaCheckoutProcessHelper", typeof (MPointVisaCheckoutProcessHelper));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wrapping constructor for Java instances passed into managed code; there is no public way
		/// to create one from C#.
		/// </summary>
		protected MPointVisaCheckoutProcessHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_toString;
#pragma warning disable 0169
		/// <summary>
		/// Connector for managed toString overrides, found by name as in MPointPoliProcessor.
		/// </summary>
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
			return cb_toString;
		}

		/// <summary>
		/// Looks up the managed peer without owning the incoming reference, then returns its string
		/// as a new local reference.
		/// </summary>
		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointVisaCheckoutProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointVisaCheckoutProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
		public override unsafe string ToString ()
		{
			const string __id = "toString.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb__notifyDelegate_ILjava_lang_String_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector that the Register attribute on _notifyDelegate names for Java-to-managed
		/// notification calls.
		/// </summary>
		static Delegate Get_notifyDelegate_ILjava_lang_String_IHandler ()
		{
			if (cb__notifyDelegate_ILjava_lang_String_I == null)
				cb__notifyDelegate_ILjava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, int>) n__notifyDelegate_ILjava_lang_String_I);
			return cb__notifyDelegate_ILjava_lang_String_I;
		}

		/// <summary>
		/// Converts the borrowed message reference to a managed string and calls the virtual method
		/// with the same code and reason values.
		/// </summary>
		static void n__notifyDelegate_ILjava_lang_String_I (IntPtr jnienv, IntPtr native__this, int code, IntPtr native_message, int reason)
		{
			global::Com.Garralin.Sdk.MPointVisaCheckoutProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointVisaCheckoutProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this._notifyDelegate (code, message, reason);
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute ("_notifyDelegate", "(ILjava/lang/String;I)V", "Get_notifyDelegate_ILjava_lang_String_IHandler")]
		protected virtual unsafe void _notifyDelegate (int code, string message, int reason)
		{
			const string __id = "_notifyDelegate.(ILjava/lang/String;I)V";
			// The finally block below releases this local reference even if the Java call fails.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (code);
				__args [1] = new JniArgumentValue (native_message);
				__args [2] = new JniArgumentValue (reason);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		static Delegate cb_getmPoint;
#pragma warning disable 0169
		/// <summary>
		/// Connector for managed getmPoint overrides, looked up by name.
		/// </summary>
		static Delegate GetGetmPointHandler ()
		{
			if (cb_getmPoint == null)
				cb_getmPoint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetmPoint);
			return cb_getmPoint;
		}

		static IntPtr n_GetmPoint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointVisaCheckoutProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointVisaCheckoutProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gives Java a fresh local reference to the returned object.
			return JNIEnv.ToLocalJniHandle (__this.GetmPoint ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute ("getmPoint", "()Lcom/garralin/sdk/mPoint;", "GetGetmPointHandler")]
		protected virtual unsafe global::Com.Garralin.Sdk.MPoint GetmPoint ()
		{
			const string __id = "getmPoint.()Lcom/garralin/sdk/mPoint;";
			try {
				// The returned reference is handed to the MPoint wrapper by TransferLocalRef.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
namespace Com.Garralin.Sdk {
	/// <summary>
	/// Contains only peer plumbing and the same three callback routes, with no fields or constants.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/garralin/sdk/mPointWalletProcessHelper", DoNotGenerateAcw=true)]
	public class MPointWalletProcessHelper : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointWalletProcessHelper", typeof (MPointWalletProcessHelper));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		protected MPointWalletProcessHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_toString;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the toString bridge on first request.
		/// </summary>
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
			return cb_toString;
		}

		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointWalletProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointWalletProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
		public override unsafe string ToString ()
		{
			const string __id = "toString.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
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

		/// <summary>
		/// Converts the borrowed message reference, then calls the virtual _notifyDelegate.
		/// </summary>
		static void n__notifyDelegate_ILjava_lang_String_I (IntPtr jnienv, IntPtr native__this, int code, IntPtr native_message, int reason)
		{
			global::Com.Garralin.Sdk.MPointWalletProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointWalletProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this._notifyDelegate (code, message, reason);
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute ("_notifyDelegate", "(ILjava/lang/String;I)V", "Get_notifyDelegate_ILjava_lang_String_IHandler")]
		protected virtual unsafe void _notifyDelegate (int code, string message, int reason)
		{
			const string __id = "_notifyDelegate.(ILjava/lang/String;I)V";
			// Freed in the finally block, whether the call succeeds or throws.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (code);
				__args [1] = new JniArgumentValue (native_message);
				__args [2] = new JniArgumentValue (reason);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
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
			global::Com.Garralin.Sdk.MPointWalletProcessHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointWalletProcessHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a fresh local reference to the object behind the managed result.
			return JNIEnv.ToLocalJniHandle (__this.GetmPoint ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute ("getmPoint", "()Lcom/garralin/sdk/mPoint;", "GetGetmPointHandler")]
		protected virtual unsafe global::Com.Garralin.Sdk.MPoint GetmPoint ()
		{
			const string __id = "getmPoint.()Lcom/garralin/sdk/mPoint;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
namespace Com.Garralin.Sdk {
	/// <summary>
	/// Holds status code constants and a static call that turns a status string into an int. It
	/// also has a public constructor that creates a Java instance.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/garralin/sdk/mPointWireCardProcessHelper", DoNotGenerateAcw=true)]
	public class MPointWireCardProcessHelper : global::Java.Lang.Object {
		/// <summary>
		/// Several outcomes (cancelled, declined, expired card, invalid card name and invalid card
		/// number) each have more than one distinct code. Code that checks for an outcome must test
		/// every suffixed variant of that name.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_AUTHORIZED")]

		public const int MpointWirecardAuthorized = (int)2010000;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_CANCELLED_I")]

		public const int MpointWirecardCancelledI = (int)5002391;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_CANCELLED_II")]

		public const int MpointWirecardCancelledIi = (int)5002392;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_CANCELLED_III")]

		public const int MpointWirecardCancelledIii = (int)5002494;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_CANCELLED_IV")]

		public const int MpointWirecardCancelledIv = (int)5002495;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_CANCELLED_V")]

		public const int MpointWirecardCancelledV = (int)5002496;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_CANCELLED_VI")]

		public const int MpointWirecardCancelledVi = (int)5002416;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_CANCELLED_VII")]

		public const int MpointWirecardCancelledVii = (int)5001108;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_DECLINED_I")]

		public const int MpointWirecardDeclinedI = (int)5001053;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_DECLINED_II")]

		public const int MpointWirecardDeclinedIi = (int)5001056;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_DUPLICATED")]

		public const int MpointWirecardDuplicated = (int)4001100;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_EXPIRED_CARD_I")]

		public const int MpointWirecardExpiredCardI = (int)5001064;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_EXPIRED_CARD_II")]

		public const int MpointWirecardExpiredCardIi = (int)5001062;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_EXPIRED_CARD_III")]

		public const int MpointWirecardExpiredCardIii = (int)5001162;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_ADDRESS")]

		public const int MpointWirecardInvalidAddress = (int)4001204;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CARD_DOB")]

		public const int MpointWirecardInvalidCardDob = (int)4001203;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CARD_NAME_I")]

		public const int MpointWirecardInvalidCardNameI = (int)4001014;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CARD_NAME_II")]

		public const int MpointWirecardInvalidCardNameIi = (int)4001015;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CARD_NUMBER_I")]

		public const int MpointWirecardInvalidCardNumberI = (int)5001159;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CARD_NUMBER_II")]

		public const int MpointWirecardInvalidCardNumberIi = (int)5001116;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CARD_NUMBER_III")]

		public const int MpointWirecardInvalidCardNumberIii = (int)4001000;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CARD_NUMBER_IV")]

		public const int MpointWirecardInvalidCardNumberIv = (int)5002436;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CARD_NUMBER_V")]

		public const int MpointWirecardInvalidCardNumberV = (int)5002500;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_INVALID_CVC")]

		public const int MpointWirecardInvalidCvc = (int)5001059;

		[global::Android.Runtime.RegisterAttribute ("MPOINT_WIRECARD_PROCESSING")]

		public const int MpointWirecardProcessing = (int)2000000;

		/// <summary>
		/// Resolves the Java class lazily for the constructor and the static call below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointWireCardProcessHelper", typeof (MPointWireCardProcessHelper));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		protected MPointWireCardProcessHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Java's no-argument constructor. The empty third Register argument means there is no
		/// connector for managed overrides.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe MPointWireCardProcessHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when Java itself created this managed peer, for example
			// while building a subclass instance. Creating a second Java object then would leave
			// two objects for one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Uses the runtime type, so a managed subclass gets its matching Java type rather
				// than this base class.
				var __ow = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// Adopts the new reference as this wrapper's handle before the Java constructor
				// runs. Callbacks made from inside that constructor can then find this peer.
				SetHandle (__ow.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Static and not virtual, so there is no managed override route. It passes status to Java
		/// and returns Java's int result unchanged.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("_processWireCard", "(Ljava/lang/String;)I", "")]
		public static unsafe int _processWireCard (string status)
		{
			const string __id = "_processWireCard.(Ljava/lang/String;)I";
			// This local reference is released in the finally block after the static call returns.
			IntPtr native_status = JNIEnv.NewString (status);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_status);
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_status);
			}
		}

	}
}
namespace Com.Garralin.Sdk.Views {
	/// <summary>
	/// Sealed, with an internal wrapping constructor and no connectors, so Java can never call back
	/// into managed code through this type.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/garralin/sdk/views/Base64", DoNotGenerateAcw=true)]
	public sealed class Base64 : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/views/Base64", typeof (Base64));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Internal, so only this assembly can wrap an existing Java Base64 object.
		/// </summary>
		internal Base64 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe Base64 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __ow = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__ow.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Sends encoded to Java as a String and returns the Java byte array copied into a new
		/// managed array.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("decode", "(Ljava/lang/String;)[B", "")]
		public static unsafe byte[] Decode (string encoded)
		{
			const string __id = "decode.(Ljava/lang/String;)[B";
			IntPtr native_encoded = JNIEnv.NewString (encoded);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_encoded);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetArray copies the Java array's elements into a managed Array of the given
				// element type and frees the local reference. The cast is needed because that
				// result is typed only as Array.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				JNIEnv.DeleteLocalRef (native_encoded);
			}
		}

		/// <summary>
		/// NewArray copies the managed bytes into a new Java byte array, and the call's String
		/// result is converted to a managed string.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("encode", "([B)Ljava/lang/String;", "")]
		public static unsafe string Encode (byte[] binaryData)
		{
			const string __id = "encode.([B)Ljava/lang/String;";
			IntPtr native_binaryData = JNIEnv.NewArray (binaryData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_binaryData);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// After the call, CopyArray writes the Java array's contents back into binaryData,
				// so any in-place change Java made shows up in the caller's array. The copy-back
				// and the release both happen only for non-null input.
				if (binaryData != null) {
					JNIEnv.CopyArray (native_binaryData, binaryData);
					JNIEnv.DeleteLocalRef (native_binaryData);
				}
				// Keeps binaryData reachable until after the copy-back, so it cannot be collected
				// while the Java array still corresponds to it.
				global::System.GC.KeepAlive (binaryData);
			}
		}

	}
}
