/*
 * Wraps a Java utility class whose one static method takes an array of recognizers and returns the
 * array Java gives back. The input goes out as a new Java array and the result comes back as a new
 * managed array, and the Java array's elements are copied back into the input afterwards. The
 * public constructor creates a plain Java instance, although the static method does not need one.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers {

	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/RecognizerUtils", DoNotGenerateAcw=true)]
	public class RecognizerUtils : global::Java.Lang.Object {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/RecognizerUtils", typeof (RecognizerUtils));

		internal static IntPtr class_ref {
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

		protected RecognizerUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe RecognizerUtils ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// With no arguments, the same start, adopt-handle, finish order is used as in the
			// bundle constructors.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[Register ("filterOutRecognizersThatRequireAutofocus", "([Lcom/microblink/entities/recognizers/Recognizer;)[Lcom/microblink/entities/recognizers/Recognizer;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Recognizer[] FilterOutRecognizersThatRequireAutofocus (global::Com.Gardadex.Entities.Recognizers.Recognizer[] p0)
		{
			const string __id = "filterOutRecognizersThatRequireAutofocus.([Lcom/microblink/entities/recognizers/Recognizer;)[Lcom/microblink/entities/recognizers/Recognizer;";
			// Local Java copy of p0, freed in the finally block.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			global::Com.Gardadex.Entities.Recognizers.Recognizer[] __ret;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				__ret = (global::Com.Gardadex.Entities.Recognizers.Recognizer[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Recognizers.Recognizer));
			} finally {
				// Copy-back and freeing run only for a non-null p0. They also run when the Java
				// call throws, so p0 reflects any change Java made before it failed.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			// Placed after the finally so that p0 stays reachable through the whole Java call and
			// the copy-back.
			GC.KeepAlive (p0);
			return __ret;
		}
	}
}
