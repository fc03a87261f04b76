/*
 * Wraps the Java class com/gardadex/results/date/Date so managed code can create an instance from
 * three ints, read its three int properties and call its static parseFromString. Each managed call
 * goes through the shared _members table, which resolves the Java member from its
 * name-and-signature string and invokes it on the wrapped object. The cached delegates and n_
 * callbacks carry calls the other way, from Java into managed overrides of the properties.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Results.Date {

	[global::Android.Runtime.Register ("com/gardadex/results/date/Date", DoNotGenerateAcw=true)]
	public class Date : global::Java.Lang.Object {

		/// <summary>
		/// Shared lookup table keyed by the Java class name. Every member below finds its Java
		/// counterpart here by strings such as "getDay.()I", so a wrong name or signature only
		/// shows up when that member is first called.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/results/date/Date", typeof (Date));
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper binds. The invoke helpers use them to choose virtual or non-virtual
		/// dispatch when the instance is a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference.
		/// </summary>
		protected Date (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='Date']/constructor[@name='Date' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register (".ctor", "(III)V", "")]
		public unsafe Date (int p0, int p1, int p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this peer was already bound to a Java object, so creating a
			// second one is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			// GetType() is passed so that a managed subclass gets its own Java type. SetHandle
			// takes ownership of the local reference before FinishCreateInstance completes
			// construction with the same three arguments.
			var __r = _members.InstanceMethods.StartCreateInstance ("(III)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(III)V", this, __args);
		}

		static Delegate cb_getDay;
#pragma warning disable 0169
		static Delegate GetGetDayHandler ()
		{
			// Created on the first request and cached, so later registrations reuse one delegate.
			if (cb_getDay == null)
				cb_getDay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDay);
			return cb_getDay;
		}

		static int n_GetDay (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference still belongs to the Java caller.
			// Reading Day goes through the virtual property, so a managed override supplies the
			// value Java receives.
			global::Com.Gardadex.Results.Date.Date __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.Date> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Day;
		}
#pragma warning restore 0169

		public virtual unsafe int Day {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='Date']/method[@name='getDay' and count(parameter)=0]"
			[Register ("getDay", "()I", "GetGetDayHandler")]
			get {
				// Null means no arguments. The int comes back exactly as Java returned it, with no
				// range check.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getDay.()I", this, null);
				return __rm;
			}
		}

		static Delegate cb_getMonth;
#pragma warning disable 0169
		static Delegate GetGetMonthHandler ()
		{
			// Month follows the same lazy, cached pattern as Day.
			if (cb_getMonth == null)
				cb_getMonth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMonth);
			return cb_getMonth;
		}

		static int n_GetMonth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Results.Date.Date __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.Date> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Month;
		}
#pragma warning restore 0169

		public virtual unsafe int Month {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='Date']/method[@name='getMonth' and count(parameter)=0]"
			[Register ("getMonth", "()I", "GetGetMonthHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getMonth.()I", this, null);
				return __rm;
			}
		}

		static Delegate cb_getYear;
#pragma warning disable 0169
		static Delegate GetGetYearHandler ()
		{
			// Year follows the same lazy, cached pattern as Day.
			if (cb_getYear == null)
				cb_getYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetYear);
			return cb_getYear;
		}

		static int n_GetYear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Results.Date.Date __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.Date> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Year;
		}
#pragma warning restore 0169

		public virtual unsafe int Year {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='Date']/method[@name='getYear' and count(parameter)=0]"
			[Register ("getYear", "()I", "GetGetYearHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getYear.()I", this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.results.date']/class[@name='Date']/method[@name='parseFromString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("parseFromString", "(Ljava/lang/String;Ljava/lang/String;)Lcom/gardadex/results/date/Date;", "")]
		public static unsafe global::Com.Gardadex.Results.Date.Date ParseFromString (string p0, string p1)
		{
			// Both strings become Java local references before the call. The finally block deletes
			// them even if the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("parseFromString.(Ljava/lang/String;Ljava/lang/String;)Lcom/gardadex/results/date/Date;", __args);
				// TransferLocalRef hands the returned reference to the wrapper; a null Java result
				// gives null here.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

	}
}
