/*
 * Gives a managed view of any Java object implementing com/gardadex/results/Result when no
 * concrete managed class is bound to it. The constructor first checks that the handle is an
 * instance of that interface, then keeps a global reference to the object's class. Each property
 * looks up its method ID on first use and calls through it. Dispose releases the class reference.
 * The static n_ callbacks serve Java calls into managed IResult implementations.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Results {

	/// <summary>
	/// Wraps a Java object that implements com.gardadex.results.Result when no more specific
	/// managed type is known. Calls are resolved against the object's own runtime class.
	/// </summary>
	[global::Android.Runtime.Register ("com/gardadex/results/Result", DoNotGenerateAcw=true)]
	internal class IResultInvoker : global::Java.Lang.Object, global::Com.Gardadex.Results.IResult
	{
		/// <summary>
		/// Global reference to the wrapped object's runtime class, owned by this instance. It is
		/// zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		static Delegate cb_getNativeResult;
#pragma warning disable 0169
		static Delegate GetGetNativeResultHandler ()
		{
			if (cb_getNativeResult == null)
				cb_getNativeResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNativeResult);
			return cb_getNativeResult;
		}

		static IntPtr n_GetNativeResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Results.IResult __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.IResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.NativeResult);
		}
#pragma warning restore 0169

		IntPtr id_getNativeResult;
		public global::Java.Lang.Object NativeResult {
			get {
				// The method ID is looked up once per instance and kept in the field; zero means
				// it has not been looked up yet.
				if (id_getNativeResult == IntPtr.Zero)
					id_getNativeResult = JNIEnv.GetMethodID (class_ref, "getNativeResult", "()Ljava/lang/Object;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getNativeResult), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getStringResult;
#pragma warning disable 0169
		static Delegate GetGetStringResultHandler ()
		{
			if (cb_getStringResult == null)
				cb_getStringResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStringResult);
			return cb_getStringResult;
		}

		static IntPtr n_GetStringResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Results.IResult __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.IResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.StringResult);
		}
#pragma warning restore 0169

		IntPtr id_getStringResult;
		public string StringResult {
			get {
				// Uses the same lazy, per-instance ID caching as NativeResult.
				if (id_getStringResult == IntPtr.Zero)
					id_getStringResult = JNIEnv.GetMethodID (class_ref, "getStringResult", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getStringResult), JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/results/Result", typeof (IResultInvoker));
		/// <summary>
		/// The class of the interface itself, used only by Validate. It differs from the
		/// per-instance class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Gardadex.Results.IResult GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.IResult> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor, so a handle of the wrong Java type is rejected
			// with an InvalidCastException naming its class, and no wrapper is built for it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.gardadex.results.Result"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete makes a repeated Dispose skip the delete instead of freeing
			// the reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is promoted to a global one so it
			// outlives this call, and then the local reference is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
	}
}
