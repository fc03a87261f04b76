/*
 * Two managed wrappers bind Java classes through JNI: a configuration object derived from
 * java.util.Observable and an Android Application subclass. Calls from C# go through the static
 * _members table, which finds each Java method by a name-plus-signature id and invokes it on the
 * instance's handle. Calls from Java come in through the static n_ callbacks, which find the
 * managed wrapper for the Java instance and call the virtual member on it, so a managed override
 * can answer Java. Each callback delegate is created the first time its Get...Handler method is
 * asked for it and then kept in a static field. Arrays are copied between Java and managed memory,
 * and then copied back after the call so that element changes are visible on both sides.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {

	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORABaseConfig", DoNotGenerateAcw=true)]
	public class ORABaseConfig : global::Java.Util.Observable {
		/// <summary>
		/// Ties this type to its JNI class name; every invocation, class_ref and the threshold
		/// properties read from this single table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORABaseConfig", typeof (ORABaseConfig));

		/// <summary>
		/// Holds the delegate for Java to call into getContext; it stays null until
		/// GetGetContextHandler first runs, and the other cb_ fields follow the same pattern.
		/// </summary>
		static global::System.Delegate? cb_getContext;

		static global::System.Delegate? cb_getRcsUrl;

		static global::System.Delegate? cb_setRcsUrl_Ljava_net_URL_;

		static global::System.Delegate? cb_getSharedStore;

		static global::System.Delegate? cb_getDcEndPointConfig;

		static global::System.Delegate? cb_setDcEndPointConfig_arrayLcom_tormerix_mobilesdk_config_ORAEndPointConfig_;

		/// <summary>
		/// Gives the handle of the bound Java class to code outside this type.
		/// </summary>
		internal static nint class_ref {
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
		protected override nint ThresholdClass {
			// Both threshold members report this binding's own Java class and managed type, not
			// the runtime class of an instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the passed
		/// reference or leaves it with the caller.
		/// </summary>
		protected ORABaseConfig (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The Register attribute on the Context getter names this method; it builds the delegate
		/// once and then returns the cached one.
		/// </summary>
		static Delegate GetGetContextHandler ()
		{
			if (cb_getContext is null)
				cb_getContext = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetContext);
			return cb_getContext;
		}

		static nint n_GetContext (nint jnienv, nint native__this)
		{
			// DoNotTransfer leaves the native__this reference with the Java caller, and the
			// null-forgiving operator assumes a wrapper can always be found or made for it.
			global::Com.TormeRix.Mobilesdk.ORABaseConfig __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfig> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The result goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Context);
		}

		public unsafe virtual global::Android.Content.Context? Context {
			[global::Android.Runtime.Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler")]
			get {
				// The id joins the Java method name and its JNI signature, and the method is
				// looked up by that string.
				const string __id = "getContext.()Landroid/content/Context;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the returned wrapper own the local reference from the
					// call, so it is released with the wrapper and not left in the JNI frame.
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetRcsUrlHandler ()
		{
			if (cb_getRcsUrl is null)
				cb_getRcsUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRcsUrl);
			return cb_getRcsUrl;
		}

		static nint n_GetRcsUrl (nint jnienv, nint native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORABaseConfig __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfig> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RcsUrl);
		}

		static Delegate GetSetRcsUrl_Ljava_net_URL_Handler ()
		{
			if (cb_setRcsUrl_Ljava_net_URL_ is null)
				cb_setRcsUrl_Ljava_net_URL_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetRcsUrl_Ljava_net_URL_);
			return cb_setRcsUrl_Ljava_net_URL_;
		}

		static void n_SetRcsUrl_Ljava_net_URL_ (nint jnienv, nint native__this, nint native_mRcsUrl)
		{
			global::Com.TormeRix.Mobilesdk.ORABaseConfig __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfig> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// A null URL from Java becomes a null managed value, and it is passed on to the setter
			// as is.
			global::Java.Net.URL? mRcsUrl = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_mRcsUrl, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.RcsUrl = mRcsUrl;
		}

		public unsafe virtual global::Java.Net.URL? RcsUrl {
			[global::Android.Runtime.Register ("getRcsUrl", "()Ljava/net/URL;", "GetGetRcsUrlHandler")]
			get {
				const string __id = "getRcsUrl.()Ljava/net/URL;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setRcsUrl", "(Ljava/net/URL;)V", "GetSetRcsUrl_Ljava_net_URL_Handler")]
			set {
				const string __id = "setRcsUrl.(Ljava/net/URL;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is passed to Java as a null reference; otherwise the URL's own
					// handle is used.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value reachable until the Java call returns, so its handle stays valid
					// during the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate GetGetSharedStoreHandler ()
		{
			if (cb_getSharedStore is null)
				cb_getSharedStore = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSharedStore);
			return cb_getSharedStore;
		}

		static nint n_GetSharedStore (nint jnienv, nint native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORABaseConfig __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfig> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SharedStore);
		}

		public unsafe virtual global::Com.TormeRix.Mobilesdk.ORASharedPrefsManager? SharedStore {
			[global::Android.Runtime.Register ("getSharedStore", "()Lcom/oracle/cx/mobilesdk/ORASharedPrefsManager;", "GetGetSharedStoreHandler")]
			get {
				const string __id = "getSharedStore.()Lcom/oracle/cx/mobilesdk/ORASharedPrefsManager;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORASharedPrefsManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetDcEndPointConfigHandler ()
		{
			if (cb_getDcEndPointConfig is null)
				cb_getDcEndPointConfig = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDcEndPointConfig);
			return cb_getDcEndPointConfig;
		}

		static nint n_GetDcEndPointConfig (nint jnienv, nint native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORABaseConfig __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfig> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Copies the managed array from the virtual method into a new Java array, which is
			// returned to the Java caller.
			return JNIEnv.NewArray (__this.GetDcEndPointConfig ());
		}

		[global::Android.Runtime.Register ("getDcEndPointConfig", "()[Lcom/oracle/cx/mobilesdk/config/ORAEndPointConfig;", "GetGetDcEndPointConfigHandler")]
		public unsafe virtual global::Com.TormeRix.Mobilesdk.Config.ORAEndPointConfig[] GetDcEndPointConfig ()
		{
			const string __id = "getDcEndPointConfig.()[Lcom/oracle/cx/mobilesdk/config/ORAEndPointConfig;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java array into a new managed array of ORAEndPointConfig wrappers,
				// taking ownership of the returned reference.
				return (global::Com.TormeRix.Mobilesdk.Config.ORAEndPointConfig[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.TormeRix.Mobilesdk.Config.ORAEndPointConfig));
			} finally {
			}
		}

		static Delegate GetSetDcEndPointConfig_arrayLcom_tormerix_mobilesdk_config_ORAEndPointConfig_Handler ()
		{
			if (cb_setDcEndPointConfig_arrayLcom_tormerix_mobilesdk_config_ORAEndPointConfig_ is null)
				cb_setDcEndPointConfig_arrayLcom_tormerix_mobilesdk_config_ORAEndPointConfig_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDcEndPointConfig_arrayLcom_tormerix_mobilesdk_config_ORAEndPointConfig_);
			return cb_setDcEndPointConfig_arrayLcom_tormerix_mobilesdk_config_ORAEndPointConfig_;
		}

		static void n_SetDcEndPointConfig_arrayLcom_tormerix_mobilesdk_config_ORAEndPointConfig_ (nint jnienv, nint native__this, nint native_urlConfig)
		{
			global::Com.TormeRix.Mobilesdk.ORABaseConfig __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfig> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The Java array stays owned by the Java caller; a managed copy is made and passed to
			// the virtual setter.
			global::Com.TormeRix.Mobilesdk.Config.ORAEndPointConfig[]? urlConfig = (global::Com.TormeRix.Mobilesdk.Config.ORAEndPointConfig[]?) JNIEnv.GetArray (native_urlConfig, JniHandleOwnership.DoNotTransfer, typeof (global::Com.TormeRix.Mobilesdk.Config.ORAEndPointConfig));
			__this.SetDcEndPointConfig (urlConfig);
			// Writes any element changes made by the managed setter back into the caller's Java
			// array; this is skipped for a null array.
			if (urlConfig != null) JNIEnv.CopyArray (urlConfig, native_urlConfig);
		}

		[global::Android.Runtime.Register ("setDcEndPointConfig", "([Lcom/oracle/cx/mobilesdk/config/ORAEndPointConfig;)V", "GetSetDcEndPointConfig_arrayLcom_tormerix_mobilesdk_config_ORAEndPointConfig_Handler")]
		public unsafe virtual void SetDcEndPointConfig (global::Com.TormeRix.Mobilesdk.Config.ORAEndPointConfig[]? urlConfig)
		{
			const string __id = "setDcEndPointConfig.([Lcom/oracle/cx/mobilesdk/config/ORAEndPointConfig;)V";
			// Builds a Java array holding the managed elements; the managed array itself is not
			// handed to Java.
			IntPtr native_urlConfig = JNIEnv.NewArray (urlConfig);
			try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_urlConfig);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// For a null argument there is no copy back and no local reference to delete.
				if (urlConfig != null) {
					// Copies the array back after the call so that element changes made by the
					// Java method show in the caller's managed array, then frees the temporary
					// Java array.
					JNIEnv.CopyArray (native_urlConfig, urlConfig);
					JNIEnv.DeleteLocalRef (native_urlConfig);
				}
				global::System.GC.KeepAlive (urlConfig);
			}
		}

	}

	/// <summary>
	/// Binds an Android Application subclass from the SDK; it holds only the JNI table and
	/// construction and has no bound methods of its own.
	/// </summary>
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORABaseApplication", DoNotGenerateAcw=true)]
	public class ORABaseApplication : global::Android.App.Application {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORABaseApplication", typeof (ORABaseApplication));

		internal static nint class_ref {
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
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java Application object; transfer controls who owns the passed
		/// reference.
		/// </summary>
		protected ORABaseApplication (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The empty handler name means there is no callback for Java to reach this constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ORABaseApplication () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when this managed object was created for an existing Java
			// instance; making a second Java object would then split the pair.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passes the runtime type, so a managed subclass gets an instance of its own Java
				// class and not of the base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The handle must be set before FinishCreateInstance, which runs the Java
				// constructor on this object's handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
