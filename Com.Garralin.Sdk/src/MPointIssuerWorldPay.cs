/*
 * Lets managed code create and call a Java issuer object, a subclass of MPointAbstractIssuer,
 * through JNI. Each managed call packs its arguments into a stack array of JNI values and finds
 * the Java method in the shared _members table by a name-plus-signature key. It then wraps
 * whatever Java returns. The static n_ methods carry calls the other way: when Java calls extract
 * or verify on an object whose managed type overrides them, the runtime reaches them through the
 * cached delegates, and they forward to the managed virtual methods.
 */
namespace Com.Garralin.Sdk {
	
	using System;
	using Android.Runtime;
	using Java.Interop;
 
	/// <summary>
	/// With DoNotGenerateAcw=true, no Android callable wrapper is produced for this type, so the
	/// Java class named here must already exist in the bound library.
	/// </summary>
	[global::Android.Runtime.Register ("com/garralin/sdk/mPointIssuerWorldPay", DoNotGenerateAcw=true)]
	public class MPointIssuerWorldPay : global::Com.Garralin.Sdk.Issuers.MPointAbstractIssuer {
		/// <summary>
		/// Every method, constructor and threshold property below resolves through this per-class
		/// JNI lookup table, so the class name string must match the Java class exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointIssuerWorldPay", typeof (MPointIssuerWorldPay));

		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this binding
		/// stands for; the runtime compares them with an instance's actual type when it decides how
		/// to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists; transfer
		/// says whether the wrapper takes over the passed reference.
		/// </summary>
		protected MPointIssuerWorldPay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe MPointIssuerWorldPay (global::Com.Garralin.Sdk.MPoint mpoint) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a peer is already attached, so no second Java instance
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((mpoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mpoint).Handle);
				// StartCreateInstance is given this.GetType(), so a managed subclass is created as
				// its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/garralin/sdk/mPoint;)V", this.GetType (), __args);
				// SetHandle binds the new reference to this wrapper and takes ownership of the
				// local reference before FinishCreateInstance completes construction with the same
				// arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/garralin/sdk/mPoint;)V", this, __args);
			} finally {
				// Keeps mpoint reachable until the JNI calls return, because only its raw handle
				// was passed and its finalizer could otherwise release it mid-call.
				GC.KeepAlive (mpoint);
			}
		}

		[Register (".ctor", "(Lcom/garralin/sdk/mPoint;Ljava/net/URL;)V", "")]
		public unsafe MPointIssuerWorldPay (global::Com.Garralin.Sdk.MPoint mpoint, global::Java.Net.URL url) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This check works as in the one-argument constructor; a null url reaches Java as a
			// null reference, like a null mpoint.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((mpoint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mpoint).Handle);
				__args [1] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/garralin/sdk/mPoint;Ljava/net/URL;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/garralin/sdk/mPoint;Ljava/net/URL;)V", this, __args);
			} finally {
				GC.KeepAlive (mpoint);
				GC.KeepAlive (url);
			}
		}

		/// <summary>
		/// The Java-to-managed extract callback is cached here, created on the first request and
		/// reused after that.
		/// </summary>
		static Delegate cb_extract_Ljava_lang_String_Lcom_garralin_sdk_client_Client_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Extract names this method; the runtime calls it when it binds
		/// a managed subclass's override to the Java method.
		/// </summary>
		static Delegate GetExtract_Ljava_lang_String_Lcom_garralin_sdk_client_Client_Handler ()
		{
			if (cb_extract_Ljava_lang_String_Lcom_garralin_sdk_client_Client_ == null)
				cb_extract_Ljava_lang_String_Lcom_garralin_sdk_client_Client_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Extract_Ljava_lang_String_Lcom_garralin_sdk_client_Client_);
			return cb_extract_Ljava_lang_String_Lcom_garralin_sdk_client_Client_;
		}

		static IntPtr n_Extract_Ljava_lang_String_Lcom_garralin_sdk_client_Client_ (IntPtr jnienv, IntPtr native__this, IntPtr native_html, IntPtr native_client)
		{
			// Wraps the Java this and both arguments without taking ownership, because those local
			// references belong to the calling Java frame.
			global::Com.Garralin.Sdk.MPointIssuerWorldPay __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointIssuerWorldPay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string html = Android.Runtime.JNIEnv.GetString (native_html, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Client.Client client = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Client.Client> (native_client, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a fresh local reference, which Java receives as the
			// return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Extract (html, client));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("extract", "(Ljava/lang/String;Lcom/garralin/sdk/client/Client;)Lcom/garralin/sdk/dao/mPoint3DSecureInfo;", "GetExtract_Ljava_lang_String_Lcom_garralin_sdk_client_Client_Handler")]
		public virtual unsafe global::Com.Garralin.Sdk.Dao.MPoint3DSecureInfo Extract (string html, global::Com.Garralin.Sdk.Client.Client client)
		{
			// The string is copied into a Java local reference, and the finally block deletes it
			// whether the call returns or throws.
			IntPtr native_html = JNIEnv.NewString (html);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_html);
				__args [1] = new JniArgumentValue ((client == null) ? IntPtr.Zero : ((global::Java.Lang.Object) client).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("extract.(Ljava/lang/String;Lcom/garralin/sdk/client/Client;)Lcom/garralin/sdk/dao/mPoint3DSecureInfo;", this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, so it is not
				// deleted here.
				global::Com.Garralin.Sdk.Dao.MPoint3DSecureInfo __retVal = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				return __retVal;
			} finally {
				JNIEnv.DeleteLocalRef (native_html);
				GC.KeepAlive (client);
			}
		}

		static Delegate cb_verify_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetVerify_Ljava_lang_String_Handler ()
		{
			if (cb_verify_Ljava_lang_String_ == null)
				cb_verify_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_Verify_Ljava_lang_String_);
			return cb_verify_Ljava_lang_String_;
		}

		/// <summary>
		/// Java enters here for verify; the override's int goes back unchanged, so the result needs
		/// no reference conversion.
		/// </summary>
		static int n_Verify_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_html)
		{
			global::Com.Garralin.Sdk.MPointIssuerWorldPay __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointIssuerWorldPay> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string html = Android.Runtime.JNIEnv.GetString (native_html, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Verify (html);
			return __ret;
		}
#pragma warning restore 0169

		[Register ("verify", "(Ljava/lang/String;)I", "GetVerify_Ljava_lang_String_Handler")]
		public virtual unsafe int Verify (string html)
		{
			IntPtr native_html = JNIEnv.NewString (html);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_html);
				// An int result comes back as a plain value, so only the argument string has to be
				// freed.
				var __result = _members.InstanceMethods.InvokeVirtualInt32Method ("verify.(Ljava/lang/String;)I", this, __args);
				return __result;
			} finally {
				JNIEnv.DeleteLocalRef (native_html);
			}
		}

	}
}
