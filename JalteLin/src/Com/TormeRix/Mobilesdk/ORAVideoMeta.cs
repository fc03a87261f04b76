/*
 * Wraps a Java video-metadata class and its nested builder so managed code can create and read
 * them through JNI, and so Java can call into managed overrides. Each string property on
 * ORAVideoMeta forwards to a zero-argument Java getter. Each builder setter passes one string to a
 * Java method and wraps the builder reference that comes back, which allows chained calls. A
 * typical flow constructs ORAVideoMetaBuilder with two strings, chains setters, then calls Build
 * or passes the builder to the ORAVideoMeta constructor. Every JNI call goes through a static
 * _members table per class, and each overridable member pairs a cached delegate with a static n_
 * callback for calls coming from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORAVideoMeta", DoNotGenerateAcw=true)]
	public partial class ORAVideoMeta : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class reference held by the shared _members table, so repeated reads
		/// reuse the class that table resolved instead of looking the class up again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the static table makes the base Java.Lang.Object resolve fields, methods and
		/// constructors against this Java class rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares an instance's managed type with ThresholdType; when a managed
		/// subclass is involved, calls are made non-virtually against this class handle so they
		/// reach the Java implementation instead of recursing into the managed override.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type registered with _members, which is ORAVideoMeta itself, as the
		/// boundary for deciding whether an instance is a plain wrapper or a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned by Build; the transfer
		/// argument tells the base class whether to adopt, duplicate or leave the incoming
		/// reference.
		/// </summary>
		protected ORAVideoMeta (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/constructor[@name='ORAVideoMeta' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;)V", "")]
		public unsafe ORAVideoMeta (global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? builder) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI constructor signature: one parameter of the nested builder type and a void
			// return. The same string is the cache key under which _members stores the constructor
			// ID.
			const string __id = "(Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;)V";

			// A non-zero Handle means a Java object is already bound, for example by a subclass
			// constructor or by the runtime, so this constructor must not create a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One argument slot allocated on the stack; a null builder is passed as
				// IntPtr.Zero, which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((builder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) builder).Handle);
				// StartCreateInstance receives the instance's actual runtime type, so a managed
				// subclass is created as its matching Java type rather than the base class. It
				// returns a local reference to the new object.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds the new Java object to this wrapper before FinishCreateInstance runs,
				// because that call operates on this instance's handle. TransferLocalRef lets the
				// wrapper take ownership of the local reference, so the object outlives the
				// current JNI frame.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the managed builder reachable until the Java constructor has returned, so
				// its wrapper cannot be finalized and release the handle stored in __args while
				// Java is still reading it.
				global::System.GC.KeepAlive (builder);
			}
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of getClipCurrentDurationInMinutes; it stays null
		/// until the handler method below first runs and is reused after that.
		/// </summary>
		static Delegate? cb_getClipCurrentDurationInMinutes;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on ClipCurrentDurationInMinutes names this method. The runtime
		/// calls it when it registers natives for a managed subclass, and JNINativeWrapper wraps
		/// the callback so a managed exception is passed to the runtime's handler instead of
		/// unwinding through Java frames.
		/// </summary>
		static Delegate GetGetClipCurrentDurationInMinutesHandler ()
		{
			if (cb_getClipCurrentDurationInMinutes == null)
				cb_getClipCurrentDurationInMinutes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipCurrentDurationInMinutes);
			return cb_getClipCurrentDurationInMinutes;
		}

		/// <summary>
		/// Runs when Java calls getClipCurrentDurationInMinutes on an object whose managed class
		/// overrides the property. The this reference is looked up with DoNotTransfer because Java
		/// still owns it.
		/// </summary>
		static IntPtr n_GetClipCurrentDurationInMinutes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the virtual property so the override's value is used, then returns it to Java
			// as a newly created local String reference.
			return JNIEnv.NewString (__this.ClipCurrentDurationInMinutes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read makes a JNI call and keeps nothing on the managed side, so two reads can
		/// differ if the Java object changes between them.
		/// </summary>
		public virtual unsafe string? ClipCurrentDurationInMinutes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipCurrentDurationInMinutes' and count(parameter)=0]"
			[Register ("getClipCurrentDurationInMinutes", "()Ljava/lang/String;", "GetGetClipCurrentDurationInMinutesHandler")]
			get {
				// Method key made of the Java name followed by its JNI signature: () for no
				// parameters and Ljava/lang/String; for a String result. _members uses it to find
				// and cache the method ID.
				const string __id = "getClipCurrentDurationInMinutes.()Ljava/lang/String;";
				try {
					// The argument pointer is null because the Java getter takes no parameters;
					// dispatch is virtual unless the threshold check selects the non-virtual path.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef converts the returned Java String to a managed string and
					// releases its local reference in the same step.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback cache for getClipCurrentDurationInSeconds, filled on first request by the
		/// handler below.
		/// </summary>
		static Delegate? cb_getClipCurrentDurationInSeconds;
#pragma warning disable 0169
		static Delegate GetGetClipCurrentDurationInSecondsHandler ()
		{
			if (cb_getClipCurrentDurationInSeconds == null)
				cb_getClipCurrentDurationInSeconds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipCurrentDurationInSeconds);
			return cb_getClipCurrentDurationInSeconds;
		}

		/// <summary>
		/// Same callback shape as the minutes variant; jnienv comes from the calling Java thread
		/// and is handed to GetObject so the lookup uses that thread's environment.
		/// </summary>
		static IntPtr n_GetClipCurrentDurationInSeconds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipCurrentDurationInSeconds);
		}
#pragma warning restore 0169

		/// <summary>
		/// The value arrives as a Java String, not a number, so callers that need arithmetic must
		/// parse it; a null Java reference becomes a null managed string.
		/// </summary>
		public virtual unsafe string? ClipCurrentDurationInSeconds {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipCurrentDurationInSeconds' and count(parameter)=0]"
			[Register ("getClipCurrentDurationInSeconds", "()Ljava/lang/String;", "GetGetClipCurrentDurationInSecondsHandler")]
			get {
				// The key differs from the minutes getter only in the Java method name, so each
				// property keeps its own cached method ID.
				const string __id = "getClipCurrentDurationInSeconds.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipDurationBasedOnBins.
		/// </summary>
		static Delegate? cb_getClipDurationBasedOnBins;
#pragma warning disable 0169
		/// <summary>
		/// Delegate creation is deferred until the runtime actually asks for it, which happens only
		/// when a managed subclass overrides ClipDurationBasedOnBins.
		/// </summary>
		static Delegate GetGetClipDurationBasedOnBinsHandler ()
		{
			if (cb_getClipDurationBasedOnBins == null)
				cb_getClipDurationBasedOnBins = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipDurationBasedOnBins);
			return cb_getClipDurationBasedOnBins;
		}

		static IntPtr n_GetClipDurationBasedOnBins (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The string produced by the override is marshalled to Java with NewString; Java gets
			// a fresh local reference that belongs to its current frame.
			return JNIEnv.NewString (__this.ClipDurationBasedOnBins);
		}
#pragma warning restore 0169

		public virtual unsafe string? ClipDurationBasedOnBins {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipDurationBasedOnBins' and count(parameter)=0]"
			[Register ("getClipDurationBasedOnBins", "()Ljava/lang/String;", "GetGetClipDurationBasedOnBinsHandler")]
			get {
				// Key for the Java getter behind ClipDurationBasedOnBins; it has to match the name
				// and signature in the Register attribute above for the lookup and the
				// registration to refer to the same Java method.
				const string __id = "getClipDurationBasedOnBins.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipDurationInMinutes.
		/// </summary>
		static Delegate? cb_getClipDurationInMinutes;
#pragma warning disable 0169
		static Delegate GetGetClipDurationInMinutesHandler ()
		{
			if (cb_getClipDurationInMinutes == null)
				cb_getClipDurationInMinutes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipDurationInMinutes);
			return cb_getClipDurationInMinutes;
		}

		/// <summary>
		/// Java-to-managed entry for getClipDurationInMinutes, reached only through a native method
		/// registered from GetGetClipDurationInMinutesHandler.
		/// </summary>
		static IntPtr n_GetClipDurationInMinutes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipDurationInMinutes);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to the Java getter each time and returns its String unchanged; no unit
		/// conversion happens on the managed side.
		/// </summary>
		public virtual unsafe string? ClipDurationInMinutes {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipDurationInMinutes' and count(parameter)=0]"
			[Register ("getClipDurationInMinutes", "()Ljava/lang/String;", "GetGetClipDurationInMinutesHandler")]
			get {
				const string __id = "getClipDurationInMinutes.()Ljava/lang/String;";
				try {
					// Dispatch happens through _members.InstanceMethods, which resolves the method
					// ID from the key on first use and then reuses it.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipDurationInSeconds.
		/// </summary>
		static Delegate? cb_getClipDurationInSeconds;
#pragma warning disable 0169
		static Delegate GetGetClipDurationInSecondsHandler ()
		{
			if (cb_getClipDurationInSeconds == null)
				cb_getClipDurationInSeconds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipDurationInSeconds);
			return cb_getClipDurationInSeconds;
		}

		/// <summary>
		/// Turns the native this pointer back into its managed wrapper, reads the possibly
		/// overridden ClipDurationInSeconds, and hands the result to Java as a new local String.
		/// </summary>
		static IntPtr n_GetClipDurationInSeconds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipDurationInSeconds);
		}
#pragma warning restore 0169

		/// <summary>
		/// String-valued like the other duration getters; any numeric interpretation is left to the
		/// caller.
		/// </summary>
		public virtual unsafe string? ClipDurationInSeconds {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipDurationInSeconds' and count(parameter)=0]"
			[Register ("getClipDurationInSeconds", "()Ljava/lang/String;", "GetGetClipDurationInSecondsHandler")]
			get {
				const string __id = "getClipDurationInSeconds.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipExtension.
		/// </summary>
		static Delegate? cb_getClipExtension;
#pragma warning disable 0169
		static Delegate GetGetClipExtensionHandler ()
		{
			if (cb_getClipExtension == null)
				cb_getClipExtension = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipExtension);
			return cb_getClipExtension;
		}

		/// <summary>
		/// Callback for getClipExtension; GetObject with DoNotTransfer leaves the caller's this
		/// reference untouched, so Java can keep using it after the call returns.
		/// </summary>
		static IntPtr n_GetClipExtension (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipExtension);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the Java getClipExtension result on every access.
		/// </summary>
		public virtual unsafe string? ClipExtension {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipExtension' and count(parameter)=0]"
			[Register ("getClipExtension", "()Ljava/lang/String;", "GetGetClipExtensionHandler")]
			get {
				const string __id = "getClipExtension.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// A Java null result gives a null managed string here.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipName.
		/// </summary>
		static Delegate? cb_getClipName;
#pragma warning disable 0169
		static Delegate GetGetClipNameHandler ()
		{
			if (cb_getClipName == null)
				cb_getClipName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipName);
			return cb_getClipName;
		}

		/// <summary>
		/// Java-to-managed bridge for getClipName, reached only when a managed subclass overrides
		/// ClipName.
		/// </summary>
		static IntPtr n_GetClipName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads back through the Java getter; the builder's constructor also takes a string named
		/// clipName, but only the Java side decides how the two relate.
		/// </summary>
		public virtual unsafe string? ClipName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipName' and count(parameter)=0]"
			[Register ("getClipName", "()Ljava/lang/String;", "GetGetClipNameHandler")]
			get {
				// Key combining getClipName with its no-argument, String-returning signature.
				const string __id = "getClipName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipPercentage.
		/// </summary>
		static Delegate? cb_getClipPercentage;
#pragma warning disable 0169
		static Delegate GetGetClipPercentageHandler ()
		{
			if (cb_getClipPercentage == null)
				cb_getClipPercentage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipPercentage);
			return cb_getClipPercentage;
		}

		static IntPtr n_GetClipPercentage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's string goes back to Java through NewString, so a managed subclass can
			// supply its own percentage text.
			return JNIEnv.NewString (__this.ClipPercentage);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returned as a String, not a numeric type, exactly as the Java getter provides it.
		/// </summary>
		public virtual unsafe string? ClipPercentage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipPercentage' and count(parameter)=0]"
			[Register ("getClipPercentage", "()Ljava/lang/String;", "GetGetClipPercentageHandler")]
			get {
				const string __id = "getClipPercentage.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipProvider.
		/// </summary>
		static Delegate? cb_getClipProvider;
#pragma warning disable 0169
		static Delegate GetGetClipProviderHandler ()
		{
			if (cb_getClipProvider == null)
				cb_getClipProvider = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipProvider);
			return cb_getClipProvider;
		}

		/// <summary>
		/// Callback used when Java invokes getClipProvider on a managed subclass instance.
		/// </summary>
		static IntPtr n_GetClipProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipProvider);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each access is a JNI round trip to getClipProvider.
		/// </summary>
		public virtual unsafe string? ClipProvider {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipProvider' and count(parameter)=0]"
			[Register ("getClipProvider", "()Ljava/lang/String;", "GetGetClipProviderHandler")]
			get {
				const string __id = "getClipProvider.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipResolution.
		/// </summary>
		static Delegate? cb_getClipResolution;
#pragma warning disable 0169
		static Delegate GetGetClipResolutionHandler ()
		{
			if (cb_getClipResolution == null)
				cb_getClipResolution = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipResolution);
			return cb_getClipResolution;
		}

		/// <summary>
		/// Bridges getClipResolution from Java into the managed property, returning its value as a
		/// new local String.
		/// </summary>
		static IntPtr n_GetClipResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipResolution);
		}
#pragma warning restore 0169

		/// <summary>
		/// Kept separate from PlayerResolution: each property reads a different Java getter.
		/// </summary>
		public virtual unsafe string? ClipResolution {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipResolution' and count(parameter)=0]"
			[Register ("getClipResolution", "()Ljava/lang/String;", "GetGetClipResolutionHandler")]
			get {
				const string __id = "getClipResolution.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipScreenMode.
		/// </summary>
		static Delegate? cb_getClipScreenMode;
#pragma warning disable 0169
		static Delegate GetGetClipScreenModeHandler ()
		{
			if (cb_getClipScreenMode == null)
				cb_getClipScreenMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipScreenMode);
			return cb_getClipScreenMode;
		}

		/// <summary>
		/// Entry point for getClipScreenMode calls coming from Java; same lookup, property read and
		/// string return as the other getters.
		/// </summary>
		static IntPtr n_GetClipScreenMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipScreenMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// String-valued; the allowed values are whatever the Java object holds.
		/// </summary>
		public virtual unsafe string? ClipScreenMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipScreenMode' and count(parameter)=0]"
			[Register ("getClipScreenMode", "()Ljava/lang/String;", "GetGetClipScreenModeHandler")]
			get {
				const string __id = "getClipScreenMode.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipSource.
		/// </summary>
		static Delegate? cb_getClipSource;
#pragma warning disable 0169
		static Delegate GetGetClipSourceHandler ()
		{
			if (cb_getClipSource == null)
				cb_getClipSource = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipSource);
			return cb_getClipSource;
		}

		/// <summary>
		/// Java-to-managed bridge for getClipSource.
		/// </summary>
		static IntPtr n_GetClipSource (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipSource);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the source string from the Java object each time it is accessed.
		/// </summary>
		public virtual unsafe string? ClipSource {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipSource' and count(parameter)=0]"
			[Register ("getClipSource", "()Ljava/lang/String;", "GetGetClipSourceHandler")]
			get {
				const string __id = "getClipSource.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipTitle.
		/// </summary>
		static Delegate? cb_getClipTitle;
#pragma warning disable 0169
		static Delegate GetGetClipTitleHandler ()
		{
			if (cb_getClipTitle == null)
				cb_getClipTitle = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipTitle);
			return cb_getClipTitle;
		}

		/// <summary>
		/// Callback for getClipTitle, reached only through natives registered for a managed
		/// subclass.
		/// </summary>
		static IntPtr n_GetClipTitle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipTitle);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read calls getClipTitle through JNI.
		/// </summary>
		public virtual unsafe string? ClipTitle {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipTitle' and count(parameter)=0]"
			[Register ("getClipTitle", "()Ljava/lang/String;", "GetGetClipTitleHandler")]
			get {
				const string __id = "getClipTitle.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipType.
		/// </summary>
		static Delegate? cb_getClipType;
#pragma warning disable 0169
		static Delegate GetGetClipTypeHandler ()
		{
			if (cb_getClipType == null)
				cb_getClipType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipType);
			return cb_getClipType;
		}

		/// <summary>
		/// Java-to-managed bridge for getClipType; the value returned to Java comes from the
		/// managed property, so an override takes effect on the Java side too.
		/// </summary>
		static IntPtr n_GetClipType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads back through Java; the builder's constructor takes a string named clipType, but
		/// how it maps to this value is decided by the Java side.
		/// </summary>
		public virtual unsafe string? ClipType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipType' and count(parameter)=0]"
			[Register ("getClipType", "()Ljava/lang/String;", "GetGetClipTypeHandler")]
			get {
				const string __id = "getClipType.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getClipVolume.
		/// </summary>
		static Delegate? cb_getClipVolume;
#pragma warning disable 0169
		static Delegate GetGetClipVolumeHandler ()
		{
			if (cb_getClipVolume == null)
				cb_getClipVolume = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetClipVolume);
			return cb_getClipVolume;
		}

		/// <summary>
		/// Callback for getClipVolume; it follows the same lookup, property read and NewString
		/// return as the other getters.
		/// </summary>
		static IntPtr n_GetClipVolume (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.ClipVolume);
		}
#pragma warning restore 0169

		/// <summary>
		/// Volume comes back as a String, not a number.
		/// </summary>
		public virtual unsafe string? ClipVolume {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getClipVolume' and count(parameter)=0]"
			[Register ("getClipVolume", "()Ljava/lang/String;", "GetGetClipVolumeHandler")]
			get {
				const string __id = "getClipVolume.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for getPlayerResolution.
		/// </summary>
		static Delegate? cb_getPlayerResolution;
#pragma warning disable 0169
		static Delegate GetGetPlayerResolutionHandler ()
		{
			if (cb_getPlayerResolution == null)
				cb_getPlayerResolution = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPlayerResolution);
			return cb_getPlayerResolution;
		}

		/// <summary>
		/// Bridges Java calls of getPlayerResolution into the managed property.
		/// </summary>
		static IntPtr n_GetPlayerResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.ORAVideoMeta __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.PlayerResolution);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the player resolution string, which is separate from ClipResolution, from the Java
		/// object.
		/// </summary>
		public virtual unsafe string? PlayerResolution {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta']/method[@name='getPlayerResolution' and count(parameter)=0]"
			[Register ("getPlayerResolution", "()Ljava/lang/String;", "GetGetPlayerResolutionHandler")]
			get {
				const string __id = "getPlayerResolution.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef releases the returned Java String's local reference once
					// its text has been copied into a managed string.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		/// <summary>
		/// Member table for the outer Java class, created once during type initialization and
		/// shared by every instance, property and constructor above. Its JNI class name must match
		/// the Register attribute on the class for lookups to find these members.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORAVideoMeta", typeof (ORAVideoMeta));
		// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']"
		[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder", DoNotGenerateAcw=true)]
		public partial class ORAVideoMetaBuilder : global::Java.Lang.Object {
			/// <summary>
			/// Class reference for the nested Java builder, resolved through the builder's own
			/// _members table, not the outer class's.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes the base class's JNI member lookups to the builder's table, so they resolve
			/// against the nested Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle used for non-virtual calls when a managed subclass of the builder
			/// overrides a method.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type the runtime checks against to decide whether an instance is a plain
			/// wrapper or a managed subclass of the builder.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder; GetObject uses it when a setter or another Java call
			/// returns a builder that has no managed wrapper yet.
			/// </summary>
			protected ORAVideoMetaBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/constructor[@name='ORAVideoMeta.ORAVideoMetaBuilder' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
			[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
			public unsafe ORAVideoMetaBuilder (string clipName, string clipType) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Constructor signature with two String parameters and a void return, in the same
				// order as clipName and clipType.
				const string __id = "(Ljava/lang/String;Ljava/lang/String;)V";

				// Skips creation when a Java object is already bound, for the same reason as in
				// the ORAVideoMeta constructor.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// Both strings become local Java references before the call; a null managed string
				// becomes IntPtr.Zero, which Java sees as null.
				var __id_clipName = JNIEnv.NewString (clipName);
				var __id_clipType = JNIEnv.NewString (clipType);
				try {
					// Argument order must follow the JNI signature: slot 0 carries clipName and
					// slot 1 carries clipType.
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (__id_clipName);
					__args [1] = new JniArgumentValue (__id_clipType);
					// Creates the Java object for the actual runtime type, binds it to this
					// wrapper, then runs the two-String Java constructor; FinishCreateInstance
					// needs the handle that SetHandle stores.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Frees both string locals whether or not construction succeeded; left alone
					// they would hold slots in the JNI local reference table until the frame ends.
					JNIEnv.DeleteLocalRef (__id_clipName);
					JNIEnv.DeleteLocalRef (__id_clipType);
				}
			}

			/// <summary>
			/// Delegate cache for build; the handler creates it on first request.
			/// </summary>
			static Delegate? cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on Build so the runtime can route Java calls of
			/// build to a managed override.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Java-to-managed entry for build: runs the possibly overridden Build and hands its
			/// result to Java as a local reference; a null result becomes IntPtr.Zero.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/oracle/cx/mobilesdk/ORAVideoMeta;", "GetBuildHandler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta? Build ()
			{
				// The result type is the outer class, written with its full JNI name; the method
				// takes no arguments.
				const string __id = "build.()Lcom/oracle/cx/mobilesdk/ORAVideoMeta;";
				try {
					// No arguments, so the argument pointer is null; the result is a local
					// reference to the Java ORAVideoMeta.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject reuses a managed wrapper already registered for that Java object,
					// or creates one through the protected handle constructor, taking over the
					// local reference either way.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for the clipCurrentDurationInMinutes setter.
			/// </summary>
			static Delegate? cb_clipCurrentDurationInMinutes_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// The delegate type takes one extra pointer beyond jnienv and this, for the String
			/// argument, and returns a pointer for the builder result.
			/// </summary>
			static Delegate GetClipCurrentDurationInMinutes_Ljava_lang_String_Handler ()
			{
				if (cb_clipCurrentDurationInMinutes_Ljava_lang_String_ == null)
					cb_clipCurrentDurationInMinutes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipCurrentDurationInMinutes_Ljava_lang_String_);
				return cb_clipCurrentDurationInMinutes_Ljava_lang_String_;
			}

			/// <summary>
			/// Runs when Java calls clipCurrentDurationInMinutes on a managed subclass of the
			/// builder. The argument is read with DoNotTransfer because the caller owns it, and the
			/// override's returned builder goes back as a new local reference.
			/// </summary>
			static IntPtr n_ClipCurrentDurationInMinutes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipCurrentDurationInMinutes)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipCurrentDurationInMinutes = JNIEnv.GetString (native_clipCurrentDurationInMinutes, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipCurrentDurationInMinutes (clipCurrentDurationInMinutes));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipCurrentDurationInMinutes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipCurrentDurationInMinutes", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipCurrentDurationInMinutes_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipCurrentDurationInMinutes (string? clipCurrentDurationInMinutes)
			{
				// One String parameter and the nested builder as the result; $ joins the outer and
				// nested class names in JNI form.
				const string __id = "clipCurrentDurationInMinutes.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				// Created before the try so the finally can always release it; a null argument is
				// sent to Java as null.
				var native_clipCurrentDurationInMinutes = JNIEnv.NewString (clipCurrentDurationInMinutes);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipCurrentDurationInMinutes);
					// Wraps the builder that the Java method returns. If Java returns this same
					// object, GetObject finds the existing managed wrapper, so chained calls keep
					// working on one instance.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the argument's local reference even when the Java call throws; the
					// returned builder's reference is handled by TransferLocalRef above.
					JNIEnv.DeleteLocalRef (native_clipCurrentDurationInMinutes);
				}
			}

			/// <summary>
			/// Delegate cache for the clipCurrentDurationInSeconds setter.
			/// </summary>
			static Delegate? cb_clipCurrentDurationInSeconds_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipCurrentDurationInSeconds_Ljava_lang_String_Handler ()
			{
				if (cb_clipCurrentDurationInSeconds_Ljava_lang_String_ == null)
					cb_clipCurrentDurationInSeconds_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipCurrentDurationInSeconds_Ljava_lang_String_);
				return cb_clipCurrentDurationInSeconds_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java calls of clipCurrentDurationInSeconds to the managed override and
			/// returns the resulting builder to Java.
			/// </summary>
			static IntPtr n_ClipCurrentDurationInSeconds_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipCurrentDurationInSeconds)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipCurrentDurationInSeconds = JNIEnv.GetString (native_clipCurrentDurationInSeconds, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipCurrentDurationInSeconds (clipCurrentDurationInSeconds));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipCurrentDurationInSeconds' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipCurrentDurationInSeconds", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipCurrentDurationInSeconds_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipCurrentDurationInSeconds (string? clipCurrentDurationInSeconds)
			{
				// Same shape as the minutes setter key, differing only in the Java method name.
				const string __id = "clipCurrentDurationInSeconds.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipCurrentDurationInSeconds = JNIEnv.NewString (clipCurrentDurationInSeconds);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipCurrentDurationInSeconds);
					// Calls the Java setter with one String argument and receives a builder
					// reference for chaining.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipCurrentDurationInSeconds);
				}
			}

			/// <summary>
			/// Delegate cache for the clipDurationBasedOnBins setter.
			/// </summary>
			static Delegate? cb_clipDurationBasedOnBins_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipDurationBasedOnBins_Ljava_lang_String_Handler ()
			{
				if (cb_clipDurationBasedOnBins_Ljava_lang_String_ == null)
					cb_clipDurationBasedOnBins_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipDurationBasedOnBins_Ljava_lang_String_);
				return cb_clipDurationBasedOnBins_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed bridge for clipDurationBasedOnBins; a null Java string arrives as a
			/// null managed string.
			/// </summary>
			static IntPtr n_ClipDurationBasedOnBins_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipDurationBasedOnBins)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipDurationBasedOnBins = JNIEnv.GetString (native_clipDurationBasedOnBins, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipDurationBasedOnBins (clipDurationBasedOnBins));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipDurationBasedOnBins' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipDurationBasedOnBins", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipDurationBasedOnBins_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipDurationBasedOnBins (string? clipDurationBasedOnBins)
			{
				const string __id = "clipDurationBasedOnBins.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				// Converted to a Java String first so the value can be passed as a JNI object
				// argument.
				var native_clipDurationBasedOnBins = JNIEnv.NewString (clipDurationBasedOnBins);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipDurationBasedOnBins);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipDurationBasedOnBins);
				}
			}

			/// <summary>
			/// Delegate cache for the clipDurationInMinutes setter.
			/// </summary>
			static Delegate? cb_clipDurationInMinutes_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipDurationInMinutes_Ljava_lang_String_Handler ()
			{
				if (cb_clipDurationInMinutes_Ljava_lang_String_ == null)
					cb_clipDurationInMinutes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipDurationInMinutes_Ljava_lang_String_);
				return cb_clipDurationInMinutes_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for clipDurationInMinutes; the managed override's return value becomes the
			/// builder Java receives.
			/// </summary>
			static IntPtr n_ClipDurationInMinutes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipDurationInMinutes)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipDurationInMinutes = JNIEnv.GetString (native_clipDurationInMinutes, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipDurationInMinutes (clipDurationInMinutes));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipDurationInMinutes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipDurationInMinutes", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipDurationInMinutes_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipDurationInMinutes (string? clipDurationInMinutes)
			{
				const string __id = "clipDurationInMinutes.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipDurationInMinutes = JNIEnv.NewString (clipDurationInMinutes);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipDurationInMinutes);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Takes over the returned local reference and maps it to a managed builder
					// wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipDurationInMinutes);
				}
			}

			/// <summary>
			/// Delegate cache for the clipDurationInSeconds setter.
			/// </summary>
			static Delegate? cb_clipDurationInSeconds_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipDurationInSeconds_Ljava_lang_String_Handler ()
			{
				if (cb_clipDurationInSeconds_Ljava_lang_String_ == null)
					cb_clipDurationInSeconds_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipDurationInSeconds_Ljava_lang_String_);
				return cb_clipDurationInSeconds_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed bridge for clipDurationInSeconds.
			/// </summary>
			static IntPtr n_ClipDurationInSeconds_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipDurationInSeconds)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipDurationInSeconds = JNIEnv.GetString (native_clipDurationInSeconds, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipDurationInSeconds (clipDurationInSeconds));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipDurationInSeconds' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipDurationInSeconds", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipDurationInSeconds_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipDurationInSeconds (string? clipDurationInSeconds)
			{
				const string __id = "clipDurationInSeconds.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				// The seconds value travels as text, so any numeric formatting happens before this
				// call, on the caller's side.
				var native_clipDurationInSeconds = JNIEnv.NewString (clipDurationInSeconds);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipDurationInSeconds);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipDurationInSeconds);
				}
			}

			/// <summary>
			/// Delegate cache for the clipExtension setter.
			/// </summary>
			static Delegate? cb_clipExtension_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipExtension_Ljava_lang_String_Handler ()
			{
				if (cb_clipExtension_Ljava_lang_String_ == null)
					cb_clipExtension_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipExtension_Ljava_lang_String_);
				return cb_clipExtension_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for clipExtension; it reads the argument without taking ownership and
			/// returns the override's builder as a local reference.
			/// </summary>
			static IntPtr n_ClipExtension_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipExtension)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipExtension = JNIEnv.GetString (native_clipExtension, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipExtension (clipExtension));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipExtension' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipExtension", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipExtension_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipExtension (string? clipExtension)
			{
				const string __id = "clipExtension.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipExtension = JNIEnv.NewString (clipExtension);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipExtension);
					// Invokes the Java clipExtension setter with the prepared argument slot.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipExtension);
				}
			}

			/// <summary>
			/// Delegate cache for the clipName setter.
			/// </summary>
			static Delegate? cb_clipName_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipName_Ljava_lang_String_Handler ()
			{
				if (cb_clipName_Ljava_lang_String_ == null)
					cb_clipName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipName_Ljava_lang_String_);
				return cb_clipName_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed bridge for clipName.
			/// </summary>
			static IntPtr n_ClipName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipName)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipName = JNIEnv.GetString (native_clipName, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipName (clipName));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipName", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipName_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipName (string? clipName)
			{
				// Setter key for clipName; the constructor also takes a string named clipName, and
				// this method is a separate Java call after construction.
				const string __id = "clipName.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipName = JNIEnv.NewString (clipName);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipName);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipName);
				}
			}

			/// <summary>
			/// Delegate cache for the clipPercentage setter.
			/// </summary>
			static Delegate? cb_clipPercentage_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipPercentage_Ljava_lang_String_Handler ()
			{
				if (cb_clipPercentage_Ljava_lang_String_ == null)
					cb_clipPercentage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipPercentage_Ljava_lang_String_);
				return cb_clipPercentage_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for clipPercentage calls coming from Java.
			/// </summary>
			static IntPtr n_ClipPercentage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipPercentage)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipPercentage = JNIEnv.GetString (native_clipPercentage, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipPercentage (clipPercentage));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipPercentage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipPercentage", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipPercentage_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipPercentage (string? clipPercentage)
			{
				const string __id = "clipPercentage.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				// The percentage is passed as a String, matching the string-typed getter on the
				// outer class.
				var native_clipPercentage = JNIEnv.NewString (clipPercentage);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipPercentage);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipPercentage);
				}
			}

			/// <summary>
			/// Delegate cache for the clipProvider setter.
			/// </summary>
			static Delegate? cb_clipProvider_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipProvider_Ljava_lang_String_Handler ()
			{
				if (cb_clipProvider_Ljava_lang_String_ == null)
					cb_clipProvider_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipProvider_Ljava_lang_String_);
				return cb_clipProvider_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed bridge for clipProvider.
			/// </summary>
			static IntPtr n_ClipProvider_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipProvider)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipProvider = JNIEnv.GetString (native_clipProvider, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipProvider (clipProvider));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipProvider' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipProvider", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipProvider_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipProvider (string? clipProvider)
			{
				const string __id = "clipProvider.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipProvider = JNIEnv.NewString (clipProvider);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipProvider);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Frees the provider string's local reference after the call.
					JNIEnv.DeleteLocalRef (native_clipProvider);
				}
			}

			/// <summary>
			/// Delegate cache for the clipResolution setter.
			/// </summary>
			static Delegate? cb_clipResolution_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipResolution_Ljava_lang_String_Handler ()
			{
				if (cb_clipResolution_Ljava_lang_String_ == null)
					cb_clipResolution_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipResolution_Ljava_lang_String_);
				return cb_clipResolution_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for clipResolution; it follows the same read-argument, call-override,
			/// return-builder steps as the other setters.
			/// </summary>
			static IntPtr n_ClipResolution_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipResolution)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipResolution = JNIEnv.GetString (native_clipResolution, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipResolution (clipResolution));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipResolution' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipResolution", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipResolution_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipResolution (string? clipResolution)
			{
				// Setter for the clip resolution; playerResolution is a separate method further
				// down.
				const string __id = "clipResolution.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipResolution = JNIEnv.NewString (clipResolution);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipResolution);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipResolution);
				}
			}

			/// <summary>
			/// Delegate cache for the clipScreenMode setter.
			/// </summary>
			static Delegate? cb_clipScreenMode_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipScreenMode_Ljava_lang_String_Handler ()
			{
				if (cb_clipScreenMode_Ljava_lang_String_ == null)
					cb_clipScreenMode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipScreenMode_Ljava_lang_String_);
				return cb_clipScreenMode_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed bridge for clipScreenMode.
			/// </summary>
			static IntPtr n_ClipScreenMode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipScreenMode)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipScreenMode = JNIEnv.GetString (native_clipScreenMode, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipScreenMode (clipScreenMode));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipScreenMode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipScreenMode", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipScreenMode_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipScreenMode (string? clipScreenMode)
			{
				const string __id = "clipScreenMode.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipScreenMode = JNIEnv.NewString (clipScreenMode);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipScreenMode);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipScreenMode);
				}
			}

			/// <summary>
			/// Delegate cache for the clipSource setter.
			/// </summary>
			static Delegate? cb_clipSource_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipSource_Ljava_lang_String_Handler ()
			{
				if (cb_clipSource_Ljava_lang_String_ == null)
					cb_clipSource_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipSource_Ljava_lang_String_);
				return cb_clipSource_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for clipSource calls made by Java on a managed subclass instance.
			/// </summary>
			static IntPtr n_ClipSource_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipSource)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipSource = JNIEnv.GetString (native_clipSource, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipSource (clipSource));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipSource' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipSource", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipSource_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipSource (string? clipSource)
			{
				const string __id = "clipSource.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipSource = JNIEnv.NewString (clipSource);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipSource);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipSource);
				}
			}

			/// <summary>
			/// Delegate cache for the clipTitle setter.
			/// </summary>
			static Delegate? cb_clipTitle_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipTitle_Ljava_lang_String_Handler ()
			{
				if (cb_clipTitle_Ljava_lang_String_ == null)
					cb_clipTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipTitle_Ljava_lang_String_);
				return cb_clipTitle_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed bridge for clipTitle.
			/// </summary>
			static IntPtr n_ClipTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipTitle)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipTitle = JNIEnv.GetString (native_clipTitle, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipTitle (clipTitle));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipTitle' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipTitle", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipTitle_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipTitle (string? clipTitle)
			{
				const string __id = "clipTitle.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipTitle = JNIEnv.NewString (clipTitle);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipTitle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipTitle);
				}
			}

			/// <summary>
			/// Delegate cache for the clipType setter.
			/// </summary>
			static Delegate? cb_clipType_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipType_Ljava_lang_String_Handler ()
			{
				if (cb_clipType_Ljava_lang_String_ == null)
					cb_clipType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipType_Ljava_lang_String_);
				return cb_clipType_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for clipType; a string named clipType is also a constructor parameter, and
			/// this method is a separate Java call made after construction.
			/// </summary>
			static IntPtr n_ClipType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipType)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipType = JNIEnv.GetString (native_clipType, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipType (clipType));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipType", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipType_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipType (string? clipType)
			{
				const string __id = "clipType.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipType = JNIEnv.NewString (clipType);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipType);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipType);
				}
			}

			/// <summary>
			/// Delegate cache for the clipVolume setter.
			/// </summary>
			static Delegate? cb_clipVolume_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetClipVolume_Ljava_lang_String_Handler ()
			{
				if (cb_clipVolume_Ljava_lang_String_ == null)
					cb_clipVolume_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ClipVolume_Ljava_lang_String_);
				return cb_clipVolume_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed bridge for clipVolume.
			/// </summary>
			static IntPtr n_ClipVolume_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_clipVolume)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? clipVolume = JNIEnv.GetString (native_clipVolume, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ClipVolume (clipVolume));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='clipVolume' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("clipVolume", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetClipVolume_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? ClipVolume (string? clipVolume)
			{
				const string __id = "clipVolume.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_clipVolume = JNIEnv.NewString (clipVolume);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_clipVolume);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_clipVolume);
				}
			}

			/// <summary>
			/// Delegate cache for the playerResolution setter.
			/// </summary>
			static Delegate? cb_playerResolution_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetPlayerResolution_Ljava_lang_String_Handler ()
			{
				if (cb_playerResolution_Ljava_lang_String_ == null)
					cb_playerResolution_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PlayerResolution_Ljava_lang_String_);
				return cb_playerResolution_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for playerResolution; like the other setters it returns whatever builder
			/// the managed override produces.
			/// </summary>
			static IntPtr n_PlayerResolution_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_playerResolution)
			{
				global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? playerResolution = JNIEnv.GetString (native_playerResolution, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.PlayerResolution (playerResolution));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAVideoMeta.ORAVideoMetaBuilder']/method[@name='playerResolution' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("playerResolution", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;", "GetPlayerResolution_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder? PlayerResolution (string? playerResolution)
			{
				const string __id = "playerResolution.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder;";
				var native_playerResolution = JNIEnv.NewString (playerResolution);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_playerResolution);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The wrapper returned here can be chained into another setter or into Build.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta.ORAVideoMetaBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_playerResolution);
				}
			}

			/// <summary>
			/// Member table for the nested Java builder, keyed by its JNI name with $; it is shared
			/// by every builder instance, and each method key above is resolved and cached in it.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORAVideoMeta$ORAVideoMetaBuilder", typeof (ORAVideoMetaBuilder));
		}
	}
}
