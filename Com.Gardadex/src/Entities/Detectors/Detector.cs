/*
 * Exposes the Java detector class, its nested abstract Result and the DetectionCode enum to C# as
 * peer wrappers around Java objects. Every property and method looks up a Java member by name plus
 * JNI signature in the type's static _members table, invokes it on the wrapped Java object, and
 * wraps the returned local reference as a managed object. Result reads its status and code from
 * the Java side on every call and caches nothing in managed code. The Invoker subclasses give the
 * runtime a concrete type to construct when a Java instance of an abstract type must be wrapped.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Detectors;

[global::Android.Runtime.Register ("com/gardadex/entities/detectors/Detector", DoNotGenerateAcw=true)]
[global::Java.Interop.JavaTypeParameters (new string [] {"R extends com.gardadex.entities.detectors.Detector.Result"})]
public abstract partial class Detector : global::Com.Gardadex.Entities.Entity {
	[global::Android.Runtime.Register ("com/gardadex/entities/detectors/Detector$Result", DoNotGenerateAcw=true)]
	public abstract partial class Result : global::Com.Gardadex.Entities.Entity.Result {
		[global::Android.Runtime.Register ("com/gardadex/entities/detectors/Detector$Result$DetectionCode", DoNotGenerateAcw=true)]
		public sealed partial class DetectionCode : global::Java.Lang.Enum {
			[global::Android.Runtime.Register ("FAIL")]
			public static global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode Fail {
				get {
					// Reads the Java static field under its "name.signature" key; TransferLocalRef
					// hands the returned local reference to the wrapper so it is released there,
					// and the trailing ! asserts the enum constant is present.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode> (_members.StaticFields.GetObjectValue ("FAIL.Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[global::Android.Runtime.Register ("FALLBACK")]
			public static global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode Fallback {
				get {
					// Same lookup as Fail, keyed by the FALLBACK field; each read goes back to
					// Java rather than using a cached managed value.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode> (_members.StaticFields.GetObjectValue ("FALLBACK.Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[global::Android.Runtime.Register ("SUCCESS")]
			public static global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode Success {
				get {
					// Same lookup as Fail, keyed by the SUCCESS field.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode> (_members.StaticFields.GetObjectValue ("SUCCESS.Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Internal, so DetectionCode wrappers only come from Java values such as the three
			/// constants, ValueOf or Values.
			/// </summary>
			internal DetectionCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Per-type table of JNI field and method lookups, keyed by the Java class name; all
			/// static and instance calls in DetectionCode resolve through it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/Detector$Result$DetectionCode", typeof (DetectionCode));

			internal static IntPtr class_ref {
				get {
					// Handle of the Java class object, taken from the same table the calls use.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Together with ThresholdType, tells the base wrapper which class level this
				// wrapper stands for when it dispatches calls.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;", "")]
			public static new unsafe global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode? ValueOf (string? p0)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;";
				// Converts the managed name to a Java string local reference; it must outlive the
				// call, so it is freed only in the finally block.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Calls Java's static valueOf; for a Java enum this throws on a null name or a
					// name with no matching constant, and that exception reaches the managed
					// caller.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs even if valueOf throws, so the string local reference is never leaked.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;", "")]
			public static new unsafe global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode[]? Values ()
			{
				const string __id = "values.()[Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;";
				try {

					// Static call with no arguments, hence the null argument pointer.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Copies the returned Java array into a managed array of DetectionCode
					// wrappers, one per constant in Java declaration order, and releases the
					// array's local reference.
					return (global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode));
				} finally {
				}
			}

		}

		/// <summary>
		/// Protected so only subclasses and ResultInvoker wrap an existing Java Result handle.
		/// </summary>
		protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Lookup table for Detector$Result; the members below resolve their Java methods through
		/// it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/Detector$Result", typeof (Result));

		internal static IntPtr class_ref {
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

		public unsafe global::Com.Gardadex.View.Recognition.DetectionStatus? DetectionStatus {
			[global::Android.Runtime.Register ("getDetectionStatus", "()Lcom/gardadex/view/recognition/DetectionStatus;", "")]
			get {
				const string __id = "getDetectionStatus.()Lcom/gardadex/view/recognition/DetectionStatus;";

				// Nonvirtual call with an empty connector in the Register attribute, so a managed
				// subclass cannot override this getter; the result may be null, as the nullable
				// type allows.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.View.Recognition.DetectionStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("getDetectionCode", "()Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;", "")]
		public unsafe global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode? GetDetectionCode ()
		{
			const string __id = "getDetectionCode.()Lcom/gardadex/entities/detectors/Detector$Result$DetectionCode;";

			// Same nonvirtual pattern as DetectionStatus; the returned code is one of the
			// DetectionCode constants or null.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Detectors.Detector.Result.DetectionCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}

	[global::Android.Runtime.Register ("com/gardadex/entities/detectors/Detector$Result", DoNotGenerateAcw=true)]
	internal partial class ResultInvoker : Result {
		/// <summary>
		/// Wraps a Java Result whose concrete class has no managed type of its own.
		/// </summary>
		public ResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Hides Result._members so lookups through this wrapper resolve against ResultInvoker's
		/// managed type.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/Detector$Result", typeof (ResultInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}

	// Lookup table for the outer Detector class, used by class_ref and the threshold members.
	internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/Detector", typeof (Detector));

	internal static IntPtr class_ref {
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

	// Only subclasses wrap a Java detector; no public constructor creates one from C#.
	protected Detector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

}

[global::Android.Runtime.Register ("com/gardadex/entities/detectors/Detector", DoNotGenerateAcw=true)]
internal partial class DetectorInvoker : Detector {
	/// <summary>
	/// Concrete wrapper the runtime can build for an abstract Detector instance returned from Java.
	/// </summary>
	public DetectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	/// <summary>
	/// Hides Detector._members with a table bound to DetectorInvoker.
	/// </summary>
	internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/Detector", typeof (DetectorInvoker));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}
}
