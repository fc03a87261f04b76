/*
 * Wraps a Java data-collector object so C# code can call it, and lets C# subclasses override its
 * methods so that calls made from Java land in managed code. Each public member builds a JNI
 * argument array, looks up the Java method in the shared _members cache by a "name.signature" key,
 * invokes it, and converts the result back to managed types. Each static n_ method handles the
 * reverse direction, and its Get...Handler lazily creates the delegate the runtime registers for
 * it. Java references made for arguments are deleted in finally blocks. Wrapper objects passed as
 * arguments are kept alive until the call returns.
 */
using System;
using Android.App;
using Android.Runtime;
using Android.Webkit;
using Java.Interop;
using System.Collections.Generic;

namespace Com.TormeRix.Mobilesdk {

	/// <summary>
	/// <para>This class provides API to collect  streaming events, or to perform different event sending strategies.<para />
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORADataCollector", DoNotGenerateAcw=true)]
	public class ORADataCollector : global::Java.Lang.Object, global::Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollector, global::Com.TormeRix.Mobilesdk.Contracts.IORADataCollector {
		/// <summary>
		/// One cache per class, shared by every member below. It holds the Java class reference and
		/// the method IDs, keyed by the "name.signature" strings in each __id. The first call with
		/// a key resolves the ID over JNI, and later calls reuse it. The typeof argument ties the
		/// cache to this managed type, which the InvokeVirtual* helpers compare against the runtime
		/// type of the instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORADataCollector", typeof (ORADataCollector));

		/// <summary>
		/// Raw handle of the Java class held by _members. The cache still owns the handle, so
		/// callers may use it but must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared cache to the base Java.Lang.Object, so JNI calls made by the base class
		/// use the same class reference and method IDs as this file.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks the Java class and managed type of this wrapper for
		/// the base class. Calls on a managed subclass can then be told apart from calls on this
		/// exact type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass. It is the type the runtime compares GetType()
		/// against when it decides between virtual and non-virtual dispatch.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The runtime uses it
		/// when a reference of this Java class reaches managed code without a live peer, as in the
		/// Instance getter. transfer says whether the new wrapper takes over the reference or only
		/// borrows it (DoNotTransfer).
		/// </summary>
		protected ORADataCollector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object through its (Context, boolean) constructor and binds this
		/// wrapper to it. The base call with IntPtr.Zero leaves the peer unbound, so the body below
		/// can create the Java side itself.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Z)V", "")]
		public unsafe ORADataCollector (global::Android.Content.Context? context, bool isTest)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle at this point means the Java object already exists, because Java
			// created it and is activating a managed peer for it. Creating another object here
			// would leave that first one unbound, so the constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots in signature order: slot 0 is the Context (an object reference) and
				// slot 1 is the boolean. stackalloc keeps the array on the stack, so it needs no
				// freeing but must not be kept beyond this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is sent as a null Java reference. Otherwise the context wrapper's
				// own handle is borrowed rather than duplicated, which is why the finally block
				// keeps context alive.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (isTest);
				// GetType() rather than typeof is passed so that a managed subclass gets an
				// instance of its own Java class. For this exact type, StartCreateInstance runs
				// the Java constructor itself. For a subclass it only allocates the object and
				// returns a local reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Z)V", GetType (), __args);
				// SetHandle takes over the local reference and registers this wrapper as the peer.
				// It must run before FinishCreateInstance, so that any call back into managed code
				// during the Java constructor finds this instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// For a subclass, this runs the (Context, boolean) constructor on the object
				// allocated above. For this exact type, the constructor has already run during
				// StartCreateInstance.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Z)V", this, __args);
			} finally {
				// Stops the garbage collector from finalizing context, which would release its
				// Java handle, while that borrowed handle is still in use by the constructor call.
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Cached delegate for calls from Java into getEventsCount overrides. It stays null until
		/// GetGetEventsCountHandler first runs and is then reused for every later registration.
		/// </summary>
		static Delegate? cb_getEventsCount;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on EventsCount names this method. The runtime calls it when it
		/// registers native methods for the Java class that stands in for a managed subclass. There
		/// is no lock, so two threads racing on the first call may each build a delegate, and
		/// either delegate points at n_GetEventsCount.
		/// </summary>
		static Delegate GetGetEventsCountHandler ()
		{
			if (cb_getEventsCount == null)
				cb_getEventsCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetEventsCount);
			return cb_getEventsCount;
		}

