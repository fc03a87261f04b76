/*
 * Lets managed code call Java objects through JNI and lets Java call back into managed overrides.
 * Two invokers wrap Java objects known only by an interface: one for a flag about returning a full
 * document image, one for reading and replacing a factors object. A concrete class holds four
 * float factors and converts them to and from a float array, and another concrete class implements
 * the factors interface. Each type keeps a static peer-members table for its Java class. Calls go
 * out through that table or through cached method IDs, and static n_ callbacks, built on demand by
 * the handler getters, carry Java calls back to the managed peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions {
	/// <summary>
	/// Wraps a Java object that managed code knows only by the options interface, so its two
	/// members can be called without a more specific managed type. DoNotGenerateAcw means no
	/// Java-side wrapper class is produced for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkid/imageoptions/FullDocumentImageOptions", DoNotGenerateAcw=true)]
	internal class IFullDocumentImageOptionsInvoker : global::Java.Lang.Object, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions {
		/// <summary>
		/// The interface's Java class, read from the shared peer table. Validate tests incoming
		/// handles against it, unlike class_ref, which is the wrapped instance's own class.
		/// </summary>
		static nint java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Returns the wrapped instance's own class rather than the interface class, matching the
		/// class the cached method IDs are resolved against.
		/// </summary>
		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. The constructor sets it and
		/// Dispose frees it. Every lazily cached method ID below is looked up against it, so it
		/// must be non-zero before any member call.
		/// </summary>
		nint class_ref;

		/// <summary>
		/// Returns the managed peer already registered for the handle, or builds one. The transfer
		/// value decides whether the handle's reference is taken over or left with the caller.
		/// </summary>
		public static global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions GetObject (nint handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, before the handle is stored. A Java object that
		/// does not implement the interface is rejected with InvalidCastException naming both
		/// classes, so no peer is ever made for it.
		/// </summary>
		static nint Validate (nint handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.microblink.entities.recognizers.blinkid.imageoptions.FullDocumentImageOptions"));
			}
			return handle;
		}
		/// <summary>
		/// Deletes the class global reference at most once and zeroes the field, so a second
		/// Dispose skips the delete instead of freeing the same reference twice. The base then
		/// releases the object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Order matters here. The base call validates and stores the handle, and then the object's
		/// class is fetched as a local reference. That local is promoted to a global reference that
		/// outlives this JNI frame, and the local is deleted so local references do not pile up.
		/// </summary>
		public IFullDocumentImageOptionsInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			var c = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}

#pragma warning disable 0169
		static Delegate cb_setReturnFullDocumentImage_Z;
#pragma warning restore 0169

		/// <summary>
		/// Creates the callback delegate on the first request and returns the same instance
		/// afterwards. JNINativeWrapper wraps it so managed exceptions are dealt with at the JNI
		/// boundary.
		/// </summary>
		static Delegate GetSetReturnFullDocumentImage_ZHandler ()
		{
			if (cb_setReturnFullDocumentImage_Z == null)
				cb_setReturnFullDocumentImage_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetReturnFullDocumentImage_Z);
			return cb_setReturnFullDocumentImage_Z;
		}

		/// <summary>
		/// Entry point when Java calls the setter. It finds the managed peer for the Java this
		/// without taking over Java's reference, then forwards the flag to the managed
		/// implementation.
		/// </summary>
		static void n_SetReturnFullDocumentImage_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetReturnFullDocumentImage (p0);
		}

		/// <summary>
		/// Method ID cached per instance; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_setReturnFullDocumentImage_Z;
		/// <summary>
		/// On first use, looks up the Java method with signature (Z)V. It then places the flag as
		/// the single JNI argument on the stack and calls the method virtually on the wrapped
		/// object.
		/// </summary>
		public unsafe void SetReturnFullDocumentImage (bool p0)
		{
			if (id_setReturnFullDocumentImage_Z == IntPtr.Zero)
				id_setReturnFullDocumentImage_Z = JNIEnv.GetMethodID (class_ref, "setReturnFullDocumentImage", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_setReturnFullDocumentImage_Z, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java-to-managed calls of shouldReturnFullDocumentImage, built lazily
		/// by the getter below.
		/// </summary>
		static Delegate cb_shouldReturnFullDocumentImage;
#pragma warning restore 0169

		static Delegate GetShouldReturnFullDocumentImageHandler ()
		{
			if (cb_shouldReturnFullDocumentImage == null)
				cb_shouldReturnFullDocumentImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldReturnFullDocumentImage);
			return cb_shouldReturnFullDocumentImage;
		}

		/// <summary>
		/// Called from Java. It resolves the managed peer without owning the reference and returns
		/// its answer as the Java boolean.
		/// </summary>
		static bool n_ShouldReturnFullDocumentImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShouldReturnFullDocumentImage ();
		}

		IntPtr id_shouldReturnFullDocumentImage;
		/// <summary>
		/// Same lazy lookup, this time for signature ()Z. The boolean comes back by value, so there
		/// is no reference to release.
		/// </summary>
		public bool ShouldReturnFullDocumentImage ()
		{
			if (id_shouldReturnFullDocumentImage == IntPtr.Zero)
				id_shouldReturnFullDocumentImage = JNIEnv.GetMethodID (class_ref, "shouldReturnFullDocumentImage", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_shouldReturnFullDocumentImage);
		}

		/// <summary>
		/// Peer table that ties the Java interface name to this invoker type. Both java_class_ref
		/// and ThresholdType read from it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkid/imageoptions/FullDocumentImageOptions", typeof (IFullDocumentImageOptionsInvoker));
	}

}


namespace Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension {
	/// <summary>
	/// Managed peer for a Java class holding four float factors, readable as DownFactor,
	/// LeftFactor, RightFactor and UpFactor and convertible to and from a float array. Calls go
	/// through the shared peer table instead of per-instance method IDs.
	/// </summary>
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors", DoNotGenerateAcw=true)]
	public class ImageExtensionFactors : global::Java.Lang.Object {
		/// <summary>
		/// Class handle taken from the shared peer table. Unlike the invokers, this type holds no
		/// per-instance global reference.
		/// </summary>
		internal static nint class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// The base class uses these two values to tell whether the runtime type is this binding
		/// itself or a managed subclass of it.
		/// </summary>
		protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Used by the runtime to wrap an existing Java object. The transfer value says whether
		/// this peer takes over the reference.
		/// </summary>
		protected ImageExtensionFactors (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='ImageExtensionFactors']/constructor[@name='ImageExtensionFactors' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
		[global::Android.Runtime.Register (".ctor", "(FFFF)V", "")]
		public unsafe ImageExtensionFactors (float p0, float p1, float p2, float p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance is already bound to this peer, so creating a
			// second one is skipped.
			if (Handle != IntPtr.Zero)
				return;
			// JNI constructor signature: four floats and a void return.
			const string __id = "(FFFF)V";
			// The four values go onto the stack in the order given, each as a float argument. No
			// range check is made on this side.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			// Passes the runtime type so that a managed subclass is created as its own Java class.
			// Construction is split around SetHandle, which takes over the returned local
			// reference, so this peer already owns the handle when FinishCreateInstance runs.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of getDownFactor, built lazily by the getter below.
		/// </summary>
		static Delegate cb_getDownFactor;
#pragma warning restore 0169

		static Delegate GetGetDownFactorHandler ()
		{
			if (cb_getDownFactor == null)
				cb_getDownFactor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetDownFactor);
			return cb_getDownFactor;
		}

		/// <summary>
		/// Called from Java. It finds the managed peer without taking Java's reference and returns
		/// its DownFactor, so a managed override is the value Java receives.
		/// </summary>
		static float n_GetDownFactor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DownFactor;
		}

		/// <summary>
		/// Virtual so that a subclass can override it. The third Register argument names the
		/// handler getter used to connect such an override to Java.
		/// </summary>
		public virtual unsafe float DownFactor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='ImageExtensionFactors']/method[@name='getDownFactor' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDownFactor", "()F", "GetGetDownFactorHandler")]
			get {
				// The ID joins the Java method name and its signature with a dot, and the peer
				// table caches the method lookup under that key. No arguments are passed, hence
				// null.
				const string __id = "getDownFactor.()F";
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of getLeftFactor.
		/// </summary>
		static Delegate cb_getLeftFactor;
#pragma warning restore 0169

		static Delegate GetGetLeftFactorHandler ()
		{
			if (cb_getLeftFactor == null)
				cb_getLeftFactor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetLeftFactor);
			return cb_getLeftFactor;
		}

		/// <summary>
		/// Java-to-managed entry for getLeftFactor, resolved the same way as the DownFactor
		/// callback.
		/// </summary>
		static float n_GetLeftFactor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LeftFactor;
		}

		public virtual unsafe float LeftFactor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='ImageExtensionFactors']/method[@name='getLeftFactor' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLeftFactor", "()F", "GetGetLeftFactorHandler")]
			get {
				// Reads a float with no arguments through the peer table's cached method.
				const string __id = "getLeftFactor.()F";
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of getRightFactor.
		/// </summary>
		static Delegate cb_getRightFactor;
#pragma warning restore 0169

		static Delegate GetGetRightFactorHandler ()
		{
			if (cb_getRightFactor == null)
				cb_getRightFactor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetRightFactor);
			return cb_getRightFactor;
		}

		/// <summary>
		/// Java-to-managed entry for getRightFactor; the peer is wrapped without ownership.
		/// </summary>
		static float n_GetRightFactor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.RightFactor;
		}

		public virtual unsafe float RightFactor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='ImageExtensionFactors']/method[@name='getRightFactor' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getRightFactor", "()F", "GetGetRightFactorHandler")]
			get {
				// Same lookup-and-invoke pattern as the other factor getters, with signature ()F.
				const string __id = "getRightFactor.()F";
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of getUpFactor.
		/// </summary>
		static Delegate cb_getUpFactor;
#pragma warning restore 0169

		static Delegate GetGetUpFactorHandler ()
		{
			if (cb_getUpFactor == null)
				cb_getUpFactor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetUpFactor);
			return cb_getUpFactor;
		}

		/// <summary>
		/// Java-to-managed entry for getUpFactor, returning the managed property's value.
		/// </summary>
		static float n_GetUpFactor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.UpFactor;
		}

		public virtual unsafe float UpFactor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='ImageExtensionFactors']/method[@name='getUpFactor' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getUpFactor", "()F", "GetGetUpFactorHandler")]
			get {
				// Float getter routed through the shared peer table.
				const string __id = "getUpFactor.()F";
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='ImageExtensionFactors']/method[@name='createFromArray' and count(parameter)=1 and parameter[1][@type='float[]']]"
		[global::Android.Runtime.Register ("createFromArray", "([F)Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors CreateFromArray (float[] p0)
		{
			// Copies the managed array into a new Java float array held as a local reference,
			// which stays valid only within this JNI frame.
			var p0_ = JNIEnv.NewArray (p0);
			const string __id = "createFromArray.([F)Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;";
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors __result;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0_);
				// Calls the static Java factory. The returned local reference is handed to
				// GetObject, which takes it over and returns the matching managed peer.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				__result = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the call throws. It copies the Java array's contents back into p0,
				// so any change the Java side made is visible to the caller, then deletes the
				// local reference. When p0 is null, neither step runs.
				if (p0 != null) {
					JNIEnv.CopyArray (p0_, p0);
					JNIEnv.DeleteLocalRef (p0_);
				}
			}
			// Keeps p0 reachable until the native call and the copy-back have finished.
			global::System.GC.KeepAlive (p0);
			return __result;
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of serializeToArray.
		/// </summary>
		static Delegate cb_serializeToArray;
#pragma warning restore 0169

		static Delegate GetSerializeToArrayHandler ()
		{
			if (cb_serializeToArray == null)
				cb_serializeToArray = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_SerializeToArray);
			return cb_serializeToArray;
		}

		/// <summary>
		/// Called from Java. It gets the managed array from the peer's SerializeToArray and returns
		/// it to Java as a new Java float array.
		/// </summary>
		static IntPtr n_SerializeToArray (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewArray (__this.SerializeToArray ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='ImageExtensionFactors']/method[@name='serializeToArray' and count(parameter)=0]"
		[global::Android.Runtime.Register ("serializeToArray", "()[F", "GetSerializeToArrayHandler")]
		public virtual unsafe float[] SerializeToArray ()
		{
			// Calls the Java method with no arguments and receives an object reference to a float
			// array.
			const string __id = "serializeToArray.()[F";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Converts the returned Java float[] into a managed float[] and releases the local
			// reference that came back.
			return (float[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (float));
		}

		/// <summary>
		/// Peer table that ties the Java factors class to this managed type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors", typeof (ImageExtensionFactors));
	}

	/// <summary>
	/// Wraps a Java object known only by the extension-options interface and exposes its factors
	/// property through cached method IDs. The class reference is managed exactly as in the first
	/// invoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkid/imageoptions/extension/FullDocumentImageExtensionOptions", DoNotGenerateAcw=true)]
	internal class IFullDocumentImageExtensionOptionsInvoker : global::Java.Lang.Object, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions {
		/// <summary>
		/// Interface class used by Validate; kept separate from the instance's own class_ref.
		/// </summary>
		static nint java_class_ref => _members.JniPeerType.PeerReference.Handle;

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's class. The constructor sets it, Dispose frees
		/// it, and both accessor IDs are resolved against it.
		/// </summary>
		nint class_ref;

		public static global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions GetObject (nint handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions> (handle, transfer);
		}

		/// <summary>
		/// Rejects a handle whose object does not implement the interface before the peer stores
		/// it. The exception message names both the actual class and the expected one.
		/// </summary>
		static nint Validate (nint handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance (handle), "com.microblink.entities.recognizers.blinkid.imageoptions.extension.FullDocumentImageExtensionOptions"));
			}
			return handle;
		}
		/// <summary>
		/// Frees the class reference once and zeroes the field, so a repeated Dispose does no
		/// second delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validates the handle and stores it, then promotes the object's class to a global
		/// reference and drops the temporary local reference.
		/// </summary>
		public IFullDocumentImageExtensionOptionsInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			var c = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of the factors getter.
		/// </summary>
		static Delegate cb_getFullDocumentImageExtensionFactors;
#pragma warning restore 0169

		static Delegate GetGetFullDocumentImageExtensionFactorsHandler ()
		{
			if (cb_getFullDocumentImageExtensionFactors == null)
				cb_getFullDocumentImageExtensionFactors = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFullDocumentImageExtensionFactors);
			return cb_getFullDocumentImageExtensionFactors;
		}

		/// <summary>
		/// Called from Java. It reads the managed property and hands the result back as a new local
		/// reference for the Java caller.
		/// </summary>
		static IntPtr n_GetFullDocumentImageExtensionFactors (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.FullDocumentImageExtensionFactors);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of the factors setter.
		/// </summary>
		static Delegate cb_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_;
#pragma warning restore 0169

		static Delegate GetSetFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_Handler ()
		{
			if (cb_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_ == null)
				cb_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_);
			return cb_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_;
		}

		/// <summary>
		/// Called from Java. It wraps both the target and the incoming factors without taking over
		/// Java's references, then assigns the factors to the managed property.
		/// </summary>
		static void n_SetFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.FullDocumentImageExtensionFactors = p0;
		}

		/// <summary>
		/// Each accessor caches its own ID, and each ID is looked up the first time that accessor
		/// runs.
		/// </summary>
		IntPtr id_getFullDocumentImageExtensionFactors;
		IntPtr id_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_;
		public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors FullDocumentImageExtensionFactors {
			get {
				if (id_getFullDocumentImageExtensionFactors == IntPtr.Zero)
					id_getFullDocumentImageExtensionFactors = JNIEnv.GetMethodID (class_ref, "getFullDocumentImageExtensionFactors", "()Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;");
				// The returned local reference is taken over by GetObject, which gives back the
				// existing managed peer or a new one.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (JNIEnv.CallObjectMethod (Handle, id_getFullDocumentImageExtensionFactors), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_ == IntPtr.Zero)
					id_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_ = JNIEnv.GetMethodID (class_ref, "setFullDocumentImageExtensionFactors", "(Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V");
				// Passes the managed peer's handle as the single object argument. The factors
				// object stays owned by the caller.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod (Handle, id_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_, __args);
			}
		}

		/// <summary>
		/// Peer table that ties the Java interface name to this invoker.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkid/imageoptions/extension/FullDocumentImageExtensionOptions", typeof (IFullDocumentImageExtensionOptionsInvoker));
	}

	/// <summary>
	/// Concrete Java class that implements the extension-options interface, so managed code can
	/// create an instance and read or replace its factors. Unlike the invoker, it routes calls
	/// through the peer table and can be subclassed with overrides that Java reaches.
	/// </summary>
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkid/imageoptions/extension/FullDocumentImageExtensionEntityInterface", DoNotGenerateAcw=true)]
	public class FullDocumentImageExtensionEntityInterface : global::Java.Lang.Object, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions {
		internal static nint class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Wraps an existing Java object. The transfer value decides ownership of the reference.
		/// </summary>
		protected FullDocumentImageExtensionEntityInterface (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='FullDocumentImageExtensionEntityInterface']/constructor[@name='FullDocumentImageExtensionEntityInterface' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FullDocumentImageExtensionEntityInterface () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java instance is already bound to this peer, so a second one is not created.
			if (Handle != IntPtr.Zero)
				return;
			// No-argument constructor signature, so no argument buffer is passed to either
			// creation step.
			const string __id = "()V";
			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), null);
			// The peer takes over the new local reference before FinishCreateInstance runs the
			// Java constructor.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of the factors getter on this class.
		/// </summary>
		static Delegate cb_getFullDocumentImageExtensionFactors;
#pragma warning restore 0169

		static Delegate GetGetFullDocumentImageExtensionFactorsHandler ()
		{
			if (cb_getFullDocumentImageExtensionFactors == null)
				cb_getFullDocumentImageExtensionFactors = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFullDocumentImageExtensionFactors);
			return cb_getFullDocumentImageExtensionFactors;
		}

		/// <summary>
		/// Called from Java. It returns the managed property, possibly a subclass override, as a
		/// new local reference.
		/// </summary>
		static IntPtr n_GetFullDocumentImageExtensionFactors (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.FullDocumentImageExtensionEntityInterface __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.FullDocumentImageExtensionEntityInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.FullDocumentImageExtensionFactors);
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for Java calls of the factors setter on this class.
		/// </summary>
		static Delegate cb_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_;
#pragma warning restore 0169

		static Delegate GetSetFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_Handler ()
		{
			if (cb_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_ == null)
				cb_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_);
			return cb_setFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_;
		}

		/// <summary>
		/// Called from Java. It wraps the target and the argument without ownership, then runs the
		/// managed setter.
		/// </summary>
		static void n_SetFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.FullDocumentImageExtensionEntityInterface __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.FullDocumentImageExtensionEntityInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.FullDocumentImageExtensionFactors = p0;
		}

		/// <summary>
		/// Virtual, and both accessors are registered with handler getters, so a managed subclass's
		/// overrides are reachable from Java.
		/// </summary>
		public virtual unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors FullDocumentImageExtensionFactors {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid.imageoptions.extension']/class[@name='FullDocumentImageExtensionEntityInterface']/method[@name='getFullDocumentImageExtensionFactors' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFullDocumentImageExtensionFactors", "()Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;", "GetGetFullDocumentImageExtensionFactorsHandler")]
			get {
				const string __id = "getFullDocumentImageExtensionFactors.()Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;";
				// Invokes the Java getter through the peer table, and GetObject takes over the
				// returned local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setFullDocumentImageExtensionFactors", "(Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V", "GetSetFullDocumentImageExtensionFactors_Lcom_microblink_entities_recognizers_blinkid_imageoptions_extension_ImageExtensionFactors_Handler")]
			set {
				const string __id = "setFullDocumentImageExtensionFactors.(Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the factors object's reference as the single argument to the Java setter.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				// Keeps the factors peer alive until the Java call returns, so its handle cannot
				// be released during the call.
				global::System.GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Peer table that ties the concrete Java class to this managed type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkid/imageoptions/extension/FullDocumentImageExtensionEntityInterface", typeof (FullDocumentImageExtensionEntityInterface));
	}

}
