/*
 * Wraps a Java class whose methods take a PSP info object or an Android Context, along with a
 * protected _notifyDelegate that takes a code, a message and a reason, and a protected getter for
 * the related MPoint. Its two constants are tied to Java fields of the same names. Each Java
 * method has a managed virtual wrapper that calls it over JNI by a name-plus-signature key. A
 * matching static n_ entry point, reached through a cached delegate, routes Java's calls into a
 * managed override. Because the only constructor wraps an existing handle, instances come from
 * Java or from a managed subclass.
 */
namespace Com.Garralin.Sdk {
	
	using System;
	using Android.Runtime;
	using Java.Interop;
 
	/// <summary>
	/// No Java wrapper class is produced for this type either, so the named Java class must already
	/// exist in the bound library.
	/// </summary>
	[global::Android.Runtime.Register ("com/garralin/sdk/mPointMobilePayOnline", DoNotGenerateAcw=true)]
	public class MPointMobilePayOnline : global::Java.Lang.Object {
		/// <summary>
		/// <para>Valor único para a resposta no onActivityResult ao efetuar o pagamento em APP2APP com MobilePay Online.</para>
		/// </summary>
		[Register ("REQUEST_CODE_APP_SWITCH_ONLINE")]
		public const int RequestCodeAppSwitchOnline = (int) 3001;

		/// <summary>
		/// <para>Scheme de retorno do Deeplink do App2App</para>
		/// </summary>
		[Register ("RETURN_SCHEME")]
		public const string ReturnScheme = "mporeturn";

		/// <summary>
		/// Every instance call below looks up its Java method through this table, which is keyed to
		/// the Java class name.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointMobilePayOnline", typeof (MPointMobilePayOnline));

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
		/// The runtime uses this constructor to wrap a Java object that already exists; transfer
		/// says whether the wrapper owns the reference.
		/// </summary>
		protected MPointMobilePayOnline (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The check callback delegate is built on first request and reused after that.
		/// </summary>
		static Delegate cb_check_Lcom_garralin_sdk_dao_mPointPSPInfo_;
#pragma warning disable 0169
		static Delegate GetCheck_Lcom_garralin_sdk_dao_mPointPSPInfo_Handler ()
		{
			if (cb_check_Lcom_garralin_sdk_dao_mPointPSPInfo_ == null)
				cb_check_Lcom_garralin_sdk_dao_mPointPSPInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Check_Lcom_garralin_sdk_dao_mPointPSPInfo_);
			return cb_check_Lcom_garralin_sdk_dao_mPointPSPInfo_;
		}

		/// <summary>
		/// Java enters here for check. The PSP info handle is wrapped without taking ownership,
		/// because the calling Java frame still owns that local reference.
		/// </summary>
		static void n_Check_Lcom_garralin_sdk_dao_mPointPSPInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native__pspinfo)
		{
			global::Com.Garralin.Sdk.MPointMobilePayOnline __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointMobilePayOnline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointPSPInfo _pspinfo = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointPSPInfo> (native__pspinfo, JniHandleOwnership.DoNotTransfer);
			__this.Check (_pspinfo);
		}
#pragma warning restore 0169

		/// <summary>
		/// Whatever check does with its argument happens on the Java side; this wrapper only passes
		/// the handle and returns nothing.
		/// </summary>
		[Register ("check", "(Lcom/garralin/sdk/dao/mPointPSPInfo;)V", "GetCheck_Lcom_garralin_sdk_dao_mPointPSPInfo_Handler")]
		public virtual unsafe void Check (global::Com.Garralin.Sdk.Dao.MPointPSPInfo _pspinfo)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null _pspinfo reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((_pspinfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _pspinfo).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("check.(Lcom/garralin/sdk/dao/mPointPSPInfo;)V", this, __args);
			} finally {
				// Keeps _pspinfo reachable until the JNI call returns, because only its raw handle
				// was passed.
				GC.KeepAlive (_pspinfo);
			}
		}

		/// <summary>
		/// The isMobilePayInstalled callback delegate is cached once and reused for later
		/// registrations.
		/// </summary>
		static Delegate cb_isMobilePayInstalled_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetIsMobilePayInstalled_Landroid_content_Context_Handler ()
		{
			if (cb_isMobilePayInstalled_Landroid_content_Context_ == null)
				cb_isMobilePayInstalled_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsMobilePayInstalled_Landroid_content_Context_);
			return cb_isMobilePayInstalled_Landroid_content_Context_;
		}

		/// <summary>
		/// Java enters here for isMobilePayInstalled; the Context is wrapped without ownership, and
		/// the override's bool goes straight back to Java.
		/// </summary>
		static bool n_IsMobilePayInstalled_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::Com.Garralin.Sdk.MPointMobilePayOnline __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointMobilePayOnline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsMobilePayInstalled (context);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// The caller must supply an Android Context; the answer comes entirely from the Java
		/// method.
		/// </summary>
		[Register ("isMobilePayInstalled", "(Landroid/content/Context;)Z", "GetIsMobilePayInstalled_Landroid_content_Context_Handler")]
		public virtual unsafe bool IsMobilePayInstalled (global::Android.Content.Context context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A boolean result comes back as a plain value, so no reference needs releasing;
				// the finally block only keeps context alive.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isMobilePayInstalled.(Landroid/content/Context;)Z", this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (context);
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

		/// <summary>
		/// Java enters here for toString; the managed result is copied into a new Java string.
		/// </summary>
		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointMobilePayOnline __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointMobilePayOnline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169

		/// <summary>
		/// The text comes from the Java toString, not the managed default, unless a subclass
		/// overrides this method.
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

		/// <summary>
		/// code and reason arrive as plain ints; only message is converted from a Java string,
		/// without taking ownership.
		/// </summary>
		static void n__notifyDelegate_ILjava_lang_String_I (IntPtr jnienv, IntPtr native__this, int code, IntPtr native_message, int reason)
		{
			global::Com.Garralin.Sdk.MPointMobilePayOnline __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointMobilePayOnline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string message = Android.Runtime.JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this._notifyDelegate (code, message, reason);
		}
#pragma warning restore 0169

		/// <summary>
		/// The three values go to the Java method in code, message, reason order, matching the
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
				// The message reference is deleted in finally, so it is released even when the
				// Java method throws.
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

		/// <summary>
		/// Java enters here for getmPoint and receives a new local reference to the managed result.
		/// </summary>
		static IntPtr n_GetmPoint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointMobilePayOnline __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointMobilePayOnline> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetmPoint ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Each call asks Java again for the MPoint, so nothing is cached on the managed side.
		/// </summary>
		[Register ("getmPoint", "()Lcom/garralin/sdk/mPoint;", "GetGetmPointHandler")]
		protected virtual unsafe global::Com.Garralin.Sdk.MPoint GetmPoint ()
		{
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getmPoint.()Lcom/garralin/sdk/mPoint;", this, null);
				// The wrapper takes ownership of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
