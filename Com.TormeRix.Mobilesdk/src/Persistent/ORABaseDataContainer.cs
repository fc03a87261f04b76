/*
 * Wraps an abstract Java configuration-container class so managed code can call it, and so managed
 * subclasses can override its members and be called back from Java. Calls from C# go through the
 * shared _members lookup table. Each wrapper packs its arguments into a stack-allocated JNI
 * argument array, invokes the Java method, converts the result and releases any local references
 * it created. Calls from Java into an override arrive at a static n_ method, which finds the
 * managed peer and forwards to the virtual member. The runtime reaches that method through a
 * delegate that is built lazily, cached, and named in the member's Register attribute.
 * ORABaseDataContainerInvoker implements the two abstract members by calling Java, so a Java
 * instance whose class has no managed binding can still be wrapped.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

using Com.TormeRix.Mobilesdk.Contracts;

namespace Com.TormeRix.Mobilesdk.Persistent
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/persistent/ORABaseDataContainer", DoNotGenerateAcw=true)]
	public abstract class ORABaseDataContainer : global::Java.Lang.Object {
		/// <summary>
		/// Lookup table tied to the Java class name and this managed type; every instance call and
		/// the constructor in this class resolve their JNI signature strings through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/persistent/ORABaseDataContainer", typeof (ORABaseDataContainer));

		/// <summary>
		/// JNI class handle taken from the lookup table; declared new to hide the inherited member
		/// of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this class's lookup table, so calls made for an instance
		/// of this type resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered with the lookup table; the invocation helpers compare an
		/// instance's registered type against it when choosing between virtual and non-virtual
		/// dispatch.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer says whether this wrapper takes over that
		/// reference or leaves it with the caller.
		/// </summary>
		protected ORABaseDataContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/constructor[@name='ORABaseDataContainer' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ORABaseDataContainer (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor ran with a zero handle, so a non-zero handle here means the
			// instance was already bound to a Java object, as when Java itself creates it;
			// creating a second Java object must be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One-slot argument array on the stack; a null context is sent as a zero handle,
				// which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Starts creating the Java object for this instance's runtime type, so a managed
				// subclass gets its own Java peer rather than a plain base object.
				JniObjectReference result = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
				// Binds the new reference to this wrapper and takes ownership of the local
				// reference, so no separate delete is needed; FinishCreateInstance relies on this
				// handle being set first.
				SetHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Java received only the context's raw handle, so the managed context is kept
				// reachable until construction has finished.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getModuleID; it stays null until the
		/// runtime first asks for the handler.
		/// </summary>
		static Delegate? cb_getModuleID;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		/// <summary>
		/// Named in ModuleID's Register attribute; it builds the marshalling delegate on first use
		/// and returns the same instance afterwards.
		/// </summary>
		static Delegate GetGetModuleIDHandler ()
		{
			if (cb_getModuleID == null)
				cb_getModuleID = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetModuleID));
			return cb_getModuleID;
		}

		/// <summary>
		/// Entry point when Java calls getModuleID on an object whose managed type overrides
		/// ModuleID. It finds the managed peer without taking ownership of the Java reference,
		/// reads the property, and returns the string as a new local reference.
		/// </summary>
		static IntPtr n_GetModuleID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ModuleID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract on the managed side: a concrete subclass must supply the value, and
		/// ORABaseDataContainerInvoker fetches it from Java.
		/// </summary>
		public abstract global::System.String ModuleID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/method[@name='getModuleID' and count(parameter)=0]"
			[Register ("getModuleID", "()Ljava/lang/String;", "GetGetModuleIDHandler")]
			get;
		}

		static Delegate? cb_getConfig_Ljava_lang_String_;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		static Delegate GetGetConfig_Ljava_lang_String_Handler ()
		{
			if (cb_getConfig_Ljava_lang_String_ == null)
				cb_getConfig_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetConfig_Ljava_lang_String_));
			return cb_getConfig_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for getConfig; the Java string argument is read without deleting
		/// its reference, because Java still owns it.
		/// </summary>
		static IntPtr n_GetConfig_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The returned setting becomes a new local reference for Java; a null result becomes a
			// zero handle.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetConfig (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/method[@name='getConfig' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getConfig", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;", "GetGetConfig_Ljava_lang_String_Handler")]
		public abstract global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting? GetConfig (string? p0);

		static Delegate? cb_getValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		static Delegate GetGetValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Handler ()
		{
			if (cb_getValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_ == null)
				cb_getValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_));
			return cb_getValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_;
		}

		/// <summary>
		/// Java-to-managed entry for getValue; the key's reference is wrapped without taking
		/// ownership, and a zero reference gives a null key.
		/// </summary>
		static IntPtr n_GetValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting? p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting> (native_key, JniHandleOwnership.DoNotTransfer);
			// The managed result is copied into a new Java string, and its local reference is what
			// Java receives.
			IntPtr __ret = JNIEnv.NewString (__this.GetValue (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/method[@name='getValue' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.contracts.IORAConfigSetting']]"
		[Register ("getValue", "(Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;)Ljava/lang/String;", "GetGetValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Handler")]
		public virtual unsafe global::System.String GetValue (global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting? key)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null key goes to Java as a zero handle, that is, as Java null; the result in
				// that case depends on the Java implementation.
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				// The helper compares the instance's registered managed type with this class and
				// calls non-virtually when they differ, so base.GetValue inside a managed override
				// reaches the Java code instead of re-entering the override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getValue.(Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;)Ljava/lang/String;", this, __args);
				// Reads the returned Java string and, because ownership is transferred, releases
				// its local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the managed key alive until the Java call that used its raw handle has
				// returned.
				GC.KeepAlive (key);
			}
		}

		/// <summary>
		/// The handler and the entry point are themselves marked Obsolete, so their references to
		/// the obsolete LoadConfig raise no warning.
		/// </summary>
		static Delegate? cb_loadConfig_Ljava_util_Map_I;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		[global::System.Obsolete]
		static Delegate GetLoadConfig_Ljava_util_Map_IHandler ()
		{
			if (cb_loadConfig_Ljava_util_Map_I == null)
				cb_loadConfig_Ljava_util_Map_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_V (n_LoadConfig_Ljava_util_Map_I));
			return cb_loadConfig_Ljava_util_Map_I;
		}

		[global::System.Obsolete]
		static void n_LoadConfig_Ljava_util_Map_I (IntPtr jnienv, IntPtr native__this, IntPtr native_settingsMap, int newVersion)
		{
			global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java map in a JavaDictionary without taking ownership, so the override
			// reads the Java-side entries through it.
			global::System.Collections.Generic.IDictionary<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting, string?> settingsMap = global::Android.Runtime.JavaDictionary<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting, string>.FromJniHandle (native_settingsMap, JniHandleOwnership.DoNotTransfer)!;
			__this.LoadConfig (settingsMap, newVersion);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/method[@name='loadConfig' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;com.oracle.cx.mobilesdk.contracts.IORAConfigSetting, java.lang.String&gt;'] and parameter[2][@type='int']]"
		[global::System.Obsolete ("deprecated")]
		[Register ("loadConfig", "(Ljava/util/Map;I)V", "GetLoadConfig_Ljava_util_Map_IHandler")]
		public virtual unsafe void LoadConfig (global::System.Collections.Generic.IDictionary<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting, string?> settingsMap, int newVersion)
		{
			// Converts the managed dictionary into a Java map local reference before the call; the
			// finally block releases it whether or not the call throws.
			IntPtr native_settingsMap = global::Android.Runtime.JavaDictionary<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting, string>.ToLocalJniHandle (settingsMap);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_settingsMap);
				// newVersion is passed as a plain JNI int; no conversion or range check happens
				// here.
				__args [1] = new JniArgumentValue (newVersion);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadConfig.(Ljava/util/Map;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_settingsMap);
				GC.KeepAlive (settingsMap);
			}
		}

		static Delegate? cb_loadFromConfigFile;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		static Delegate GetLoadFromConfigFileHandler ()
		{
			if (cb_loadFromConfigFile == null)
				cb_loadFromConfigFile = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_LoadFromConfigFile));
			return cb_loadFromConfigFile;
		}

		/// <summary>
		/// Java-to-managed entry for loadFromConfigFile; there are no arguments to convert and no
		/// result to return.
		/// </summary>
		static void n_LoadFromConfigFile (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.LoadFromConfigFile ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/method[@name='loadFromConfigFile' and count(parameter)=0]"
		[Register ("loadFromConfigFile", "()V", "GetLoadFromConfigFileHandler")]
		public virtual unsafe void LoadFromConfigFile ()
		{
			try {
				// With no arguments, a null argument pointer is passed, and nothing needs
				// releasing afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadFromConfigFile.()V", this, null);
			} finally {
			}
		}

		static Delegate? cb_putValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Ljava_lang_String_;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		static Delegate GetPutValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Ljava_lang_String_Handler ()
		{
			if (cb_putValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Ljava_lang_String_ == null)
				cb_putValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_Z (n_PutValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Ljava_lang_String_));
			return cb_putValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for putValue: converts the key and value without taking ownership
		/// and hands the override's boolean straight back.
		/// </summary>
		static bool n_PutValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting? p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting> (native_key, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.PutValue (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/method[@name='putValue' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.contracts.IORAConfigSetting'] and parameter[2][@type='java.lang.String']]"
		[Register ("putValue", "(Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;Ljava/lang/String;)Z", "GetPutValue_Lcom_tormerix_mobilesdk_contracts_IORAConfigSetting_Ljava_lang_String_Handler")]
		public virtual unsafe bool PutValue (global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting? key, string? value)
		{
			// Copies the value into a new Java string local reference, which the finally block
			// deletes; a null value gives a zero handle.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (key == null ? IntPtr.Zero : ((global::Java.Lang.Object) key).Handle);
				__args [1] = new JniArgumentValue (native_value);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("putValue.(Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				// Only the string reference was created here; the key's handle is borrowed, so the
				// key only needs GC.KeepAlive.
				JNIEnv.DeleteLocalRef (native_value);
				GC.KeepAlive (key);
			}
		}

	}

	/// <summary>
	/// Concrete subclass the runtime can instantiate when a Java object has to be surfaced as the
	/// abstract ORABaseDataContainer. It implements the two abstract members by calling Java and
	/// inherits everything else.
	/// </summary>
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/persistent/ORABaseDataContainer", DoNotGenerateAcw=true)]
	internal class ORABaseDataContainerInvoker : ORABaseDataContainer {

		public ORABaseDataContainerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Its own lookup table for the same Java class, tied to the invoker type, which is what
		/// its ThresholdType reports.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/persistent/ORABaseDataContainer", typeof (ORABaseDataContainerInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Calls getModuleID through abstract-method invocation, which always dispatches virtually,
		/// so the concrete Java class's implementation answers.
		/// </summary>
		public override unsafe global::System.String ModuleID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/method[@name='getModuleID' and count(parameter)=0]"
			[Register ("getModuleID", "()Ljava/lang/String;", "GetGetModuleIDHandler")]
			get {
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getModuleID.()Ljava/lang/String;", this, null);
					// Reads the returned string and releases the transferred local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORABaseDataContainer']/method[@name='getConfig' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getConfig", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;", "GetGetConfig_Ljava_lang_String_Handler")]
		public override unsafe global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting? GetConfig (string? p0)
		{
			// The argument string is copied into a Java local reference, which the finally block
			// deletes after the call; null is sent as a zero handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getConfig.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;", this, __args);
				// Wraps the returned setting and takes over its local reference; a null Java
				// result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
