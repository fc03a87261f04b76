// Stand-in for Mono.Android namespaces the bindings name in using lines (Android.Telephony, Android.Annotation,
// Android.Database): the few types those namespaces hold that a binding could reach.
using System;
using Android.Runtime;

namespace Android.Annotation {
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
	public sealed class TargetApiAttribute : Attribute {
		public int Value { get; set; }
	}

	[AttributeUsage (AttributeTargets.All, AllowMultiple = false)]
	public sealed class SuppressLintAttribute : Attribute {
		public SuppressLintAttribute (string [] value) { Value = value; }
		public string [] Value { get; }
	}
}

namespace Android.Telephony {
	// The phone has no SIM here: no operator, no line number.
	[Register ("android/telephony/TelephonyManager", DoNotGenerateAcw = true)]
	public partial class TelephonyManager : Java.Lang.Object {
		public TelephonyManager () {}
		protected TelephonyManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public virtual string NetworkOperatorName => "";
		public virtual string SimOperatorName => "";
		public virtual string NetworkCountryIso => "";
		public virtual string SimCountryIso => "";
		public virtual string Line1Number => null;
	}
}
