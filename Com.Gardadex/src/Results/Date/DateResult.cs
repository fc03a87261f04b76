/*
 * Wraps the Java class com/gardadex/results/date/DateResult, a result object that is both an
 * Android Parcelable and an IResult. Managed callers get instances only from the static factories
 * CreateFromDMY and CreateUnparsed, because the protected constructor only wraps an existing
 * handle. After that they read the date, native result and string properties. Every read crosses
 * JNI through the shared _members table. The cb_ delegates and n_ callbacks let Java reach
 * overrides in a managed subclass, turning managed return values back into Java local references
 * or new Java strings.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Results.Date {

	[global::Android.Runtime.Register ("com/gardadex/results/date/DateResult", DoNotGenerateAcw=true)]
	public class DateResult : global::Java.Lang.Object, global::Android.OS.IParcelable, global::Com.Gardadex.Results.IResult
	{
		/// <summary>
		/// Keyed by the Java class name, so each member below resolves against DateResult itself
		/// rather than the interface or Parcelable.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/results/date/DateResult", typeof (DateResult));
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// The only constructor. It wraps a Java object the runtime already holds and never creates
		/// one.
		/// </summary>
		protected DateResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getDate;
#pragma warning disable 0169
		static Delegate GetGetDateHandler ()
		{
			// The delegate is built on first request and then reused; the other handler getters in
			// this class work the same way.
			if (cb_getDate == null)
				cb_getDate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDate);
			return cb_getDate;
		}

		static IntPtr n_GetDate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Results.Date.DateResult __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a fresh local reference to the managed Date's peer, or a
			// null reference when Date is null.
			return JNIEnv.ToLocalJniHandle (__this.Date);
		}
#pragma warning restore 0169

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
			global::Com.Gardadex.Results.Date.DateResult __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Uses the same conversion as getDate, applied to the untyped native result.
			return JNIEnv.ToLocalJniHandle (__this.NativeResult);
		}
#pragma warning restore 0169

		static Delegate cb_getOriginalDateString;
#pragma warning disable 0169
		static Delegate GetGetOriginalDateStringHandler ()
		{
			if (cb_getOriginalDateString == null)
				cb_getOriginalDateString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOriginalDateString);
			return cb_getOriginalDateString;
		}

		static IntPtr n_GetOriginalDateString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Results.Date.DateResult __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// String results must reach Java as Java strings, so NewString creates a local
			// reference that the Java caller receives.
			return JNIEnv.NewString (__this.OriginalDateString);
		}
#pragma warning restore 0169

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
			global::Com.Gardadex.Results.Date.DateResult __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.StringResult);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Gardadex.Results.Date.Date Date {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/method[@name='getDate' and count(parameter)=0]"
			[Register ("getDate", "()Lcom/gardadex/results/date/Date;", "GetGetDateHandler")]
			get {
				// The call's local reference is handed to GetObject with TransferLocalRef.
				// GetObject returns a wrapper that owns that reference, or null if Java returned
				// null.
				global::Com.Gardadex.Results.Date.Date __ret = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.Date> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getDate.()Lcom/gardadex/results/date/Date;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				return __ret;
			}
		}

		public virtual unsafe global::Java.Lang.Object NativeResult {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/method[@name='getNativeResult' and count(parameter)=0]"
			[Register ("getNativeResult", "()Ljava/lang/Object;", "GetGetNativeResultHandler")]
			get {
				// Typed only as Java.Lang.Object, so callers must cast it to whatever type the
				// Java side actually returned.
				global::Java.Lang.Object __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getNativeResult.()Ljava/lang/Object;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				return __ret;
			}
		}

		public virtual unsafe string OriginalDateString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/method[@name='getOriginalDateString' and count(parameter)=0]"
			[Register ("getOriginalDateString", "()Ljava/lang/String;", "GetGetOriginalDateStringHandler")]
			get {
				// GetString converts the Java string and releases its local reference; a null Java
				// string gives null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getOriginalDateString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe string StringResult {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/method[@name='getStringResult' and count(parameter)=0]"
			[Register ("getStringResult", "()Ljava/lang/String;", "GetGetStringResultHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getStringResult.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// The Java static field is read anew on every access instead of being cached on
				// the managed side.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/method[@name='createFromDMY' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[Register ("createFromDMY", "(IIILjava/lang/String;)Lcom/gardadex/results/date/DateResult;", "")]
		public static unsafe global::Com.Gardadex.Results.Date.DateResult CreateFromDMY (int p0, int p1, int p2, string p3)
		{
			// Only the string needs a local reference; the three ints are passed by value in the
			// argument array.
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (native_p3);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createFromDMY.(IIILjava/lang/String;)Lcom/gardadex/results/date/DateResult;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting in finally keeps a failed Java call from leaking the string's local
				// reference.
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/method[@name='createUnparsed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createUnparsed", "(Ljava/lang/String;)Lcom/gardadex/results/date/DateResult;", "")]
		public static unsafe global::Com.Gardadex.Results.Date.DateResult CreateUnparsed (string p0)
		{
			// Follows the same ownership rules as CreateFromDMY: the argument's local reference is
			// freed in finally, and the result's reference goes to the wrapper.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createUnparsed.(Ljava/lang/String;)Lcom/gardadex/results/date/DateResult;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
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
			global::Com.Gardadex.Results.Date.DateResult __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's describeContents reaches a managed override through this callback.
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			global::Com.Gardadex.Results.Date.DateResult __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The parcel is wrapped without taking ownership, because Java still owns that
			// reference during the call.
			global::Android.OS.Parcel p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The raw int is cast straight to the enum, so unrecognised bits are kept as they are,
			// not rejected.
			global::Android.OS.ParcelableWriteFlags p1 = (global::Android.OS.ParcelableWriteFlags) native_p1;
			__this.WriteToParcel (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{

			// Returns the Java method's value unchanged; nothing is interpreted on the managed
			// side.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("describeContents.()I", this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='DateResult']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null parcel is sent as a null Java reference, so the Java method decides what
			// happens in that case.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((int) p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
			// Keeps the parcel wrapper, and so its handle, from being collected while Java is
			// still writing to it.
			GC.KeepAlive (p0);
		}
	}
}