		/// <summary>
		/// Entry point Java calls when a managed subclass overrides getEventsCount. jnienv is the
		/// calling thread's JNI environment and native__this is the Java object. The virtual
		/// EventsCount then runs, so the override supplies the int that goes back to Java.
		/// </summary>
		static int n_GetEventsCount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer finds the managed peer without taking over native__this, which the JNI
			// frame still owns. The ! only silences the compiler; it performs no null check.
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.EventsCount;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java object's count through getEventsCount()I. The 32-bit int comes back
		/// unchanged, so a Java value of 7 reads as 7 here.
		/// </summary>
		public virtual unsafe int EventsCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='getEventsCount' and count(parameter)=0]"
			[Register ("getEventsCount", "()I", "GetGetEventsCountHandler")]
			get {
				const string __id = "getEventsCount.()I";
				try {
					// null means no arguments. InvokeVirtualInt32Method dispatches virtually for
					// this exact type. For a managed subclass it calls this class's Java method
					// non-virtually, so an override that calls base.EventsCount reaches Java
					// instead of calling itself again.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		public static unsafe global::Com.TormeRix.Mobilesdk.ORADataCollector Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='getInstance' and count(parameter)=0]"
			[Register ("getInstance", "()Lcom/oracle/cx/mobilesdk/ORADataCollector;", "")]
			get {
				const string __id = "getInstance.()Lcom/oracle/cx/mobilesdk/ORADataCollector;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate behind GetIsRunningHandler. It is built on first registration and shared
		/// by every later one.
		/// </summary>
		static Delegate? cb_isRunning;
#pragma warning disable 0169
		/// <summary>
		/// Called by the runtime through the name given in the Register attribute on IsRunning. It
		/// returns the same delegate once cb_isRunning is set.
		/// </summary>
		static Delegate GetIsRunningHandler ()
		{
			if (cb_isRunning == null)
				cb_isRunning = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRunning);
			return cb_isRunning;
		}

		/// <summary>
		/// Java-side caller of an isRunning override. It resolves the peer without taking the
		/// reference, then returns the managed property value as the JNI boolean.
		/// </summary>
		static bool n_IsRunning (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsRunning;
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks the Java object whether it is running, through isRunning()Z. It is virtual so a
		/// subclass can replace the answer for both managed and Java callers.
		/// </summary>
		public virtual unsafe bool IsRunning {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='isRunning' and count(parameter)=0]"
			[Register ("isRunning", "()Z", "GetIsRunningHandler")]
			get {
				const string __id = "isRunning.()Z";
				try {
					// Same dispatch rule as EventsCount. The Java boolean maps directly to a C#
					// bool, so true stays true.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the one-string-in, string-out callback path of
		/// appendSessionParamsToUrl.
		/// </summary>
		static Delegate? cb_appendSessionParamsToUrl_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The three IntPtr inputs are jnienv, the Java this and the Java url, and the last IntPtr
		/// is the returned Java string reference.
		/// </summary>
		static Delegate GetAppendSessionParamsToUrl_Ljava_lang_String_Handler ()
		{
			if (cb_appendSessionParamsToUrl_Ljava_lang_String_ == null)
				cb_appendSessionParamsToUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppendSessionParamsToUrl_Ljava_lang_String_);
			return cb_appendSessionParamsToUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls appendSessionParamsToUrl on an instance backed by a managed
		/// subclass. The url is copied to .NET, the possibly overridden method runs, and its result
		/// is handed back as a new Java string.
		/// </summary>
		static IntPtr n_AppendSessionParamsToUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string is copied into a .NET string, and DoNotTransfer leaves the caller's
			// reference alone. A null Java url arrives as null despite the !.
			var url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates a fresh local reference that JNI returns to the Java caller. A
			// null managed result becomes IntPtr.Zero, which Java sees as null.
			IntPtr __ret = JNIEnv.NewString (__this.AppendSessionParamsToUrl (url));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='appendSessionParamsToUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("appendSessionParamsToUrl", "(Ljava/lang/String;)Ljava/lang/String;", "GetAppendSessionParamsToUrl_Ljava_lang_String_Handler")]
		public virtual unsafe string AppendSessionParamsToUrl (string url)
		{
			// The key must be the Java method name, a dot and its exact JNI signature. If it does
			// not match, _members cannot find the method and the call fails at runtime with a
			// missing-method error.
			const string __id = "appendSessionParamsToUrl.(Ljava/lang/String;)Ljava/lang/String;";
			// Created before the try, because only a reference that was actually made needs
			// deleting. A null url gives IntPtr.Zero, so Java receives null.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				// One slot, holding the string reference in the position of the single String
				// parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_url);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned reference is copied into a .NET string and then released, because
				// TransferLocalRef hands ownership to GetString.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deleted in the finally block so the reference is freed even when the Java method
				// throws. Local references otherwise live until the thread returns to Java, and a
				// managed thread that keeps calling could fill the local reference table.
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		/// <summary>
		/// Cached delegate for the override path of appendSessionParamsToUrlAsync, whose Java
		/// return type is a Future.
		/// </summary>
		static Delegate? cb_appendSessionParamsToUrlAsync_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate has the same shape as the synchronous variant (Func of three IntPtr inputs
		/// and an IntPtr result). Only the meaning of the returned reference differs.
		/// </summary>
		static Delegate GetAppendSessionParamsToUrlAsync_Ljava_lang_String_Handler ()
		{
			if (cb_appendSessionParamsToUrlAsync_Ljava_lang_String_ == null)
				cb_appendSessionParamsToUrlAsync_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppendSessionParamsToUrlAsync_Ljava_lang_String_);
			return cb_appendSessionParamsToUrlAsync_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for the asynchronous URL call. The override's IFuture is handed
		/// back to Java as a reference to the Java Future object behind it.
		/// </summary>
		static IntPtr n_AppendSessionParamsToUrlAsync_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives the caller a new local reference to the future's Java object,
			// and a null managed result becomes IntPtr.Zero.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AppendSessionParamsToUrlAsync (url));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='appendSessionParamsToUrlAsync' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("appendSessionParamsToUrlAsync", "(Ljava/lang/String;)Ljava/util/concurrent/Future;", "GetAppendSessionParamsToUrlAsync_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Util.Concurrent.IFuture AppendSessionParamsToUrlAsync (string url)
		{
			// The signature ends in Ljava/util/concurrent/Future;, so the call is made as an
			// object-returning method and the result is wrapped rather than read as a string.
			const string __id = "appendSessionParamsToUrlAsync.(Ljava/lang/String;)Ljava/util/concurrent/Future;";
			// The url becomes a Java string exactly as in AppendSessionParamsToUrl, and it is
			// freed in the finally block below.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_url);
				// Unlike the synchronous variant, this returns at once with a Future object, not
				// with the final string.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned java.util.concurrent.Future as IFuture, taking over its local
				// reference. Reading the value through it, for example with Get(), waits until the
				// Java side has produced the result.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IFuture> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Only the argument reference is freed. The Future's reference now belongs to the
				// wrapper returned above.
				JNIEnv.DeleteLocalRef (native_url);
			}
		}

		/// <summary>
		/// Delegate cache for overrides of enableORAInWebView, which takes one WebView and returns
		/// nothing.
		/// </summary>
		static Delegate? cb_enableORAInWebView_Landroid_webkit_WebView_;
#pragma warning disable 0169
		/// <summary>
		/// Action rather than Func, because the Java method is void (V in the signature).
		/// </summary>
		static Delegate GetEnableORAInWebView_Landroid_webkit_WebView_Handler ()
		{
			if (cb_enableORAInWebView_Landroid_webkit_WebView_ == null)
				cb_enableORAInWebView_Landroid_webkit_WebView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EnableORAInWebView_Landroid_webkit_WebView_);
			return cb_enableORAInWebView_Landroid_webkit_WebView_;
		}

		/// <summary>
		/// Java-to-managed path: it resolves both the collector peer and a WebView wrapper, then
		/// calls the possibly overridden method.
		/// </summary>
		static void n_EnableORAInWebView_Landroid_webkit_WebView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_webView)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer leaves the WebView reference with the JNI frame. If Java passed null,
			// webView is null here despite the !.
			var webView = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (native_webView, JniHandleOwnership.DoNotTransfer)!;
			__this.EnableORAInWebView (webView);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='enableORAInWebView' and count(parameter)=1 and parameter[1][@type='android.webkit.WebView']]"
		[Register ("enableORAInWebView", "(Landroid/webkit/WebView;)V", "GetEnableORAInWebView_Landroid_webkit_WebView_Handler")]
		public virtual unsafe void EnableORAInWebView (global::Android.Webkit.WebView? webView)
		{
			// Key for the void method that takes a WebView. The argument array below must hold
			// exactly that one reference.
			const string __id = "enableORAInWebView.(Landroid/webkit/WebView;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the WebView's own handle without making a new reference, so there is
				// nothing to delete afterwards. A null webView is sent as a Java null.
				__args [0] = new JniArgumentValue ((webView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) webView).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps webView reachable until the call has returned, so its finalizer cannot
				// release the borrowed handle while Java is still using it.
				global::System.GC.KeepAlive (webView);
			}
		}

		/// <summary>
		/// Cached callback delegate for getSettingValue, the single-key lookup.
		/// </summary>
		static Delegate? cb_getSettingValue_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetSettingValue_Ljava_lang_String_Handler ()
		{
			if (cb_getSettingValue_Ljava_lang_String_ == null)
				cb_getSettingValue_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSettingValue_Ljava_lang_String_);
			return cb_getSettingValue_Ljava_lang_String_;
		}

		/// <summary>
		/// Called from Java for an overridden getSettingValue. The key is copied to .NET and the
		/// managed result becomes a fresh Java string.
		/// </summary>
		static IntPtr n_GetSettingValue_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// The returned string becomes a new local reference for the Java caller, and a null
			// result becomes a Java null.
			IntPtr __ret = JNIEnv.NewString (__this.GetSettingValue (key));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='getSettingValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getSettingValue", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetSettingValue_Ljava_lang_String_Handler")]
		public virtual unsafe string GetSettingValue (string key)
		{
			// Key for the Java lookup that takes one String and returns a String.
			const string __id = "getSettingValue.(Ljava/lang/String;)Ljava/lang/String;";
			// A null key is passed as a Java null, and whatever the Java method does with it
			// decides the result.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned reference is released while its text is copied. If the Java method
				// returns null, the result is null despite the !.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Frees the key's reference on every path, including when the Java call throws.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Cached delegate for openUrl overrides. The Action has four IntPtr inputs: jnienv, this,
		/// the activity and the url.
		/// </summary>
		static Delegate? cb_openUrl_Landroid_app_Activity_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once, from the method group
		/// n_OpenUrl_Landroid_app_Activity_Ljava_lang_String_.
		/// </summary>
		static Delegate GetOpenUrl_Landroid_app_Activity_Ljava_lang_String_Handler ()
		{
			if (cb_openUrl_Landroid_app_Activity_Ljava_lang_String_ == null)
				cb_openUrl_Landroid_app_Activity_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenUrl_Landroid_app_Activity_Ljava_lang_String_);
			return cb_openUrl_Landroid_app_Activity_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path of openUrl. It wraps the activity, copies the url, and passes both
		/// to the possibly overridden method.
		/// </summary>
		static void n_OpenUrl_Landroid_app_Activity_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity, IntPtr native_url)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The activity is resolved to its managed wrapper without taking over the reference. A
			// null Java activity gives null.
			var activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer)!;
			var url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer)!;
			__this.OpenUrl (activity, url);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='openUrl' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String']]"
		[Register ("openUrl", "(Landroid/app/Activity;Ljava/lang/String;)V", "GetOpenUrl_Landroid_app_Activity_Ljava_lang_String_Handler")]
		public virtual unsafe void OpenUrl (global::Android.App.Activity? activity, string url)
		{
			// Key for the void method that takes an Activity and a String, in that order.
			const string __id = "openUrl.(Landroid/app/Activity;Ljava/lang/String;)V";
			// Only the url needs a new reference; the activity's handle is borrowed below.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				// Two slots: 0 for the activity and 1 for the url, in the order of the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Borrows the activity's handle, or sends a Java null when activity is null.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [1] = new JniArgumentValue (native_url);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The url reference is deleted first, because it was created here. The activity's
				// reference was only borrowed and is not deleted.
				JNIEnv.DeleteLocalRef (native_url);
				// Holds activity until after the call, so its borrowed handle stays valid for the
				// whole Java call.
				global::System.GC.KeepAlive (activity);
			}
		}

		/// <summary>
		/// Cached delegate for pauseEventTransmission overrides, a call with no arguments and no
		/// result.
		/// </summary>
		static Delegate? cb_pauseEventTransmission;
