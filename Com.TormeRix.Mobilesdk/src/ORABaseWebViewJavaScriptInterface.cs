/*
 * Lets managed code call a Java object's sendJsEvent with a JSON string, and lets a managed
 * subclass override that method so Java's calls reach the override. Outbound, SendJsEvent turns
 * the string into a JNI local reference, calls the Java method and frees the reference. Inbound,
 * the runtime uses the handler named in the Register attribute to bind n_SendJsEvent, which finds
 * the managed peer and forwards the converted string. The protected int constants copy Java values
 * from 0 to 4, several sharing one value, and are compiled into callers rather than read from
 * Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORABaseWebViewJavaScriptInterface", DoNotGenerateAcw=true)]
	public partial class ORABaseWebViewJavaScriptInterface : global::Java.Lang.Object {
		/// <summary>
		/// Caches the Java class and the method ID for the "sendJsEvent.(Ljava/lang/String;)V" key
		/// used by SendJsEvent.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORABaseWebViewJavaScriptInterface", typeof (ORABaseWebViewJavaScriptInterface));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']"
		protected ORABaseWebViewJavaScriptInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the native-callable wrapper for n_SendJsEvent. It is built on first request and
		/// reused, and being static, it is shared by every instance and subclass.
		/// </summary>
		static Delegate? cb_sendJsEvent_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SendJsEvent, so the runtime calls this when it
		/// registers native methods for a managed subclass that overrides SendJsEvent.
		/// </summary>
		static Delegate GetSendJsEvent_Ljava_lang_String_Handler ()
		{
			// The delegate type matches n_SendJsEvent's three IntPtr parameters and void return.
			// JNINativeWrapper wraps it so that a managed exception thrown inside is passed back
			// to Java rather than escaping into native code.
			if (cb_sendJsEvent_Ljava_lang_String_ == null)
				cb_sendJsEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendJsEvent_Ljava_lang_String_);
			return cb_sendJsEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// Java reaches this entry point when sendJsEvent is called on an object whose managed type
		/// overrides SendJsEvent. jnienv and both handles are valid only for the length of this
		/// call.
		/// </summary>
		static void n_SendJsEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_jsonData)
		{
			// DoNotTransfer is used because both references belong to the JNI caller. The lookup
			// returns the managed object already bound to native__this.
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.ORABaseWebViewJavaScriptInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java string comes back as null, and the null-forgiving operator below does
			// not change that, so an override can receive null.
			string? jsonData = global::Android.Runtime.JNIEnv.GetString (native_jsonData, JniHandleOwnership.DoNotTransfer);
			// This virtual call reaches the managed override, which may call base.SendJsEvent to
			// run the Java implementation.
			__this.SendJsEvent (jsonData!);
		}
#pragma warning restore 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/method[@name='sendJsEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sendJsEvent", "(Ljava/lang/String;)V", "GetSendJsEvent_Ljava_lang_String_Handler")]
		public virtual unsafe void SendJsEvent (string? jsonData)
		{
			// Creates a JNI local reference to a copy of the string. A null jsonData gives a zero
			// handle, which reaches Java as null.
			IntPtr native_jsonData = JNIEnv.NewString (jsonData);
			try {
				// One argument slot on the stack, matching the single String parameter in the
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_jsonData);
				// For a plain instance this is a virtual Java call. For a managed subclass the
				// runtime calls this Java class's method non-virtually, so base.SendJsEvent from
				// an override does not bounce back into the override and recurse.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("sendJsEvent.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Local references are limited per JNI frame, so the string is freed even when the
				// Java method throws.
				JNIEnv.DeleteLocalRef (native_jsonData);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='ACTIVITY_NAME_INDEX_IN_JSON']"
		[Register ("ACTIVITY_NAME_INDEX_IN_JSON")]
		protected const int ActivityNameIndexInJson = (int) 0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='APP_ERROR_MESSAGE_CUSTOM_DATA']"
		[Register ("APP_ERROR_MESSAGE_CUSTOM_DATA")]
		protected const int AppErrorMessageCustomData = (int) 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='APP_ERROR_MESSAGE_INDEX_IN_JSON']"
		[Register ("APP_ERROR_MESSAGE_INDEX_IN_JSON")]
		protected const int AppErrorMessageIndexInJson = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='APP_NAME_INDEX_IN_JSON']"
		[Register ("APP_NAME_INDEX_IN_JSON")]
		protected const int AppNameIndexInJson = (int) 0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='CUSTOM_EVENT_DATA_INDEX_IN_JSON']"
		[Register ("CUSTOM_EVENT_DATA_INDEX_IN_JSON")]
		protected const int CustomEventDataIndexInJson = (int) 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='EVENT_CONTENT_GROUP_INDEX_IN_JSON']"
		[Register ("EVENT_CONTENT_GROUP_INDEX_IN_JSON")]
		protected const int EventContentGroupIndexInJson = (int) 4;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='EVENT_CUSTOM_DATA']"
		[Register ("EVENT_CUSTOM_DATA")]
		protected const int EventCustomData = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='EVENT_CUSTOM_DATA_INDEX_IN_JSON']"
		[Register ("EVENT_CUSTOM_DATA_INDEX_IN_JSON")]
		protected const int EventCustomDataIndexInJson = (int) 3;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='EVENT_DESC_INDEX_IN_JSON']"
		[Register ("EVENT_DESC_INDEX_IN_JSON")]
		protected const int EventDescIndexInJson = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='EVENT_PATH_INDEX_IN_JSON']"
		[Register ("EVENT_PATH_INDEX_IN_JSON")]
		protected const int EventPathIndexInJson = (int) 0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='EVENT_TYPE_INDEX_IN_JSON']"
		[Register ("EVENT_TYPE_INDEX_IN_JSON")]
		protected const int EventTypeIndexInJson = (int) 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='FRAGMENT_NAME_INDEX_IN_JSON']"
		[Register ("FRAGMENT_NAME_INDEX_IN_JSON")]
		protected const int FragmentNameIndexInJson = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='TRIGGER_METHOD_ARGS_ARRAY']"
		[Register ("TRIGGER_METHOD_ARGS_ARRAY")]
		protected const int TriggerMethodArgsArray = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseWebViewJavaScriptInterface']/field[@name='TRIGGER_METHOD_NAME']"
		[Register ("TRIGGER_METHOD_NAME")]
		protected const int TriggerMethodName = (int) 0;
	}
}
