/*
 * Wraps the abstract Java Specification class, whose one member is a physical height in inches
 * that either Java or a managed subclass can supply. Managed reads use a virtual JNI call, and
 * Java reads on a managed subclass come back through n_GetPhysicalHeightInInches.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Detectors.Quad;

[global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/Specification", DoNotGenerateAcw=true)]
public abstract partial class Specification : global::Java.Lang.Object {

	/// <summary>
	/// Delegate for the Java-to-managed callback, built once on first request and shared by every
	/// instance.
	/// </summary>
	static Delegate? cb_getPhysicalHeightInInches;
#pragma warning disable 0169
	/// <summary>
	/// Connector named in the property's Register attribute; the runtime calls it to bind the Java
	/// method to n_GetPhysicalHeightInInches.
	/// </summary>
	static Delegate GetGetPhysicalHeightInInchesHandler ()
	{
		if (cb_getPhysicalHeightInInches == null)
			cb_getPhysicalHeightInInches = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetPhysicalHeightInInches);
		return cb_getPhysicalHeightInInches;
	}

	/// <summary>
	/// Runs when Java calls getPhysicalHeightInInches; it maps the Java this to its managed wrapper
	/// without taking the reference and returns the property, so a managed override answers.
	/// </summary>
	static float n_GetPhysicalHeightInInches (IntPtr jnienv, IntPtr native__this)
	{
		Specification __this = global::Java.Lang.Object.GetObject<Specification> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.PhysicalHeightInInches;
	}
#pragma warning restore 0169

	/// <summary>
	/// Lookup table keyed by the Java class name, used by the property and the class handle.
	/// </summary>
	internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/Specification", typeof (Specification));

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

	/// <summary>
	/// Protected: instances come from subclasses or from SpecificationInvoker wrapping a Java
	/// object.
	/// </summary>
	protected Specification (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	public virtual unsafe float PhysicalHeightInInches {
		[global::Android.Runtime.Register ("getPhysicalHeightInInches", "()F", "GetGetPhysicalHeightInInchesHandler")]
		get {
			const string __id = "getPhysicalHeightInInches.()F";

			// Virtual call so Java dispatch selects the most derived getPhysicalHeightInInches,
			// whether it is written in Java or in a managed subclass.
			var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			return __rm;
		}
	}

}

[global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/Specification", DoNotGenerateAcw=true)]
internal partial class SpecificationInvoker : Specification {
	/// <summary>
	/// Concrete type the runtime builds when Java returns a Specification whose class has no
	/// managed counterpart.
	/// </summary>
	public SpecificationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

	/// <summary>
	/// Hides Specification._members so lookups resolve against SpecificationInvoker.
	/// </summary>
	internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/Specification", typeof (SpecificationInvoker));

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}
}