#pragma warning disable 0169
		static Delegate GetPauseEventTransmissionHandler ()
		{
			if (cb_pauseEventTransmission == null)
				cb_pauseEventTransmission = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PauseEventTransmission);
			return cb_pauseEventTransmission;
		}

		/// <summary>
		/// Java calls this on a subclass instance, and it simply forwards to the managed
		/// PauseEventTransmission.
		/// </summary>
		static void n_PauseEventTransmission (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.PauseEventTransmission ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='pauseEventTransmission' and count(parameter)=0]"
		[Register ("pauseEventTransmission", "()V", "GetPauseEventTransmissionHandler")]
		public virtual unsafe void PauseEventTransmission ()
		{
			// Key for the void call with no arguments. Since nothing is passed, no argument array
			// is built.
			const string __id = "pauseEventTransmission.()V";
			try {
				// Invokes the Java method, virtually or non-virtually depending on whether this is
				// a managed subclass. The empty finally has no references to release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for resumeEventTransmission, which has the same shape as the pause call.
		/// </summary>
		static Delegate? cb_resumeEventTransmission;
#pragma warning disable 0169
		static Delegate GetResumeEventTransmissionHandler ()
		{
			if (cb_resumeEventTransmission == null)
				cb_resumeEventTransmission = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ResumeEventTransmission);
			return cb_resumeEventTransmission;
		}

		/// <summary>
		/// Forwards a Java-side resumeEventTransmission call to the managed method, which a
		/// subclass may override.
		/// </summary>
		static void n_ResumeEventTransmission (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ResumeEventTransmission ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='resumeEventTransmission' and count(parameter)=0]"
		[Register ("resumeEventTransmission", "()V", "GetResumeEventTransmissionHandler")]
		public virtual unsafe void ResumeEventTransmission ()
		{
			// Key of the no-argument void call that pairs with pauseEventTransmission.
			const string __id = "resumeEventTransmission.()V";
			try {
				// Passes null for the arguments, because the signature ()V takes none.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for overrides of scheduleSend.
		/// </summary>
		static Delegate? cb_scheduleSend;
#pragma warning disable 0169
		static Delegate GetScheduleSendHandler ()
		{
			if (cb_scheduleSend == null)
				cb_scheduleSend = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ScheduleSend);
			return cb_scheduleSend;
		}

		/// <summary>
		/// Java-to-managed entry point for scheduleSend. It resolves the peer and calls the virtual
		/// method.
		/// </summary>
		static void n_ScheduleSend (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleSend ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='scheduleSend' and count(parameter)=0]"
		[Register ("scheduleSend", "()V", "GetScheduleSendHandler")]
		public virtual unsafe void ScheduleSend ()
		{
			// Key for the parameterless scheduleSend.
			const string __id = "scheduleSend.()V";
			try {
				// This call returns nothing, so any failure on the Java side can only surface as
				// an exception thrown from this line.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for overrides of scheduleSendAll.
		/// </summary>
		static Delegate? cb_scheduleSendAll;
#pragma warning disable 0169
		static Delegate GetScheduleSendAllHandler ()
		{
			if (cb_scheduleSendAll == null)
				cb_scheduleSendAll = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ScheduleSendAll);
			return cb_scheduleSendAll;
		}

		/// <summary>
		/// Java-to-managed entry point for scheduleSendAll. It resolves the peer and calls the
		/// virtual method.
		/// </summary>
		static void n_ScheduleSendAll (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleSendAll ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='scheduleSendAll' and count(parameter)=0]"
		[Register ("scheduleSendAll", "()V", "GetScheduleSendAllHandler")]
		public virtual unsafe void ScheduleSendAll ()
		{
			// Key for the parameterless scheduleSendAll, a separate Java method from scheduleSend.
			const string __id = "scheduleSendAll.()V";
			try {
				// The call is made with no argument array, like the other three parameterless void
				// calls above.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='setApplication' and count(parameter)=1 and parameter[1][@type='android.app.Application']]"
		[Register ("setApplication", "(Landroid/app/Application;)V", "")]
		public static unsafe void SetApplication (global::Android.App.Application? application)
		{
			// This is a static Java method, so it has no handler: the empty third argument of its
			// Register attribute means there is no override path from Java.
			const string __id = "setApplication.(Landroid/app/Application;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Borrows the Application's handle, or sends a Java null when application is null.
				__args [0] = new JniArgumentValue ((application == null) ? IntPtr.Zero : ((global::Java.Lang.Object) application).Handle);
				// StaticMethods calls the method on the class itself, so it needs no collector
				// instance and works before one exists.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Keeps application alive until the static call has finished with its borrowed
				// handle.
				global::System.GC.KeepAlive (application);
			}
		}

		/// <summary>
		/// Cached delegate for setSessionInfo overrides, which take one Activity.
		/// </summary>
		static Delegate? cb_setSessionInfo_Landroid_app_Activity_;
#pragma warning disable 0169
		static Delegate GetSetSessionInfo_Landroid_app_Activity_Handler ()
		{
			if (cb_setSessionInfo_Landroid_app_Activity_ == null)
				cb_setSessionInfo_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSessionInfo_Landroid_app_Activity_);
			return cb_setSessionInfo_Landroid_app_Activity_;
		}

		/// <summary>
		/// Java-to-managed path of setSessionInfo. It wraps the activity without taking its
		/// reference and forwards to the virtual method.
		/// </summary>
		static void n_SetSessionInfo_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activity)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java activity becomes null here, and the override must handle that case
			// itself.
			var activity = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_activity, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSessionInfo (activity);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='setSessionInfo' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("setSessionInfo", "(Landroid/app/Activity;)V", "GetSetSessionInfo_Landroid_app_Activity_Handler")]
		public virtual unsafe void SetSessionInfo (global::Android.App.Activity? activity)
		{
			// Key for the void method that takes a single Activity.
			const string __id = "setSessionInfo.(Landroid/app/Activity;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Sends the activity's own handle, so there is no local reference to delete in the
				// finally block.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only KeepAlive is needed here, because no reference was created for the
				// argument.
				global::System.GC.KeepAlive (activity);
			}
		}

		/// <summary>
		/// Delegate cache for the two-argument setSetting. It is a separate field from the
		/// three-argument overload because each Java signature has its own registration.
		/// </summary>
		static Delegate? cb_setSetting_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSetting_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setSetting_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setSetting_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSetting_Ljava_lang_String_Ljava_lang_String_);
			return cb_setSetting_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setSetting(key, value). Both strings are copied into .NET
		/// before the possibly overridden method runs.
		/// </summary>
		static void n_SetSetting_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// Like the key, value is copied with DoNotTransfer, so both incoming references stay
			// with the JNI frame.
			var value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.SetSetting (key, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='setSetting' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setSetting", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetSetting_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSetting (string key, string value)
		{
			// Key for the void overload. It differs from the three-argument overload below only by
			// the trailing Z and the Z return.
			const string __id = "setSetting.(Ljava/lang/String;Ljava/lang/String;)V";
			// The key and the value each get their own Java string reference, and both are deleted
			// in the finally block.
			IntPtr native_key = JNIEnv.NewString (key);
			// If this NewString throws, native_key has already been created but the try has not
			// started yet, so that reference is released only when the thread returns to Java.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				// Slot 0 is the key and slot 1 is the value. Swapping them would store the value
				// under the key's name on the Java side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the references in the order they were created. A zero handle from a null
				// string is a no-op to delete.
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate cache for the three-argument setSetting overload, which returns a bool.
		/// </summary>
		static Delegate? cb_setSetting_Ljava_lang_String_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// The Func has type arguments for jnienv, this, key, value and persist, plus the bool
		/// result: 6 in all.
		/// </summary>
		static Delegate GetSetSetting_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			if (cb_setSetting_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_setSetting_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, bool>) n_SetSetting_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_setSetting_Ljava_lang_String_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path of setSetting with persist. The JNI boolean arrives directly as a
		/// C# bool, with no conversion.
		/// </summary>
		static bool n_SetSetting_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value, bool persist)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			var value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer)!;
			// The override's bool is returned to Java as it is.
			var __ret = __this.SetSetting (key, value, persist);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='setSetting' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
		[Register ("setSetting", "(Ljava/lang/String;Ljava/lang/String;Z)Z", "GetSetSetting_Ljava_lang_String_Ljava_lang_String_ZHandler")]
		public virtual unsafe bool SetSetting (string key, string value, bool persist)
		{
			// Key of the overload that takes a boolean and returns a boolean. It must stay
			// distinct from the void overload's key, or the wrong method would be cached.
			const string __id = "setSetting.(Ljava/lang/String;Ljava/lang/String;Z)Z";
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				// Three slots: the key reference, the value reference, and the persist flag stored
				// directly as a boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				// A primitive, so it needs no reference and no cleanup.
				__args [2] = new JniArgumentValue (persist);
				// Returns whatever boolean the Java method reports. For example, setSetting("k",
				// "v", true) returns Java's answer unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Both string references are freed even if the call throws, so repeated calls do
				// not build up local references.
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate cache for triggerActivityPauseEvent overrides. Here two references go in and a
		/// Map reference comes out.
		/// </summary>
		static Delegate? cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate has four IntPtr inputs (jnienv, this, name, map) and an IntPtr result,
		/// matching the Java (String, Map) to Map signature.
		/// </summary>
		static Delegate GetTriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path: it copies the name, wraps the caller's Map, runs the possibly
		/// overridden method, and converts the returned dictionary back into a Java Map.
		/// </summary>
		static IntPtr n_TriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			// FromJniHandle with DoNotTransfer wraps the caller's Map without taking its
			// reference, so reads go to that live Java map. A null Map gives null, so overrides
			// must accept a null customData.
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed result into a Java Map reference for the caller.
			// A null dictionary becomes a Java null.
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerActivityPauseEvent (activityName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerActivityPauseEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerActivityPauseEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerActivityPauseEvent (string? activityName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the (String, Map) call returning a Map. It is shared in shape by the other
			// activity, application and fragment event calls below.
			const string __id = "triggerActivityPauseEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			// Builds the Java Map argument. null gives IntPtr.Zero, a JavaDictionary passes a new
			// reference to its own Java map, and any other IDictionary is copied entry by entry,
			// so later changes to that dictionary do not reach Java.
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_customData);
				// Both argument slots hold references made above, so both must be deleted in the
				// finally block.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java Map in a JavaDictionary that owns the reference, so
				// reads go through JNI to the live map. A null Map from Java gives null.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The name reference and the map reference are both deleted, because both were
				// created by this method.
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_customData);
				// Keeps customData reachable until the Java call has finished with the map built
				// from it.
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerActivityResumeEvent overrides, with the same (String, Map) to
		/// Map shape as the pause event.
		/// </summary>
		static Delegate? cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the activity resume event. It copies the name, wraps the map,
		/// and sends the managed result back as a Java Map.
		/// </summary>
		static IntPtr n_TriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			// If Java passes no map, customData is null, and the override receives null, not an
			// empty dictionary.
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerActivityResumeEvent (activityName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerActivityResumeEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerActivityResumeEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerActivityResumeEvent (string? activityName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for triggerActivityResumeEvent. Only the method name differs from the pause
			// event's key.
			const string __id = "triggerActivityResumeEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			// For a plain Dictionary with 2 entries, this builds a new Java map holding those same
			// 2 entries. Adding a third entry afterwards does not change what Java sees.
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result owns the returned reference. When the wrapper is disposed or
				// finalized, the Java map can be collected.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Cleanup matches the pause event: both argument references are freed whether or
				// not the call throws.
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerActivityStartEvent overrides.
		/// </summary>
		static Delegate? cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the activity start event. It follows the same steps as the pause
		/// and resume handlers.
		/// </summary>
		static IntPtr n_TriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			// The override's dictionary is converted to a Java Map reference before returning. A
			// Java-backed dictionary passes its own map, and any other kind is copied.
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerActivityStartEvent (activityName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerActivityStartEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerActivityStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerActivityStartEvent (string? activityName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the activity start event, the (String, Map) to Map Java call.
			const string __id = "triggerActivityStartEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			// Converted before the try, together with the name. Both are therefore released in the
			// finally block only if both were created.
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Java's Map comes back wrapped as a JavaDictionary, and null stays null.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_customData);
				// Keeps the caller's dictionary alive until the Java call has returned.
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerActivityStopEvent overrides.
		/// </summary>
		static Delegate? cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the activity stop event. The handler owns none of the incoming
		/// references.
		/// </summary>
		static IntPtr n_TriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the caller's Java map in place. Writing to customData inside an override
			// changes that same Java map.
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerActivityStopEvent (activityName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerActivityStopEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerActivityStopEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerActivityStopEvent (string? activityName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the activity stop event, the last of the four activity lifecycle calls.
			const string __id = "triggerActivityStopEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the Java map wrapped for managed reads. Lookups go through JNI each
				// time.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The name reference is deleted even when activityName was null, because deleting
				// a zero handle does nothing.
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Delegate cache for triggerAdClickEvent overrides, which take an ORAEventMeta and an ad
		/// name.
		/// </summary>
		static Delegate? cb_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetTriggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler ()
		{
			if (cb_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == null)
				cb_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_);
			return cb_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path of the ad click event. It wraps the event meta, copies the ad name,
		/// and returns the override's dictionary as a Java Map.
		/// </summary>
		static IntPtr n_TriggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_adName)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The ORAEventMeta wrapper is resolved without taking over its reference. A null Java
			// argument yields null despite the !.
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var adName = JNIEnv.GetString (native_adName, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed result into the Map reference that JNI returns to the Java
			// caller.
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerAdClickEvent (eventMeta, adName));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerAdClickEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String']]"
		[Register ("triggerAdClickEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerAdClickEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string? adName)
		{
			// Key for the call whose first parameter is the ORAEventMeta object and whose second
			// is a String.
			const string __id = "triggerAdClickEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;";
			// Only the string argument needs a new reference. The event meta's handle is borrowed.
			IntPtr native_adName = JNIEnv.NewString (adName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Sends the event meta's own handle, or a Java null when eventMeta is null.
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue (native_adName);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped, and its reference is owned by the resulting
				// JavaDictionary.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the single reference made for adName.
				JNIEnv.DeleteLocalRef (native_adName);
				// Keeps eventMeta alive so its borrowed handle stays valid until the Java call has
				// returned.
				global::System.GC.KeepAlive (eventMeta);
			}
		}

		/// <summary>
		/// Delegate cache for triggerAdImpressionEvent overrides. These take a String array, unlike
		/// the single-name ad click call.
		/// </summary>
		static Delegate? cb_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached delegate for the (ORAEventMeta, String[]) to Map callback, building
		/// it only on the first call.
		/// </summary>
		static Delegate GetTriggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_Handler ()
		{
			if (cb_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_ == null)
				cb_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_);
			return cb_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path of the ad impression event. The Java array is copied into a managed
		/// array, the override runs, and any changes to the elements are copied back into the Java
		/// array.
		/// </summary>
		static IntPtr n_TriggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_adNames)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java String[] into a new managed string[]. For example, a Java
			// array of 3 names becomes a 3-element managed array, and a null array gives null.
			var adNames = (string[]?) global::Android.Runtime.JNIEnv.GetArray (native_adNames, JniHandleOwnership.DoNotTransfer, typeof (string));
			// The override runs with the managed copy, and its dictionary result is converted to a
			// Java Map reference.
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerAdImpressionEvent (eventMeta, adNames));
			// Copies the elements back, so any element the override replaced is visible to the
			// Java caller. This is skipped when the array was null.
			if (adNames != null)
				global::Android.Runtime.JNIEnv.CopyArray (adNames, native_adNames);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerAdImpressionEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("triggerAdImpressionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;[Ljava/lang/String;)Ljava/util/Map;", "GetTriggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerAdImpressionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string[]? adNames)
		{
			// Key for the call whose second parameter is a Java String array
			// ([Ljava/lang/String;).
			const string __id = "triggerAdImpressionEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;[Ljava/lang/String;)Ljava/util/Map;";
			// NewArray creates a Java String[] holding copies of the managed elements, and a null
			// array becomes IntPtr.Zero.
			IntPtr native_adNames = JNIEnv.NewArray (adNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				// Slot 1 holds the new array reference, which is cleaned up in the finally block
				// only when adNames was not null.
				__args [1] = new JniArgumentValue (native_adNames);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// When adNames is null, native_adNames is zero, so there is nothing to copy back
				// and nothing to delete.
				if (adNames != null) {
					// Copies the Java elements back into the managed array. If Java replaced
					// element 0 of ["x", "y"], adNames[0] holds the new value after this call.
					global::Android.Runtime.JNIEnv.CopyArray (native_adNames, adNames);
					// Deleted only after the copy back, because the copy reads from this
					// reference.
					JNIEnv.DeleteLocalRef (native_adNames);
				}
				global::System.GC.KeepAlive (eventMeta);
				// adNames and eventMeta are both kept alive until after the copy back and the call
				// have finished.
				global::System.GC.KeepAlive (adNames);
			}
		}

		/// <summary>
		/// Cached delegate for overrides of triggerApplicationEnterBackgroundEvent.
		/// </summary>
		static Delegate? cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the enter-background event. It copies the application name,
		/// wraps the map, and returns the override's result as a Java Map.
		/// </summary>
		static IntPtr n_TriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var applicationName = JNIEnv.GetString (native_applicationName, JniHandleOwnership.DoNotTransfer)!;
			// Borrows the Java map for the override without owning it. A null map gives null.
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationEnterBackgroundEvent (applicationName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerApplicationEnterBackgroundEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerApplicationEnterBackgroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerApplicationEnterBackgroundEvent (string? applicationName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the enter-background call, which takes an application name rather than an
			// activity name.
			const string __id = "triggerApplicationEnterBackgroundEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_applicationName = JNIEnv.NewString (applicationName);
			// The map conversion follows the same rules as the activity events: null gives zero, a
			// JavaDictionary is passed by reference, and anything else is copied.
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_applicationName);
				__args [1] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Java map is wrapped, and the wrapper takes over the reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the two references made for the name and the map.
				JNIEnv.DeleteLocalRef (native_applicationName);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for overrides of triggerApplicationEnterForegroundEvent.
		/// </summary>
		static Delegate? cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the enter-foreground event, mirroring the enter-background
		/// handler.
		/// </summary>
		static IntPtr n_TriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var applicationName = JNIEnv.GetString (native_applicationName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			// The override's dictionary becomes a Java Map reference, or a Java null if the
			// override returns null.
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationEnterForegroundEvent (applicationName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerApplicationEnterForegroundEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerApplicationEnterForegroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerApplicationEnterForegroundEvent (string? applicationName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the enter-foreground call. It is the counterpart of the enter-background
			// key.
			const string __id = "triggerApplicationEnterForegroundEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_applicationName = JNIEnv.NewString (applicationName);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_applicationName);
				__args [1] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps Java's returned Map. A null from Java becomes null here, not an empty
				// dictionary.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_applicationName);
				JNIEnv.DeleteLocalRef (native_customData);
				// Keeps customData reachable for the whole Java call.
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Delegate cache for triggerApplicationErrorEvent overrides. It is one of the
		/// three-argument (String, String, Map) to Map calls.
		/// </summary>
		static Delegate? cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Five IntPtr inputs (jnienv, this, name, message, map) and one IntPtr result, so the Func
		/// has 6 type arguments.
		/// </summary>
		static Delegate GetTriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the application error event. It copies both strings, wraps the
		/// map, and hands the override's result back to Java.
		/// </summary>
		static IntPtr n_TriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_errorMessage, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var applicationName = JNIEnv.GetString (native_applicationName, JniHandleOwnership.DoNotTransfer)!;
			// The error message is copied the same way as the name, and a null Java string becomes
			// null.
			var errorMessage = JNIEnv.GetString (native_errorMessage, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationErrorEvent (applicationName, errorMessage, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerApplicationErrorEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerApplicationErrorEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerApplicationErrorEvent (string? applicationName, string? errorMessage, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the error event. Its two String parameters come before the Map.
			const string __id = "triggerApplicationErrorEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_applicationName = JNIEnv.NewString (applicationName);
			// A second string reference, so this method deletes three references in all in the
			// finally block.
			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				// Three slots in signature order: 0 is the application name, 1 the error message
				// and 2 the map.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_applicationName);
				__args [1] = new JniArgumentValue (native_errorMessage);
				__args [2] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped and owned by the JavaDictionary.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes all three references the method created: name, message and map.
				JNIEnv.DeleteLocalRef (native_applicationName);
				JNIEnv.DeleteLocalRef (native_errorMessage);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerApplicationStartEvent overrides.
		/// </summary>
		static Delegate? cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the application start event. It has the same two-argument shape
		/// as the background and foreground events.
		/// </summary>
		static IntPtr n_TriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var applicationName = JNIEnv.GetString (native_applicationName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationStartEvent (applicationName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerApplicationStartEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerApplicationStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerApplicationStartEvent (string? applicationName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the application start event.
			const string __id = "triggerApplicationStartEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_applicationName = JNIEnv.NewString (applicationName);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_applicationName);
				__args [1] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result wraps Java's Map, and reads go to the live Java object.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_applicationName);
				JNIEnv.DeleteLocalRef (native_customData);
				// Keeps the caller's dictionary alive until the call has returned.
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerApplicationTerminateEvent overrides.
		/// </summary>
		static Delegate? cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the terminate event. The returned dictionary is converted into a
		/// Java Map for the caller.
		/// </summary>
		static IntPtr n_TriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_applicationName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var applicationName = JNIEnv.GetString (native_applicationName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationTerminateEvent (applicationName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerApplicationTerminateEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerApplicationTerminateEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerApplicationTerminateEvent (string? applicationName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the application terminate event.
			const string __id = "triggerApplicationTerminateEvent.(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_applicationName = JNIEnv.NewString (applicationName);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_applicationName);
				__args [1] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the Java Map returned for the terminate event.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both references are freed even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_applicationName);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerButtonClickEvent overrides, which take only an ORAEventMeta.
		/// </summary>
		static Delegate? cb_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler ()
		{
			if (cb_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == null)
				cb_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_);
			return cb_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the button click event. It resolves one wrapper argument and
		/// returns the override's dictionary as a Java Map.
		/// </summary>
		static IntPtr n_TriggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The event meta is resolved without taking its reference. A null argument gives null.
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerButtonClickEvent (eventMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerButtonClickEvent' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta']]"
		[Register ("triggerButtonClickEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", "GetTriggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerButtonClickEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta)
		{
			// Key for the single-argument call that takes an ORAEventMeta and returns a Map.
			const string __id = "triggerButtonClickEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Borrows the event meta's handle. Since no reference is created, the finally
				// block only keeps eventMeta alive.
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped for managed reads, and null stays null.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds eventMeta until the Java call no longer needs its handle.
				global::System.GC.KeepAlive (eventMeta);
			}
		}

		/// <summary>
		/// Delegate cache for triggerCartTransactionEvent overrides, the widest call in this class
		/// with four parameters.
		/// </summary>
		static Delegate? cb_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The Func has 7 type arguments: jnienv, this, the four Java arguments, and the IntPtr
		/// result.
		/// </summary>
		static Delegate GetTriggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_Handler ()
		{
			if (cb_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_ == null)
				cb_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_);
			return cb_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path of the cart transaction event. Two wrappers are resolved and two
		/// strings copied before the possibly overridden method runs.
		/// </summary>
		static IntPtr n_TriggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_contentGroup, IntPtr native_productMeta, IntPtr native_invoiceNumber)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var contentGroup = JNIEnv.GetString (native_contentGroup, JniHandleOwnership.DoNotTransfer)!;
			// ORAProductMeta is resolved like ORAEventMeta, without taking over the reference.
			var productMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAProductMeta> (native_productMeta, JniHandleOwnership.DoNotTransfer)!;
			var invoiceNumber = JNIEnv.GetString (native_invoiceNumber, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerCartTransactionEvent (eventMeta, contentGroup, productMeta, invoiceNumber));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerCartTransactionEvent' and count(parameter)=4 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.oracle.cx.mobilesdk.ORAProductMeta'] and parameter[4][@type='java.lang.String']]"
		[Register ("triggerCartTransactionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAProductMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerCartTransactionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string? contentGroup, global::Com.TormeRix.Mobilesdk.ORAProductMeta? productMeta, string? invoiceNumber)
		{
			// Key for the four-argument call: event meta, content group, product meta and invoice
			// number.
			const string __id = "triggerCartTransactionEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAProductMeta;Ljava/lang/String;)Ljava/util/Map;";
			IntPtr native_contentGroup = JNIEnv.NewString (contentGroup);
			// The two strings get new references, while the two meta objects have their handles
			// borrowed.
			IntPtr native_invoiceNumber = JNIEnv.NewString (invoiceNumber);
			try {
				// Four slots: slots 0 and 2 hold borrowed object handles, and slots 1 and 3 hold
				// the string references created above.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue (native_contentGroup);
				// The product meta's own handle, or a Java null.
				__args [2] = new JniArgumentValue ((productMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productMeta).Handle);
				__args [3] = new JniArgumentValue (native_invoiceNumber);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped and owned by the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Of the four arguments, only the two string references are deleted, because the
				// other two were not created here.
				JNIEnv.DeleteLocalRef (native_contentGroup);
				JNIEnv.DeleteLocalRef (native_invoiceNumber);
				// Both borrowed objects are kept alive until the call has returned.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (productMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerContentViewEvent overrides.
		/// </summary>
		static Delegate? cb_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetTriggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler ()
		{
			if (cb_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == null)
				cb_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_);
			return cb_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path of the content view event. It wraps the event meta, copies the
		/// content group, and returns the override's map.
		/// </summary>
		static IntPtr n_TriggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_contentGroup)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var contentGroup = JNIEnv.GetString (native_contentGroup, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerContentViewEvent (eventMeta, contentGroup));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerContentViewEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String']]"
		[Register ("triggerContentViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerContentViewEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string? contentGroup)
		{
			// Key for the call taking an ORAEventMeta and a content-group string.
			const string __id = "triggerContentViewEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;";
			IntPtr native_contentGroup = JNIEnv.NewString (contentGroup);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Borrowed handle for eventMeta, with null sent as a Java null.
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue (native_contentGroup);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java Map result is wrapped for managed use.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the content-group reference, then keeps eventMeta alive through the end of
				// the call.
				JNIEnv.DeleteLocalRef (native_contentGroup);
				global::System.GC.KeepAlive (eventMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerConversionEvent overrides.
		/// </summary>
		static Delegate? cb_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetTriggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_);
			return cb_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path of the conversion event. It carries one wrapper and two strings,
		/// and the override's result goes back as a Java Map.
		/// </summary>
		static IntPtr n_TriggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_contentGroup, IntPtr native_conversionName)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var contentGroup = JNIEnv.GetString (native_contentGroup, JniHandleOwnership.DoNotTransfer)!;
			var conversionName = JNIEnv.GetString (native_conversionName, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerConversionEvent (eventMeta, contentGroup, conversionName));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerConversionEvent' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("triggerConversionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerConversionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string? contentGroup, string? conversionName)
		{
			// Key for the call taking an event meta, a content group and a conversion name.
			const string __id = "triggerConversionEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;";
			IntPtr native_contentGroup = JNIEnv.NewString (contentGroup);
			IntPtr native_conversionName = JNIEnv.NewString (conversionName);
			try {
				// Three slots: the borrowed event meta handle, then the two string references.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue (native_contentGroup);
				__args [2] = new JniArgumentValue (native_conversionName);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped, and the wrapper owns its reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes both string references; eventMeta is only kept alive.
				JNIEnv.DeleteLocalRef (native_contentGroup);
				JNIEnv.DeleteLocalRef (native_conversionName);
				global::System.GC.KeepAlive (eventMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerCustomEvent overrides.
		/// </summary>
		static Delegate? cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler ()
		{
			if (cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == null)
				cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_);
			return cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the custom event, a single-argument call like the button click.
		/// </summary>
		static IntPtr n_TriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerCustomEvent (eventMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerCustomEvent' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta']]"
		[Register ("triggerCustomEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", "GetTriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerCustomEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta)
		{
			// Key for triggerCustomEvent, which takes only an ORAEventMeta.
			const string __id = "triggerCustomEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// No new reference is made: the event meta's handle is passed directly.
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped. Lookups on it go through JNI to the Java map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The only cleanup needed is keeping eventMeta alive.
				global::System.GC.KeepAlive (eventMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerDragAndDropEvent overrides.
		/// </summary>
		static Delegate? cb_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler ()
		{
			if (cb_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == null)
				cb_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_);
			return cb_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the drag-and-drop event. It resolves the event meta and returns
		/// the override's dictionary as a Java Map.
		/// </summary>
		static IntPtr n_TriggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerDragAndDropEvent (eventMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerDragAndDropEvent' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta']]"
		[Register ("triggerDragAndDropEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", "GetTriggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerDragAndDropEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta)
		{
			// Key for triggerDragAndDropEvent, which has one ORAEventMeta parameter.
			const string __id = "triggerDragAndDropEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Java Map is wrapped and owned by the JavaDictionary.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds eventMeta until the Java side has finished with its handle.
				global::System.GC.KeepAlive (eventMeta);
			}
		}

		/// <summary>
		/// Delegate cache for triggerFragmentPauseEvent overrides, which take an activity name, a
		/// fragment name and a map.
		/// </summary>
		static Delegate? cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the fragment pause event. It copies two names and wraps the
		/// caller's map before the override runs.
		/// </summary>
		static IntPtr n_TriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_fragmentName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			var fragmentName = JNIEnv.GetString (native_fragmentName, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the caller's map without ownership. A null map arrives as null.
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerFragmentPauseEvent (activityName, fragmentName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerFragmentPauseEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerFragmentPauseEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerFragmentPauseEvent (string? activityName, string? fragmentName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the fragment pause event, the (String, String, Map) to Map Java call.
			const string __id = "triggerFragmentPauseEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			IntPtr native_fragmentName = JNIEnv.NewString (fragmentName);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				// Three slots: 0 is the activity name, 1 the fragment name and 2 the map. Calling
				// TriggerFragmentPauseEvent("Main", null, null) puts a string reference in slot 0
				// and zero in slots 1 and 2.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_fragmentName);
				__args [2] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Java's Map is returned wrapped, and a null Java result stays null.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the three references this method created, including any zero handles,
				// which are no-ops.
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_fragmentName);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerFragmentResumeEvent overrides.
		/// </summary>
		static Delegate? cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the fragment resume event. It has the same three-argument shape
		/// as the fragment pause handler.
		/// </summary>
		static IntPtr n_TriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_fragmentName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			var fragmentName = JNIEnv.GetString (native_fragmentName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerFragmentResumeEvent (activityName, fragmentName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerFragmentResumeEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerFragmentResumeEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerFragmentResumeEvent (string? activityName, string? fragmentName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the fragment resume event.
			const string __id = "triggerFragmentResumeEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			IntPtr native_fragmentName = JNIEnv.NewString (fragmentName);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_fragmentName);
				__args [2] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the Map the Java method returns.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// All three argument references are freed, even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_fragmentName);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerFragmentStartEvent overrides.
		/// </summary>
		static Delegate? cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the fragment start event. The names are copied and the map is
		/// wrapped without ownership.
		/// </summary>
		static IntPtr n_TriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_fragmentName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			var fragmentName = JNIEnv.GetString (native_fragmentName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerFragmentStartEvent (activityName, fragmentName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerFragmentStartEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerFragmentStartEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerFragmentStartEvent (string? activityName, string? fragmentName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the fragment start event.
			const string __id = "triggerFragmentStartEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			IntPtr native_fragmentName = JNIEnv.NewString (fragmentName);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_fragmentName);
				__args [2] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Java Map becomes a JavaDictionary that owns the reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Cleanup of the name and map references, as in the other fragment events.
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_fragmentName);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerFragmentStopEvent overrides.
		/// </summary>
		static Delegate? cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the fragment stop event, the last of the four fragment lifecycle
		/// handlers.
		/// </summary>
		static IntPtr n_TriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_fragmentName, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			var fragmentName = JNIEnv.GetString (native_fragmentName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerFragmentStopEvent (activityName, fragmentName, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerFragmentStopEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerFragmentStopEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerFragmentStopEvent (string? activityName, string? fragmentName, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the fragment stop event.
			const string __id = "triggerFragmentStopEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			IntPtr native_fragmentName = JNIEnv.NewString (fragmentName);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_fragmentName);
				__args [2] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps Java's result. A null Map gives null.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the three references made before the call.
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_fragmentName);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Delegate cache for triggerMediaEvent overrides, which take an event meta, a content
		/// group and an ORAEventMedia.
		/// </summary>
		static Delegate? cb_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_;
#pragma warning disable 0169
		static Delegate GetTriggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_Handler ()
		{
			if (cb_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_ == null)
				cb_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_);
			return cb_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_;
		}

		/// <summary>
		/// Java-to-managed path of the media event. It resolves two wrappers and copies one string
		/// before calling the possibly overridden method.
		/// </summary>
		static IntPtr n_TriggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_contentGroup, IntPtr native_eventMedia)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var contentGroup = JNIEnv.GetString (native_contentGroup, JniHandleOwnership.DoNotTransfer)!;
			// ORAEventMedia is resolved to its managed wrapper without taking over the reference.
			var eventMedia = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMedia> (native_eventMedia, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerMediaEvent (eventMeta, contentGroup, eventMedia));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerMediaEvent' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.oracle.cx.mobilesdk.ORAEventMedia']]"
		[Register ("triggerMediaEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAEventMedia;)Ljava/util/Map;", "GetTriggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerMediaEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string? contentGroup, global::Com.TormeRix.Mobilesdk.ORAEventMedia? eventMedia)
		{
			// Key for the media event call.
			const string __id = "triggerMediaEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAEventMedia;)Ljava/util/Map;";
			IntPtr native_contentGroup = JNIEnv.NewString (contentGroup);
			try {
				// Three slots, of which only slot 1, the content group, holds a reference created
				// here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue (native_contentGroup);
				// The media object's own handle, or a Java null.
				__args [2] = new JniArgumentValue ((eventMedia == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMedia).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java Map result is wrapped for managed reads.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the content-group reference is deleted; the two objects are kept alive
				// instead.
				JNIEnv.DeleteLocalRef (native_contentGroup);
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (eventMedia);
			}
		}

		/// <summary>
		/// Cached delegate for triggerNotificationEvent overrides.
		/// </summary>
		static Delegate? cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path of the notification event. It copies the activity name and message
		/// and wraps the map.
		/// </summary>
		static IntPtr n_TriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_activityName, IntPtr native_notificationMessage, IntPtr native_customData)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var activityName = JNIEnv.GetString (native_activityName, JniHandleOwnership.DoNotTransfer)!;
			var notificationMessage = JNIEnv.GetString (native_notificationMessage, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? customData = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_customData, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerNotificationEvent (activityName, notificationMessage, customData));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerNotificationEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map<java.lang.String, java.lang.String>']]"
		[Register ("triggerNotificationEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerNotificationEvent (string? activityName, string? notificationMessage, global::System.Collections.Generic.IDictionary<string, string>? customData)
		{
			// Key for the notification event, which takes an activity name, a notification message
			// and a map.
			const string __id = "triggerNotificationEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;";
			IntPtr native_activityName = JNIEnv.NewString (activityName);
			IntPtr native_notificationMessage = JNIEnv.NewString (notificationMessage);
			IntPtr native_customData = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customData);
			try {
				// Slots in order: 0 is the activity name, 1 the message and 2 the map.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_activityName);
				__args [1] = new JniArgumentValue (native_notificationMessage);
				__args [2] = new JniArgumentValue (native_customData);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the Java map wrapped as a JavaDictionary.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The three created references are deleted on every path.
				JNIEnv.DeleteLocalRef (native_activityName);
				JNIEnv.DeleteLocalRef (native_notificationMessage);
				JNIEnv.DeleteLocalRef (native_customData);
				global::System.GC.KeepAlive (customData);
			}
		}

		/// <summary>
		/// Cached delegate for triggerProductEvent overrides.
		/// </summary>
		static Delegate? cb_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Handler ()
		{
			if (cb_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_ == null)
				cb_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_);
			return cb_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the product event. It resolves the event and product wrappers
		/// and copies the content group.
		/// </summary>
		static IntPtr n_TriggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_contentGroup, IntPtr native_productMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var contentGroup = JNIEnv.GetString (native_contentGroup, JniHandleOwnership.DoNotTransfer)!;
			var productMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAProductMeta> (native_productMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerProductEvent (eventMeta, contentGroup, productMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerProductEvent' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.oracle.cx.mobilesdk.ORAProductMeta']]"
		[Register ("triggerProductEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAProductMeta;)Ljava/util/Map;", "GetTriggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerProductEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string? contentGroup, global::Com.TormeRix.Mobilesdk.ORAProductMeta? productMeta)
		{
			// Key for the product event call. It is the same as the cart call but without the
			// invoice number.
			const string __id = "triggerProductEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAProductMeta;)Ljava/util/Map;";
			IntPtr native_contentGroup = JNIEnv.NewString (contentGroup);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue (native_contentGroup);
				// The product meta's handle is borrowed, so it needs only KeepAlive afterwards.
				__args [2] = new JniArgumentValue ((productMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) productMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped and owned by the result.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the one string reference; both meta objects are kept alive below.
				JNIEnv.DeleteLocalRef (native_contentGroup);
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (productMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerScreenViewEvent overrides.
		/// </summary>
		static Delegate? cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetTriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler ()
		{
			if (cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == null)
				cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_);
			return cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path of the screen view event. It has the same shape as the content view
		/// handler.
		/// </summary>
		static IntPtr n_TriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_contentGroup)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var contentGroup = JNIEnv.GetString (native_contentGroup, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerScreenViewEvent (eventMeta, contentGroup));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerScreenViewEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String']]"
		[Register ("triggerScreenViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerScreenViewEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string? contentGroup)
		{
			// Key for the screen view event.
			const string __id = "triggerScreenViewEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;";
			IntPtr native_contentGroup = JNIEnv.NewString (contentGroup);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				// Slot 1 holds the content-group reference, or zero when contentGroup is null.
				__args [1] = new JniArgumentValue (native_contentGroup);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the Java Map returned for the screen view.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the content-group reference, then keeps eventMeta alive.
				JNIEnv.DeleteLocalRef (native_contentGroup);
				global::System.GC.KeepAlive (eventMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerSearchEvent overrides.
		/// </summary>
		static Delegate? cb_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetTriggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_);
			return cb_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path of the search event. It copies the search phrase and result strings
		/// and wraps the event meta.
		/// </summary>
		static IntPtr n_TriggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_searchPhrase, IntPtr native_searchResult)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var searchPhrase = JNIEnv.GetString (native_searchPhrase, JniHandleOwnership.DoNotTransfer)!;
			var searchResult = JNIEnv.GetString (native_searchResult, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerSearchEvent (eventMeta, searchPhrase, searchResult));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerSearchEvent' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("triggerSearchEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerSearchEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, string? searchPhrase, string? searchResult)
		{
			// Key for the search event call.
			const string __id = "triggerSearchEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;";
			IntPtr native_searchPhrase = JNIEnv.NewString (searchPhrase);
			IntPtr native_searchResult = JNIEnv.NewString (searchResult);
			try {
				// Three slots: the borrowed event meta handle, then the phrase and result
				// references.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue (native_searchPhrase);
				__args [2] = new JniArgumentValue (native_searchResult);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java Map result is wrapped for managed use.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both string references are deleted even if the call throws.
				JNIEnv.DeleteLocalRef (native_searchPhrase);
				JNIEnv.DeleteLocalRef (native_searchResult);
				global::System.GC.KeepAlive (eventMeta);
			}
		}

		/// <summary>
		/// Delegate cache for triggerVideoBeaconEvent overrides. It is the first of the video
		/// calls, which each take an ORAEventMeta and an ORAVideoMeta.
		/// </summary>
		static Delegate? cb_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video beacon event. Both wrappers are resolved without
		/// ownership before the override runs.
		/// </summary>
		static IntPtr n_TriggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoBeaconEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoBeaconEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoBeaconEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoBeaconEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video beacon call. Both parameters are objects, so no strings are
			// marshaled.
			const string __id = "triggerVideoBeaconEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Both slots borrow wrapper handles, so the finally block deletes nothing and only
				// keeps the two objects alive.
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps Java's returned Map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both wrappers stay reachable until the call has returned.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoCompletionEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video completion event. Its steps match the beacon handler.
		/// </summary>
		static IntPtr n_TriggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoCompletionEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoCompletionEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoCompletionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoCompletionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video completion call.
			const string __id = "triggerVideoCompletionEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped and owned by the JavaDictionary.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps eventMeta and videoMeta alive through the call.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoErrorEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video error event, forwarding both wrappers to the possibly
		/// overridden method.
		/// </summary>
		static IntPtr n_TriggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoErrorEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoErrorEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoErrorEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoErrorEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video error call.
			const string __id = "triggerVideoErrorEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps Java's Map result, and null stays null.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive for both borrowed arguments.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoLoadEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video load event.
		/// </summary>
		static IntPtr n_TriggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoLoadEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoLoadEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoLoadEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoLoadEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video load call. It is a separate Java method from
			// triggerVideoLoadMetaEvent below.
			const string __id = "triggerVideoLoadEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped for managed reads.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both objects are held until the Java call has finished with their handles.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoLoadMetaEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video load-meta event. The override's result becomes a Java
		/// Map.
		/// </summary>
		static IntPtr n_TriggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoLoadMetaEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoLoadMetaEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoLoadMetaEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoLoadMetaEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for triggerVideoLoadMetaEvent. Confusing it with the video load key would call
			// the other Java method.
			const string __id = "triggerVideoLoadMetaEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the Java Map returned by the call.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both arguments alive until the call has returned.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoPauseEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video pause event.
		/// </summary>
		static IntPtr n_TriggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoPauseEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoPauseEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoPauseEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoPauseEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video pause call.
			const string __id = "triggerVideoPauseEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Map result is wrapped, and the wrapper owns its reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both borrowed handles stay valid through the call.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoPlayEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video play event.
		/// </summary>
		static IntPtr n_TriggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoPlayEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoPlayEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoPlayEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoPlayEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video play call.
			const string __id = "triggerVideoPlayEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the Java Map returned for the play event.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive for eventMeta and videoMeta.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoQuartileEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video quartile event. It resolves both wrappers and converts
		/// the result to a Java Map.
		/// </summary>
		static IntPtr n_TriggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoQuartileEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoQuartileEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoQuartileEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoQuartileEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video quartile call.
			const string __id = "triggerVideoQuartileEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java Map, and null stays null.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments are kept alive until the call has returned.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoResumeEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video resume event.
		/// </summary>
		static IntPtr n_TriggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoResumeEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoResumeEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoResumeEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoResumeEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video resume call.
			const string __id = "triggerVideoResumeEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Java Map result is wrapped for managed use.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds both wrappers until the call has completed.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoSeekEvent overrides.
		/// </summary>
		static Delegate? cb_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video seek event.
		/// </summary>
		static IntPtr n_TriggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoSeekEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoSeekEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoSeekEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoSeekEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video seek call.
			const string __id = "triggerVideoSeekEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps Java's returned Map, and the wrapper owns the reference.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive for both borrowed object arguments.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

		/// <summary>
		/// Cached delegate for triggerVideoVolumeChangeEvent overrides, the last callback in this
		/// class.
		/// </summary>
		static Delegate? cb_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		static Delegate GetTriggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			if (cb_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed path of the video volume-change event. It resolves both wrappers and
		/// returns the override's dictionary as a Java Map.
		/// </summary>
		static IntPtr n_TriggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventMeta, IntPtr native_videoMeta)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var eventMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_eventMeta, JniHandleOwnership.DoNotTransfer)!;
			var videoMeta = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_videoMeta, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoVolumeChangeEvent (eventMeta, videoMeta));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataCollector']/method[@name='triggerVideoVolumeChangeEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoVolumeChangeEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string>? TriggerVideoVolumeChangeEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? eventMeta, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? videoMeta)
		{
			// Key for the video volume-change call. As with every key here, it must match the Java
			// name and signature exactly, or method lookup fails at runtime.
			const string __id = "triggerVideoVolumeChangeEvent.(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((eventMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventMeta).Handle);
				__args [1] = new JniArgumentValue ((videoMeta == null) ? IntPtr.Zero : ((global::Java.Lang.Object) videoMeta).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Map is wrapped, and a null Java result gives null.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps eventMeta and videoMeta alive until Java has finished with their handles.
				global::System.GC.KeepAlive (eventMeta);
				global::System.GC.KeepAlive (videoMeta);
			}
		}

	}
}
