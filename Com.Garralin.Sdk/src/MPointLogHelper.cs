/*
 * Binds a Java class that implements Android's Parcelable contract, so instances can be written to
 * a Parcel and rebuilt through the static CREATOR field. DescribeContents and WriteToParcel
 * forward to their Java implementations, and their n_ counterparts let Java reach a managed
 * override of either one.
 */
namespace Com.Garralin.Sdk {
	
	using System;
	using Android.Runtime;
	using Java.Interop;
 
	/// <summary>
	/// Again no Java wrapper class is produced here; the bound library supplies the named class.
	/// </summary>
	[global::Android.Runtime.Register ("com/garralin/sdk/mPointLogHelper", DoNotGenerateAcw=true)]
	public class MPointLogHelper : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// This lookup table is keyed to the Java class name; the static field read and both
		/// instance calls resolve through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPointLogHelper", typeof (MPointLogHelper));

		/// <summary>
		/// Creator reads the Java static CREATOR field through JNI on every access instead of
		/// caching it, and the wrapper takes over the returned local reference.
		/// </summary>
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				var __v = _members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;");
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This is the only constructor, and the runtime uses it to wrap an existing Java object.
		/// </summary>
		protected MPointLogHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Java enters here for describeContents and gets back the managed override's int.
		/// </summary>
		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPointLogHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointLogHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the Java describeContents result unchanged; the finally block has no work to do.
		/// </summary>
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			try {
				var __z = _members.InstanceMethods.InvokeVirtualInt32Method ("describeContents.()I", this, null);
				return __z;
			} finally {
			}
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native__out, int native_flags)
		{
			global::Com.Garralin.Sdk.MPointLogHelper __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPointLogHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel @out = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native__out, JniHandleOwnership.DoNotTransfer);
			// The raw int from Java is cast to ParcelableWriteFlags without a range check, so any
			// bit pattern passes through as it is.
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (@out, flags);
		}
#pragma warning restore 0169

		/// <summary>
		/// A null Parcel reaches Java as a null reference, and flags goes back to its int form for
		/// the JNI call.
		/// </summary>
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel @out, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((@out == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				__args [1] = new JniArgumentValue ((int) flags);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
			} finally {
				// Keeps the Parcel wrapper alive until Java has finished writing into it.
				GC.KeepAlive (@out);
			}
		}

	}
}
