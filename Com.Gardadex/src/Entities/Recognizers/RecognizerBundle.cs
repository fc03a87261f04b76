/*
 * Exposes a Java recognizer-bundle class to managed code. Each property or method packs its
 * arguments into JNI values and calls the Java member named by its signature string through the
 * shared _members lookup table. It then wraps the returned reference as a managed peer. The
 * reverse path goes through the cached cb_ delegates and the n_ methods: Java reaches these when a
 * managed subclass overrides a virtual member, and they find the managed peer for the incoming
 * handle and forward to the override. The two nested enum wrappers use the same pattern for their
 * constants, ValueOf and Values. Every instance call goes through the object's handle, so
 * construction must finish with SetHandle before any member is used.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers {

	/// <summary>
	/// Register ties this type to the Java class name given, and DoNotGenerateAcw stops a Java
	/// callable wrapper from being emitted for it, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/RecognizerBundle", DoNotGenerateAcw=true)]
	public class RecognizerBundle : global::Com.Gardadex.Intent.LlIIlIlIIl {

		/// <summary>
		/// Mirrors the Java TIMEOUT_INFINITY field as a C# const, so its value 0 is compiled into
		/// every caller rather than read from Java at run time. If the Java value ever differs,
		/// this copy must be changed by hand.
		/// </summary>
		[Register ("TIMEOUT_INFINITY")]
		public const int TimeoutInfinity = 0;

		/// <summary>
		/// These delegates serve Java-to-managed callbacks. Each stays null until its Get...Handler
		/// method is first asked for it, then is created once and reused for every later call.
		/// </summary>
		static Delegate cb_getNumMsBeforeTimeout;
		static Delegate cb_setNumMsBeforeTimeout_I;
		static Delegate cb_getFrameQualityEstimationMode;
		static Delegate cb_getRecognitionMode;
		static Delegate cb_getRecognizers;
		static Delegate cb_setAllowMultipleScanResultsOnSingleImage_Z;
		static Delegate cb_setFrameQualityEstimationMode_Lcom_microblink_entities_recognizers_RecognizerBundle_FrameQualityEstimationMode_;
		static Delegate cb_setRecognitionMode_Lcom_microblink_entities_recognizers_RecognizerBundle_RecognitionMode_;
		static Delegate cb_shouldAllowMultipleScanResultsOnSingleImage;

		/// <summary>
		/// Per-class cache of JNI method and field lookups, keyed by name plus signature. Every
		/// __id string below must match the Java member exactly, or the lookup fails at run time
		/// rather than at build time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/RecognizerBundle", typeof (RecognizerBundle));

		/// <summary>
		/// Reads the Java static CREATOR field again on each access. TransferLocalRef gives the
		/// local reference to the wrapper, so repeated reads do not pile up local references.
		/// </summary>
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				var __v = _members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;");
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handle of the Java class that _members resolved for this type.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper binds. The base uses them to choose between virtual and
		/// non-virtual Java calls when the runtime type is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. The runtime uses this when a Java reference of this class
		/// enters managed code, and transfer decides whether the wrapper takes over that reference.
		/// </summary>
		protected RecognizerBundle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Builds the Java object from recognizers passed inline or as an array. For example, new
		/// RecognizerBundle(a, b) sends a two-element Java array to the Java constructor.
		/// </summary>
		[Register (".ctor", "([Lcom/microblink/entities/recognizers/Recognizer;)V", "")]
		public unsafe RecognizerBundle (params global::Com.Gardadex.Entities.Recognizers.Recognizer[] p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "([Lcom/microblink/entities/recognizers/Recognizer;)V";

			// A handle that is already set means Java created the object and the runtime is only
			// attaching this managed peer. Returning here avoids creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Copies p0 into a new Java array, held as a local reference until the finally block.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The runtime type is passed so that a managed subclass gets its own Java class.
				// SetHandle then adopts the returned local reference as this object's handle, and
				// FinishCreateInstance completes construction; the three steps must run in this
				// order.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Cleanup runs only for a non-null p0, and it runs even if the Java constructor
				// throws. Elements are copied back from the Java array so that any slot Java
				// replaced shows up in p0, then the local reference is freed and p0 is kept
				// reachable up to this point.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
					GC.KeepAlive (p0);
				}
			}
		}

		/// <summary>
		/// Follows the same construction sequence as the array constructor, but p0 becomes a Java
		/// list, and nothing is copied back into it afterwards.
		/// </summary>
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe RecognizerBundle (IList<global::Com.Gardadex.Entities.Recognizers.Recognizer> p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/util/List;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Gardadex.Entities.Recognizers.Recognizer>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The list reference is freed on every path, including when the Java constructor
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Returns the callback named in the getter's Register attribute. JNINativeWrapper wraps
		/// n_GetNumMsBeforeTimeout so that managed exceptions are handed to Java instead of
		/// escaping across the native boundary, and the wrapped delegate is cached after the first
		/// call.
		/// </summary>
		static Delegate GetGetNumMsBeforeTimeoutHandler ()
		{
			if (cb_getNumMsBeforeTimeout == null)
				cb_getNumMsBeforeTimeout = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumMsBeforeTimeout);
			return cb_getNumMsBeforeTimeout;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer finds the managed peer without taking ownership of
		/// Java's reference, and reading the property lets a managed subclass override supply the
		/// value.
		/// </summary>
		static int n_GetNumMsBeforeTimeout (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NumMsBeforeTimeout;
		}

		static Delegate GetSetNumMsBeforeTimeout_IHandler ()
		{
			if (cb_setNumMsBeforeTimeout_I == null)
				cb_setNumMsBeforeTimeout_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetNumMsBeforeTimeout_I);
			return cb_setNumMsBeforeTimeout_I;
		}

		static void n_SetNumMsBeforeTimeout_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NumMsBeforeTimeout = p0;
		}

		/// <summary>
		/// Both accessors use virtual Java dispatch, so an override on either side is what runs.
		/// The int passes through unchanged in both directions, and no range check happens here: 0
		/// or a negative number reaches Java as is.
		/// </summary>
		public virtual unsafe int NumMsBeforeTimeout {
			[Register ("getNumMsBeforeTimeout", "()I", "GetGetNumMsBeforeTimeoutHandler")]
			get {
				const string __id = "getNumMsBeforeTimeout.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
			[Register ("setNumMsBeforeTimeout", "(I)V", "GetSetNumMsBeforeTimeout_IHandler")]
			set {
				const string __id = "setNumMsBeforeTimeout.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Static Java call that builds a bundle from an Android Intent. A null intent is sent as a
		/// null reference. The result is wrapped with TransferLocalRef, so a null Java result comes
		/// back as null.
		/// </summary>
		[Register ("createFromIntent", "(Landroid/content/Intent;)Lcom/microblink/entities/recognizers/RecognizerBundle;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.RecognizerBundle CreateFromIntent (global::Android.Content.Intent p0)
		{
			const string __id = "createFromIntent.(Landroid/content/Intent;)Lcom/microblink/entities/recognizers/RecognizerBundle;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			var __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// Holds p0 until the Java call has finished using its handle, so the collector cannot
			// finalize the intent mid-call.
			GC.KeepAlive (p0);
			return __ret;
		}

		static Delegate GetGetFrameQualityEstimationModeHandler ()
		{
			if (cb_getFrameQualityEstimationMode == null)
				cb_getFrameQualityEstimationMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFrameQualityEstimationMode);
			return cb_getFrameQualityEstimationMode;
		}

		/// <summary>
		/// Turns the managed result into a new local reference, which Java receives as the return
		/// value.
		/// </summary>
		static IntPtr n_GetFrameQualityEstimationMode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetFrameQualityEstimationMode ());
		}

		/// <summary>
		/// Asks Java on every call and caches nothing here, so the result always reflects the
		/// current Java state, including changes made by SetFrameQualityEstimationMode.
		/// </summary>
		[Register ("getFrameQualityEstimationMode", "()Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;", "GetGetFrameQualityEstimationModeHandler")]
		public virtual unsafe global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode GetFrameQualityEstimationMode ()
		{
			const string __id = "getFrameQualityEstimationMode.()Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetRecognitionModeHandler ()
		{
			if (cb_getRecognitionMode == null)
				cb_getRecognitionMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRecognitionMode);
			return cb_getRecognitionMode;
		}

		/// <summary>
		/// Same callback shape as n_GetFrameQualityEstimationMode, but for the recognition mode.
		/// </summary>
		static IntPtr n_GetRecognitionMode (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetRecognitionMode ());
		}

		[Register ("getRecognitionMode", "()Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;", "GetGetRecognitionModeHandler")]
		public virtual unsafe global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode GetRecognitionMode ()
		{
			const string __id = "getRecognitionMode.()Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetRecognizersHandler ()
		{
			if (cb_getRecognizers == null)
				cb_getRecognizers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRecognizers);
			return cb_getRecognizers;
		}

		/// <summary>
		/// Builds a fresh Java array from the managed result. Java receives it as a local
		/// reference.
		/// </summary>
		static IntPtr n_GetRecognizers (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetRecognizers ());
		}

		[Register ("getRecognizers", "()[Lcom/microblink/entities/recognizers/Recognizer;", "GetGetRecognizersHandler")]
		public virtual unsafe global::Com.Gardadex.Entities.Recognizers.Recognizer[] GetRecognizers ()
		{
			const string __id = "getRecognizers.()[Lcom/microblink/entities/recognizers/Recognizer;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// JNIEnv.GetArray turns the returned Java array into a managed Recognizer[] typed by
			// the last argument. TransferLocalRef releases the Java array's local reference.
			return (global::Com.Gardadex.Entities.Recognizers.Recognizer[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Recognizers.Recognizer));
		}

		static Delegate GetSetAllowMultipleScanResultsOnSingleImage_ZHandler ()
		{
			if (cb_setAllowMultipleScanResultsOnSingleImage_Z == null)
				cb_setAllowMultipleScanResultsOnSingleImage_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAllowMultipleScanResultsOnSingleImage_Z);
			return cb_setAllowMultipleScanResultsOnSingleImage_Z;
		}

		/// <summary>
		/// Java's boolean arrives already marshalled as a C# bool and is forwarded so that a
		/// subclass override runs.
		/// </summary>
		static void n_SetAllowMultipleScanResultsOnSingleImage_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetAllowMultipleScanResultsOnSingleImage (p0);
		}

		[Register ("setAllowMultipleScanResultsOnSingleImage", "(Z)V", "GetSetAllowMultipleScanResultsOnSingleImage_ZHandler")]
		public virtual unsafe void SetAllowMultipleScanResultsOnSingleImage (bool p0)
		{
			const string __id = "setAllowMultipleScanResultsOnSingleImage.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The flag is passed straight to the Java setter.
			// ShouldAllowMultipleScanResultsOnSingleImage reads it back through Java.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetSetFrameQualityEstimationMode_Lcom_microblink_entities_recognizers_RecognizerBundle_FrameQualityEstimationMode_Handler ()
		{
			if (cb_setFrameQualityEstimationMode_Lcom_microblink_entities_recognizers_RecognizerBundle_FrameQualityEstimationMode_ == null)
				cb_setFrameQualityEstimationMode_Lcom_microblink_entities_recognizers_RecognizerBundle_FrameQualityEstimationMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFrameQualityEstimationMode_Lcom_microblink_entities_recognizers_RecognizerBundle_FrameQualityEstimationMode_);
			return cb_setFrameQualityEstimationMode_Lcom_microblink_entities_recognizers_RecognizerBundle_FrameQualityEstimationMode_;
		}

		/// <summary>
		/// Both handles come from Java and are not owned here. p0 is wrapped as the nested enum
		/// type before the managed setter runs.
		/// </summary>
		static void n_SetFrameQualityEstimationMode_Lcom_microblink_entities_recognizers_RecognizerBundle_FrameQualityEstimationMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetFrameQualityEstimationMode (p0);
		}

		[Register ("setFrameQualityEstimationMode", "(Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;)V", "GetSetFrameQualityEstimationMode_Lcom_microblink_entities_recognizers_RecognizerBundle_FrameQualityEstimationMode_Handler")]
		public virtual unsafe void SetFrameQualityEstimationMode (global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode p0)
		{
			const string __id = "setFrameQualityEstimationMode.(Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null mode is sent to Java as a null reference; what that does is decided by the
			// Java method. GC.KeepAlive keeps p0 alive until the call returns.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (p0);
		}

		static Delegate GetSetRecognitionMode_Lcom_microblink_entities_recognizers_RecognizerBundle_RecognitionMode_Handler ()
		{
			if (cb_setRecognitionMode_Lcom_microblink_entities_recognizers_RecognizerBundle_RecognitionMode_ == null)
				cb_setRecognitionMode_Lcom_microblink_entities_recognizers_RecognizerBundle_RecognitionMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRecognitionMode_Lcom_microblink_entities_recognizers_RecognizerBundle_RecognitionMode_);
			return cb_setRecognitionMode_Lcom_microblink_entities_recognizers_RecognizerBundle_RecognitionMode_;
		}

		/// <summary>
		/// Mirrors the frame-quality callback, wrapping the incoming handle as RecognitionMode.
		/// </summary>
		static void n_SetRecognitionMode_Lcom_microblink_entities_recognizers_RecognizerBundle_RecognitionMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRecognitionMode (p0);
		}

		[Register ("setRecognitionMode", "(Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;)V", "GetSetRecognitionMode_Lcom_microblink_entities_recognizers_RecognizerBundle_RecognitionMode_Handler")]
		public virtual unsafe void SetRecognitionMode (global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode p0)
		{
			const string __id = "setRecognitionMode.(Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Null handling and KeepAlive work as in SetFrameQualityEstimationMode.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			GC.KeepAlive (p0);
		}

		static Delegate GetShouldAllowMultipleScanResultsOnSingleImageHandler ()
		{
			if (cb_shouldAllowMultipleScanResultsOnSingleImage == null)
				cb_shouldAllowMultipleScanResultsOnSingleImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldAllowMultipleScanResultsOnSingleImage);
			return cb_shouldAllowMultipleScanResultsOnSingleImage;
		}

		/// <summary>
		/// Returns the managed method's result to Java, so an override can change what Java sees.
		/// </summary>
		static bool n_ShouldAllowMultipleScanResultsOnSingleImage (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldAllowMultipleScanResultsOnSingleImage ();
		}

		[Register ("shouldAllowMultipleScanResultsOnSingleImage", "()Z", "GetShouldAllowMultipleScanResultsOnSingleImageHandler")]
		public virtual unsafe bool ShouldAllowMultipleScanResultsOnSingleImage ()
		{
			const string __id = "shouldAllowMultipleScanResultsOnSingleImage.()Z";
			// Reads the Java-side flag through virtual dispatch on every call.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Wraps a Java enum nested in the bundle. Its three constants are Java static fields, read
		/// and wrapped again on each access, and the internal constructor lets only the runtime
		/// create instances.
		/// </summary>
		[global::Android.Runtime.Register ("com/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode", DoNotGenerateAcw=true)]
		public sealed class FrameQualityEstimationMode : global::Java.Lang.Enum {

			/// <summary>
			/// new hides the outer class's _members, so the lookups here resolve against the nested
			/// Java class rather than the bundle.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode", typeof (FrameQualityEstimationMode));

			[Register ("ALWAYS_OFF")]
			public static global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode AlwaysOff {
				get {
					var __v = _members.StaticFields.GetObjectValue ("ALWAYS_OFF.Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("ALWAYS_ON")]
			public static global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode AlwaysOn {
				get {
					var __v = _members.StaticFields.GetObjectValue ("ALWAYS_ON.Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("AUTOMATIC")]
			public static global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode Automatic {
				get {
					var __v = _members.StaticFields.GetObjectValue ("AUTOMATIC.Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Like _members, this hides the outer class_ref so that the nested class's handle is
			/// returned.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal FrameQualityEstimationMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Converts the name into a Java string and calls Java valueOf. The string is freed in
			/// finally, so it is released even when Java throws for a name that matches no
			/// constant.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;", "")]
			public static unsafe global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode ValueOf (string p0)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Returns the constants in Java declaration order, as Java values() does, converted
			/// into a managed array.
			/// </summary>
			[Register ("values", "()[Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;", "")]
			public static unsafe global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode[] Values ()
			{
				const string __id = "values.()[Lcom/microblink/entities/recognizers/RecognizerBundle$FrameQualityEstimationMode;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.FrameQualityEstimationMode));
			}
		}

		/// <summary>
		/// Wraps the second nested Java enum, with three constants read from static fields. It is
		/// built the same way as FrameQualityEstimationMode, with its own _members.
		/// </summary>
		[global::Android.Runtime.Register ("com/microblink/entities/recognizers/RecognizerBundle$RecognitionMode", DoNotGenerateAcw=true)]
		public sealed class RecognitionMode : global::Java.Lang.Enum {

			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/RecognizerBundle$RecognitionMode", typeof (RecognitionMode));

			[Register ("DETECTION_TEST")]
			public static global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode DetectionTest {
				get {
					var __v = _members.StaticFields.GetObjectValue ("DETECTION_TEST.Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("RECOGNITION")]
			public static global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode Recognition {
				get {
					var __v = _members.StaticFields.GetObjectValue ("RECOGNITION.Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("RECOGNITION_TEST")]
			public static global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode RecognitionTest {
				get {
					var __v = _members.StaticFields.GetObjectValue ("RECOGNITION_TEST.Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;");
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal RecognitionMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Works like FrameQualityEstimationMode.ValueOf, including freeing the Java string
			/// when valueOf throws.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;", "")]
			public static unsafe global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode ValueOf (string p0)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;";
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Returns this enum's constants in Java declaration order.
			/// </summary>
			[Register ("values", "()[Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;", "")]
			public static unsafe global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode[] Values ()
			{
				const string __id = "values.()[Lcom/microblink/entities/recognizers/RecognizerBundle$RecognitionMode;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Recognizers.RecognizerBundle.RecognitionMode));
			}
		}
	}
}
