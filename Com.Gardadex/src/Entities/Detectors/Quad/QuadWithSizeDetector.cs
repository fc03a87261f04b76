/*
 * Wraps the Java QuadWithSizeDetector and its abstract Result, whose one added member is the
 * physical height in inches. Unlike the getters in the detector base, this property is virtual
 * both ways. Managed callers go through a virtual JNI call, so Java dispatch reaches the most
 * derived override. Java code that calls getPhysicalHeightInInches on an object backed by a
 * managed subclass enters C# through n_GetPhysicalHeightInInches, whose delegate the runtime
 * obtains from the handler method named in the Register attribute.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Detectors.Quad;

[global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/QuadWithSizeDetector", DoNotGenerateAcw=true)]
[global::Java.Interop.JavaTypeParameters (new string [] {"R extends com.gardadex.entities.detectors.quad.QuadWithSizeDetector.Result"})]
public abstract partial class QuadWithSizeDetector : global::Com.Gardadex.Entities.Detectors.Quad.QuadDetector {
	[global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/QuadWithSizeDetector$Result", DoNotGenerateAcw=true)]
	public abstract partial class Result : global::Com.Gardadex.Entities.Detectors.Quad.QuadDetector.Result {
		protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached callback delegate, shared by all instances and built the first time the runtime
		/// asks for the handler.
		/// </summary>
		static Delegate? cb_getPhysicalHeightInInches;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in PhysicalHeightInInches' Register attribute; the runtime calls
		/// it to get the native entry point for Java-to-managed calls.
		/// </summary>
		static Delegate GetGetPhysicalHeightInInchesHandler ()
		{
			if (cb_getPhysicalHeightInInches == null)
				cb_getPhysicalHeightInInches = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetPhysicalHeightInInches);
			return cb_getPhysicalHeightInInches;
		}

		/// <summary>
		/// Entry point when Java invokes getPhysicalHeightInInches on a managed-backed object: it
		/// finds the managed wrapper for the Java this and returns the property, which runs any
		/// managed override.
		/// </summary>
		static float n_GetPhysicalHeightInInches (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this reference belongs to the Java caller and must not be
			// released here.
			QuadWithSizeDetector.Result __this = global::Java.Lang.Object.GetObject<QuadWithSizeDetector.Result> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PhysicalHeightInInches;
		}
#pragma warning restore 0169

		/// <summary>
		/// Lookup table for QuadWithSizeDetector$Result; PhysicalHeightInInches resolves its Java
		/// method through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/QuadWithSizeDetector$Result", typeof (Result));

		/// <summary>
		/// Hides the class_ref inherited from QuadDetector.Result so this type reports its own Java
		/// class.
		/// </summary>
		internal static new IntPtr class_ref {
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

		public virtual unsafe float PhysicalHeightInInches {
			[global::Android.Runtime.Register ("getPhysicalHeightInInches", "()F", "GetGetPhysicalHeightInInchesHandler")]
			get {
				const string __id = "getPhysicalHeightInInches.()F";

				// Virtual invoke returning a Java float as a Single; Java picks the override, so a
				// managed subclass overriding this property is reached through the callback above
				// rather than by recursion here.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

	}

	[global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/QuadWithSizeDetector$Result", DoNotGenerateAcw=true)]
	internal partial class ResultInvoker : Result {
		/// <summary>
		/// Concrete wrapper used when Java hands back a Result whose concrete class has no managed
		/// type.
		/// </summary>
		public ResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Hides Result._members with a table bound to ResultInvoker.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/QuadWithSizeDetector$Result", typeof (ResultInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}

	// Lookup table for the outer detector class.
	internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/QuadWithSizeDetector", typeof (QuadWithSizeDetector));

	// Hides QuadDetector.class_ref so this type reports its own Java class.
	internal static new IntPtr class_ref {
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

	// Protected: only subclasses wrap an existing Java detector handle.
	protected QuadWithSizeDetector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

}

[global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/QuadWithSizeDetector", DoNotGenerateAcw=true)]
internal partial class QuadWithSizeDetectorInvoker : QuadWithSizeDetector {
	/// <summary>
	/// Concrete wrapper the runtime builds for an abstract QuadWithSizeDetector instance from Java.
	/// </summary>
	public QuadWithSizeDetectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/QuadWithSizeDetector", typeof (QuadWithSizeDetectorInvoker));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}
}
