/*
 * Wraps a concrete Java subclass of the base data container that can be constructed directly from
 * an Android context. It inherits GetValue, PutValue, LoadConfig and LoadFromConfigFile from
 * ORABaseDataContainer and replaces only ModuleID and GetConfig. Those two calls go through this
 * class's own lookup table using ordinary virtual invocation. Its callback handlers and n_ entry
 * points repeat the base pattern, so a managed subclass that overrides either member can be
 * reached from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

using Com.TormeRix.Mobilesdk.Contracts;

namespace Com.TormeRix.Mobilesdk.Persistent
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORACoreDataContainer']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/persistent/ORACoreDataContainer", DoNotGenerateAcw=true)]
	public class ORACoreDataContainer : global::Com.TormeRix.Mobilesdk.Persistent.ORABaseDataContainer {
		/// <summary>
		/// Lookup table for this Java class; the two overridden members and the constructor resolve
		/// their signatures here, not in the base class's table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/persistent/ORACoreDataContainer", typeof (ORACoreDataContainer));

		internal static new IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ORACoreDataContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORACoreDataContainer']/constructor[@name='ORACoreDataContainer' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe ORACoreDataContainer (global::Android.Content.Context? context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java object creation when the instance was already bound to a Java object
			// before this body ran, as when Java itself creates the instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Creates the Java object for the runtime type through this class's lookup table,
				// so this class's Context constructor is the one used.
				JniObjectReference result = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
				SetHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// A callback cache separate from the base class's static field of the same name, used for
		/// this class's getModuleID registration.
		/// </summary>
		static Delegate? cb_getModuleID;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		static Delegate GetGetModuleIDHandler ()
		{
			if (cb_getModuleID == null)
				cb_getModuleID = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetModuleID));
			return cb_getModuleID;
		}

		static IntPtr n_GetModuleID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Persistent.ORACoreDataContainer __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Persistent.ORACoreDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ModuleID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the abstract base property by calling getModuleID on the Java object; a
		/// managed subclass that overrides it again is reached from Java through n_GetModuleID.
		/// </summary>
		public override unsafe global::System.String ModuleID {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORACoreDataContainer']/method[@name='getModuleID' and count(parameter)=0]"
			[Register ("getModuleID", "()Ljava/lang/String;", "GetGetModuleIDHandler")]
			get {
				try {
					// Reads the returned string and releases its local reference in one step.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getModuleID.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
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
		/// Java-to-managed entry for getConfig: the string is read without taking ownership, and
		/// the override's result goes back as a new local reference.
		/// </summary>
		static IntPtr n_GetConfig_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.TormeRix.Mobilesdk.Persistent.ORACoreDataContainer __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Persistent.ORACoreDataContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetConfig (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.persistent']/class[@name='ORACoreDataContainer']/method[@name='getConfig' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getConfig", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;", "GetGetConfig_Ljava_lang_String_Handler")]
		public override unsafe global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting? GetConfig (string? key)
		{
			// The key is copied into a Java string local reference, which is deleted in the
			// finally block even if the call throws; a null key is sent as Java null.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getConfig.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/contracts/IORAConfigSetting;", this, __args);
				// Wraps the returned setting and takes over its local reference; the result is
				// null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

	}
}
