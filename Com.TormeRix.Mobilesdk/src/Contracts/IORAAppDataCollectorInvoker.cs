/*
 * Wraps an existing Java object that implements the IORAAppDataCollector Java interface, so
 * managed code can call it through the matching C# interface, and supplies static callbacks
 * through which Java can call a managed implementation. The trigger methods share one pattern:
 * look up and cache a JNI method ID against class_ref, turn each managed argument into a JNI
 * reference, invoke, convert the returned java.util.Map into an IDictionary, then release any
 * argument references they created. The n_ callbacks do the reverse: they resolve the managed peer
 * and arguments from raw handles and return a fresh local reference. The constructor sets
 * class_ref and Dispose zeroes it, and every method-ID lookup reads it; DoNotGenerateAcw in the
 * Register attribute means no Java-side wrapper class is produced for this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk.Contracts {

	/// <summary>
	///  * ORAAppDataCollector
	///  * Defines the different type of application level events 
	///  * that are captured by ORA and is used to send 
	///  * and receive Application event data.
	/// </summary>
	/// <java-name>
	/// com/oracle/cx/mobilesdk/contracts/IORAAppDataCollector
	/// </java-name>
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORAAppDataCollector", DoNotGenerateAcw=true)]
	internal class IORAAppDataCollectorInvoker : global::Java.Lang.Object, global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector {
		/// <summary>
		/// Global JNI reference to the runtime class of the wrapped object, which can be a concrete
		/// class rather than the interface itself. Every method ID in this type is resolved against
		/// it. It is global because it must stay valid across calls made from any JNI frame, and
		/// Dispose is the only place it is deleted.
		/// </summary>
		private global::System.IntPtr class_ref;

		/// <summary>
		/// Peer-member table keyed by the interface's JNI name and this invoker type. It is static,
		/// so one table serves every instance, and it supplies both the interface class handle and
		/// the managed peer type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/oracle/cx/mobilesdk/contracts/IORAAppDataCollector", typeof (IORAAppDataCollectorInvoker));

		/// <summary>
		/// Handle of the interface class itself, as opposed to class_ref, which is the wrapped
		/// object's own class. Validate uses it for the instanceof test, so any object that
		/// implements the interface passes, whatever its concrete class.
		/// </summary>
		static global::System.IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the shared static peer table rather than a per-instance
		/// one. The suppression attribute only silences a trimming analysis warning about this
		/// member.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "'Members' is statically referenced when 'CrossReference' property "+
"is true. Otherwise this code path is not used in trimming scenarios.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's concrete class, held in class_ref, to the base class. It
		/// reads zero once Dispose has run.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed peer type stored in the shared peer table, which is the invoker type
		/// passed when _members was built.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Turns a raw JNI handle into the managed interface through the runtime's object lookup.
		/// transfer tells the runtime whether it takes over the handle, as with TransferLocalRef,
		/// or leaves ownership with the caller, as with DoNotTransfer.
		/// </summary>
		public static global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector GetObject (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (handle, transfer);
		}

		/// <summary>
		/// Runs as the argument to the base constructor call, so the instanceof check happens
		/// before any wrapper state exists. On success it returns the same handle unchanged. On
		/// failure the exception names both the object's actual Java class and the interface it was
		/// expected to implement.
		/// </summary>
		static global::System.IntPtr Validate (global::System.IntPtr handle)
		{
			// The test uses the static interface class rather than class_ref, because class_ref is
			// not yet set while the base constructor's arguments are being evaluated.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.oracle.cx.mobilesdk.contracts.IORAAppDataCollector"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference and then hands over to the base disposal. The method
		/// IDs cached in the id_ fields are left as they are.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check makes a repeated Dispose harmless: the second pass finds zero and
			// skips DeleteGlobalRef, so the same global reference is never deleted twice.
			if (class_ref != global::System.IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			// Clearing the field is what makes that check work, and ThresholdClass reports zero
			// from here on.
			class_ref = global::System.IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Builds the wrapper around an existing Java object. Validate vets the handle during base
		/// construction, and the body then records the object's own class for later method lookups.
		/// transfer is passed to the base constructor unchanged.
		/// </summary>
		public IORAAppDataCollectorInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is valid only in the current JNI
			// frame, so it cannot be stored as it is.
			var value = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			// Promoting it to a global reference keeps class_ref valid across later calls from any
			// frame until Dispose deletes it.
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (value);
			// The local reference is not needed once the global one exists. Deleting it keeps the
			// JNI local-reference table from filling up when many wrappers are created in one
			// frame.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (value);
		}

		/// <summary>
		/// Cached delegate for the isAppInForeground callback. It is static, so one delegate serves
		/// every instance and stays referenced for as long as the type is loaded.
		/// </summary>
		static global::System.Delegate cb_isAppInForeground;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on the first request and returns the same one afterwards. The cast
		/// fixes its native shape: two IntPtr values for the JNI environment and the receiver, with
		/// a bool result, matching n_IsAppInForeground. If that method's parameters change without
		/// a matching change to the cast, the code no longer compiles.
		/// </summary>
		static global::System.Delegate GetIsAppInForegroundHandler ()
		{
			if (cb_isAppInForeground == null)
				cb_isAppInForeground = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAppInForeground);
			return cb_isAppInForeground;
		}

		/// <summary>
		/// Entry point for Java calling isAppInForeground on a managed implementation. It finds the
		/// managed object behind native__this and returns that object's property value.
		/// </summary>
		static bool n_IsAppInForeground (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			// DoNotTransfer leaves the receiver reference owned by the Java caller, so the lookup
			// must not release it.
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.IsAppInForeground;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for isAppInForeground, zero until first use. It is an instance field
		/// rather than a static one because it is resolved against class_ref, and class_ref can
		/// name a different class for each wrapped object.
		/// </summary>
		IntPtr id_isAppInForeground;
		/// <summary>
		/// Reads the Java-side value by calling isAppInForeground with no arguments. There is no
		/// setter, and each read makes a new JNI call, so the value is not cached on the managed
		/// side.
		/// </summary>
		public bool IsAppInForeground {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='isAppInForeground' and count(parameter)=0]"
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "'Members' is statically referenced when 'CrossReference' property "+
"is true. Otherwise this code path is not used in trimming scenarios.")]
			get {
				// Lazy lookup: the first read resolves the ID with the signature ()Z, meaning no
				// parameters and a boolean result, and later reads reuse it. A zero ID means the
				// lookup has not happened yet.
				if (id_isAppInForeground == IntPtr.Zero)
					id_isAppInForeground = JNIEnv.GetMethodID (class_ref, "isAppInForeground", "()Z");
					// The call goes through the wrapped object's own handle. No argument array is
					// built because the signature has no parameters, and CallBooleanMethod matches
					// its Z result.
					return JNIEnv.CallBooleanMethod( ((global::Java.Lang.Object) this).Handle, id_isAppInForeground);
			}
		}

		/// <summary>
		/// Cached delegate for the enableORAInWebView callback, created by the handler below on
		/// first request and reused after that.
		/// </summary>
		static global::System.Delegate cb_enableORAInWebView_Landroid_webkit_WebView_;
#pragma warning disable 0169
		/// <summary>
		/// Casts to a delegate that takes the environment, the receiver and one object handle and
		/// returns nothing, matching the void Java method with one WebView parameter.
		/// </summary>
		static global::System.Delegate GetEnableORAInWebView_Landroid_webkit_WebView_Handler ()
		{
			if (cb_enableORAInWebView_Landroid_webkit_WebView_ == null)
				cb_enableORAInWebView_Landroid_webkit_WebView_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EnableORAInWebView_Landroid_webkit_WebView_);
			return cb_enableORAInWebView_Landroid_webkit_WebView_;
		}

		/// <summary>
		/// Java-to-managed path for enableORAInWebView. The receiver and the WebView argument are
		/// both resolved from handles the Java caller still owns, and the call is passed to the
		/// managed implementation with nothing returned.
		/// </summary>
		static void n_EnableORAInWebView_Landroid_webkit_WebView_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The WebView is looked up as a managed peer of the existing Java object.
			// DoNotTransfer is used so the caller's reference is not released here.
			global::Android.Webkit.WebView p0 = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.EnableORAInWebView (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID for enableORAInWebView, filled in on the first call.
		/// </summary>
		IntPtr id_enableORAInWebView_Landroid_webkit_WebView_;
		/// <summary>
		/// Passes a WebView to the Java object's enableORAInWebView. The Java method returns
		/// nothing, so its effects on the Java side are the whole result.
		/// </summary>
		public unsafe void EnableORAInWebView (global::Android.Webkit.WebView p0)
		{
			// Signature (Landroid/webkit/WebView;)V: one object parameter of class
			// android.webkit.WebView and a void return.
			if (id_enableORAInWebView_Landroid_webkit_WebView_ == IntPtr.Zero)
				id_enableORAInWebView_Landroid_webkit_WebView_ = JNIEnv.GetMethodID (class_ref, "enableORAInWebView", "(Landroid/webkit/WebView;)V");
			// One JValue slot for the one parameter. It is allocated on the stack, so nothing has
			// to be freed after the call.
			JValue* __args = stackalloc JValue [1];
			// A null WebView is sent as a zero handle, which JNI presents to Java as null.
			// Otherwise the peer's existing handle is passed directly, so no new reference is
			// created and none has to be deleted afterwards.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod( ((global::Java.Lang.Object) this).Handle, id_enableORAInWebView_Landroid_webkit_WebView_, __args);
		}

		/// <summary>
		/// Static delegate cache for the triggerActivityPauseEvent callback. Each trigger method
		/// below has its own field of this kind, filled in the same way.
		/// </summary>
		static global::System.Delegate cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate shape is two IntPtr values for the environment and the receiver, then one
		/// IntPtr per Java argument (here a String and a Map), plus an IntPtr result. This mirrors
		/// n_TriggerActivityPauseEvent.
		/// </summary>
		static global::System.Delegate GetTriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed path: decodes the receiver, the String and the Map from handles owned by
		/// the Java caller, runs the managed implementation, and returns its IDictionary to Java as
		/// a new local reference.
		/// </summary>
		static global::System.IntPtr n_TriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// GetString reads the Java string into a managed string without taking ownership of
			// native_p0.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The Java map is exposed as an IDictionary of nullable strings. DoNotTransfer means
			// the Java caller keeps ownership of the reference.
			global::System.Collections.Generic.IDictionary<string?, string?>? p1 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerActivityPauseEvent (p0, p1);
			// The managed result leaves as a new local JNI reference, which the Java caller
			// receives as the method's Map return value.
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerActivityPauseEvent. Each trigger method keeps its own field
		/// like this, filled on that method's first call.
		/// </summary>
		IntPtr id_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Sends a string and a string-to-string map to the Java object's triggerActivityPauseEvent
		/// and returns the map Java gives back, as an IDictionary.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerActivityPauseEvent (string? p0, global::System.Collections.Generic.IDictionary<string?, string?>? p1)
		{
			// Signature (Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;: two object parameters,
			// String then Map, and a Map result. The argument array below must follow the same
			// order.
			if (id_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerActivityPauseEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// NewString creates a local reference holding the text of p0. It must be deleted after
			// the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The dictionary is likewise turned into a local reference to a Java Map, which is
			// also released after the call.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p1);
			// Two slots, one for each parameter in the signature. A wrong count or order would
			// pass the wrong values to Java.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The returned Map reference goes to FromJniHandle with TransferLocalRef, so the
			// returned wrapper takes ownership of that local reference and this method does not
			// delete it.
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// The argument references are deleted only after CallObjectMethod has returned,
			// because Java reads them during the call. Deleting them earlier would give Java
			// references that are no longer valid.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static global::System.Delegate cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Same Java-to-managed conversion as the pause callback, sent to
		/// TriggerActivityResumeEvent. The receiver, string and map handles all stay owned by the
		/// Java caller.
		/// </summary>
		static global::System.IntPtr n_TriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p1 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerActivityResumeEvent (p0, p1);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Passes a string and a map to triggerActivityResumeEvent using the same two-argument
		/// signature as the pause method. It creates the two local argument references, passes
		/// them, and then deletes them, in that order.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerActivityResumeEvent (string? p0, global::System.Collections.Generic.IDictionary<string?, string?>? p1)
		{
			if (id_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerActivityResumeEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The result is converted in the same statement as the call, so the wrapper owns the
			// returned local reference before either argument reference is released.
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static global::System.Delegate cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerActivityStartEvent. It decodes the two arguments, calls the managed
		/// method, and returns its map as a local reference.
		/// </summary>
		static global::System.IntPtr n_TriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p1 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerActivityStartEvent (p0, p1);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerActivityStartEvent. For a string p0 and a two-entry dictionary
		/// p1, the call creates two local references, fills __args[0] and __args[1] in signature
		/// order, and receives one Map reference that the returned wrapper owns. It then deletes
		/// the two argument references, so no local reference from the arguments remains.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerActivityStartEvent (string? p0, global::System.Collections.Generic.IDictionary<string?, string?>? p1)
		{
			if (id_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerActivityStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static global::System.Delegate cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerActivityStopEvent. It has the same shape as the other activity
		/// callbacks and differs only in the managed method it calls.
		/// </summary>
		static global::System.IntPtr n_TriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p1 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerActivityStopEvent (p0, p1);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerActivityStopEvent. Its method ID is cached in its own field, so
		/// only the first call on each wrapper pays for GetMethodID.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerActivityStopEvent (string? p0, global::System.Collections.Generic.IDictionary<string?, string?>? p1)
		{
			if (id_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerActivityStopEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static global::System.Delegate cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerApplicationEnterBackgroundEvent. It takes a String and a Map from
		/// Java and returns the managed result as a Map reference.
		/// </summary>
		static global::System.IntPtr n_TriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p1 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerApplicationEnterBackgroundEvent (p0, p1);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerApplicationEnterBackgroundEvent. The JNI name and signature
		/// strings must match the Java interface method exactly, or the GetMethodID lookup fails on
		/// the first call.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerApplicationEnterBackgroundEvent (string? p0, global::System.Collections.Generic.IDictionary<string?, string?>? p1)
		{
			if (id_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationEnterBackgroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static global::System.Delegate cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerApplicationEnterForegroundEvent, using the same conversions as the
		/// background callback.
		/// </summary>
		static global::System.IntPtr n_TriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p1 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerApplicationEnterForegroundEvent (p0, p1);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerApplicationEnterForegroundEvent with the shared String-plus-Map
		/// signature. The two local argument references exist only for the length of the call.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerApplicationEnterForegroundEvent (string? p0, global::System.Collections.Generic.IDictionary<string?, string?>? p1)
		{
			if (id_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationEnterForegroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for triggerApplicationErrorEvent. Its shape has a third IntPtr argument
		/// because the Java method takes two Strings and a Map.
		/// </summary>
		static global::System.Delegate cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_TriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerApplicationErrorEvent. Two strings and a map arrive as handles, each
		/// is converted without taking ownership, and the managed result is returned as a local Map
		/// reference.
		/// </summary>
		static global::System.IntPtr n_TriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The second string is decoded the same way as the first, keeping the Java argument
			// order of p0, p1 and then the map.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p2 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerApplicationErrorEvent (p0, p1, p2);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerApplicationErrorEvent, which has three parameters instead of
		/// two.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerApplicationErrorEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string?, string?>? p2)
		{
			// Signature (Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;:
			// String, String and Map, returning a Map.
			if (id_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationErrorEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p2);
			// Three slots for three parameters: p0 in slot 0, p1 in slot 1 and the map in slot 2,
			// in the order the signature lists them.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// All three argument references are released after the call, one DeleteLocalRef for
			// each reference created above.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		static global::System.Delegate cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerApplicationStartEvent, with the two-argument String and Map shape.
		/// </summary>
		static global::System.IntPtr n_TriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p1 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerApplicationStartEvent (p0, p1);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerApplicationStartEvent. Argument handling matches the activity
		/// methods, including releasing both argument references after the result has been wrapped.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerApplicationStartEvent (string? p0, global::System.Collections.Generic.IDictionary<string?, string?>? p1)
		{
			if (id_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static global::System.Delegate cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerApplicationTerminateEvent, converting a String and a Map and
		/// returning the managed map as a local reference.
		/// </summary>
		static global::System.IntPtr n_TriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p1 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerApplicationTerminateEvent (p0, p1);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerApplicationTerminateEvent with the String-plus-Map signature,
		/// cached ID, two temporary argument references and a wrapped Map result.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerApplicationTerminateEvent (string? p0, global::System.Collections.Generic.IDictionary<string?, string?>? p1)
		{
			if (id_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationTerminateEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerCustomEvent, whose callback takes a single object argument and
		/// returns a Map.
		/// </summary>
		static global::System.Delegate cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler ()
		{
			if (cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == null)
				cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_TriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_);
			return cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		}

		/// <summary>
		/// Callback for triggerCustomEvent. The ORAEventMeta argument is resolved as the managed
		/// peer of the existing Java object and passed to the managed implementation.
		/// </summary>
		static global::System.IntPtr n_TriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// p0 is declared nullable and is passed on without a null check, so handling null is
			// left to the managed implementation.
			global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerCustomEvent (p0);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		/// <summary>
		/// Outgoing call to triggerCustomEvent with one ORAEventMeta argument and a Map result.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerCustomEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0)
		{
			// The signature takes one object of the event-meta class and returns java.util.Map.
			if (id_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == IntPtr.Zero)
				id_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNIEnv.GetMethodID (class_ref, "triggerCustomEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;");
			JValue* __args = stackalloc JValue [1];
			// The argument is the peer's own handle, or zero for null, rather than a newly created
			// reference, which is why this method has no DeleteLocalRef calls.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Only the returned Map reference needs handling, and TransferLocalRef passes its
			// ownership to the wrapper.
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static global::System.Delegate cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_TriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerFragmentPauseEvent, taking two Strings and a Map like the error
		/// callback.
		/// </summary>
		static global::System.IntPtr n_TriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p2 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerFragmentPauseEvent (p0, p1, p2);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerFragmentPauseEvent with two strings and a map.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerFragmentPauseEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string?, string?>? p2)
		{
			if (id_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerFragmentPauseEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Each string gets its own local reference. With p0 and p1 both set, this method holds
			// three local references (two strings and the map) until after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The call uses the three-slot array, and the result is wrapped before any argument
			// reference is deleted.
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		static global::System.Delegate cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_TriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerFragmentResumeEvent, decoding two strings and a map before calling
		/// the managed method.
		/// </summary>
		static global::System.IntPtr n_TriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p2 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerFragmentResumeEvent (p0, p1, p2);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerFragmentResumeEvent. It follows the three-argument pattern of
		/// the fragment pause method, with its own cached method ID.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerFragmentResumeEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string?, string?>? p2)
		{
			if (id_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerFragmentResumeEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		static global::System.Delegate cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_TriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerFragmentStartEvent, with the same two-String-plus-Map conversions as
		/// the other fragment callbacks.
		/// </summary>
		static global::System.IntPtr n_TriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p2 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerFragmentStartEvent (p0, p1, p2);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerFragmentStartEvent. It creates three argument references, calls,
		/// wraps the Map result, then deletes the three references.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerFragmentStartEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string?, string?>? p2)
		{
			if (id_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerFragmentStartEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		static global::System.Delegate cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_TriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerFragmentStopEvent. None of the incoming handles is released here,
		/// because the Java caller owns them.
		/// </summary>
		static global::System.IntPtr n_TriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p2 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerFragmentStopEvent (p0, p1, p2);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerFragmentStopEvent, using the same three-parameter signature and
		/// release order as the other fragment methods.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerFragmentStopEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string?, string?>? p2)
		{
			if (id_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerFragmentStopEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		static global::System.Delegate cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_TriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Callback for triggerNotificationEvent, converting two strings and a map and returning
		/// the managed map as a local reference.
		/// </summary>
		static global::System.IntPtr n_TriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1, global::System.IntPtr native_p2)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? p2 = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerNotificationEvent (p0, p1, p2);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Outgoing call to triggerNotificationEvent with two strings and a map. The argument slots
		/// must stay in the order p0, p1, map to match the signature.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerNotificationEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string?, string?>? p2)
		{
			if (id_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerNotificationEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerScreenViewEvent, whose two arguments are an event-meta object
		/// and a String.
		/// </summary>
		static global::System.Delegate cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetTriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler ()
		{
			if (cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == null)
				cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_TriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_);
			return cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for triggerScreenViewEvent. The first argument becomes a managed peer and the
		/// second a managed string, neither taking ownership of its handle.
		/// </summary>
		static global::System.IntPtr n_TriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
		{
			global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollector> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = __this.TriggerScreenViewEvent (p0, p1);
			return global::Android.Runtime.JavaDictionary<string?, string?>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		/// <summary>
		/// Outgoing call that mixes both argument styles: the event-meta object passes its existing
		/// handle, while the string needs a new local reference.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string?, string?>? TriggerScreenViewEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1)
		{
			// The signature lists the event-meta object first and the String second, and the
			// argument slots below follow that order.
			if (id_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == IntPtr.Zero)
				id_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerScreenViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;");
			// Only the string produces a local reference in this method, so native_p1 is the only
			// one deleted later.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			// Zero is sent for a null event-meta object. Otherwise its handle is passed without
			// creating a new reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			global::System.Collections.Generic.IDictionary<string?, string?>? __ret = global::Android.Runtime.JavaDictionary<string?, string?>.FromJniHandle (JNIEnv.CallObjectMethod( ((global::Java.Lang.Object) this).Handle, id_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Released after the call. The event-meta handle is not deleted because this method
			// did not create it.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}
	}
}
