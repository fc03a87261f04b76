/*
 * Lets managed code call a Java object that implements the MrzFilter interface, and also
 * Parcelable, through JNI. It also gives Java a way to call back into a managed IMrzFilter
 * implementation. The constructor checks that the handle is an instance of the Java interface. It
 * then keeps a global reference to the object's concrete runtime class. Each instance looks up its
 * JNI method IDs against that class on first use and caches them, and Dispose releases the class
 * reference. The static n_ methods turn raw JNI handles into managed peers without taking
 * ownership, then forward to the managed implementation.
 */
using System;
using System.Runtime.CompilerServices;
using Java.Interop;
using Android.Runtime;
using Android.OS;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd {
	[Register ("com/gardadex/entities/recognizers/blinkid/mrtd/MrzFilter", DoNotGenerateAcw=true)]
	internal class IMrzFilterInvoker : global::Java.Lang.Object, global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter, global::Android.OS.IParcelable {
		/// <summary>
		/// Bound to the interface's Java name, so java_class_ref resolves to the interface type
		/// rather than to the concrete class of any wrapped object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/blinkid/mrtd/MrzFilter", typeof (IMrzFilterInvoker));

		/// <summary>
		/// Interface class reference used only by Validate for the instance check; it is separate
		/// from class_ref, which is per-instance.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the wrapped object's concrete class, not the interface, so the value depends on
		/// the constructor having set class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this instance: created in the constructor, deleted in Dispose,
		/// and used for every GetMethodID lookup.
		/// </summary>
		IntPtr class_ref;

		public static new global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so a handle of the wrong type throws
		/// InvalidCastException before the wrapper takes the reference or sets any state.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.gardadex.entities.recognizers.blinkid.mrtd.MrzFilter"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete lets a second Dispose skip the delete instead of releasing
			// the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMrzFilterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is only valid in the current JNI frame,
			// so it is promoted to a global one and the local is freed right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Shared by all instances; built once on first request and reused after that.
		/// </summary>
		static Delegate cb_mrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_;
#pragma warning disable 0169
		static Delegate GetMrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_Handler ()
		{
			if (cb_mrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_ == null)
				cb_mrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_MrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_);
			return cb_mrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_;
		}

		/// <summary>
		/// Converts both handles with DoNotTransfer, so Java keeps ownership of its references; the
		/// bool from the managed MrzFilter goes straight back to Java.
		/// </summary>
		static bool n_MrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrzResult p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrzResult> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.MrzFilter (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first MrzFilter call; cached per instance because it is resolved against
		/// this instance's class_ref.
		/// </summary>
		IntPtr id_mrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_;
		public unsafe bool MrzFilter (global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrzResult p0)
		{
			if (id_mrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_ == IntPtr.Zero)
				id_mrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_ = JNIEnv.GetMethodID (class_ref, "mrzFilter", "(Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzResult;)Z");
			JValue* __args = stackalloc JValue [1];
			// A null p0 is sent to Java as a null reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			bool __ret = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_mrzFilter_Lcom_gardadex_entities_recognizers_blinkid_mrtd_MrzResult_, __args);
			return __ret;
		}

		static Delegate cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169
		
		IntPtr id_describeContents;
		public int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			// No arguments are needed, so the call passes none and the int result is returned
			// unchanged.
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_describeContents);
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
		{
			global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
			// The raw int is cast to the enum without checking, so unknown bits pass through as
			// they are.
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (dest, flags);
		}
#pragma warning restore 0169

		IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		public unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (dest == null ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
			// Flags travel back to Java as their plain int value.
			__args [1] = new JValue ((int) flags);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
		}

	}
}
