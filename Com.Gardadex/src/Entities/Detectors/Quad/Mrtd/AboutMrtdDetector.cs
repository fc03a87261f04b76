/*
 * Wraps a Java MRTD detector so .NET code can create one, set its two boolean options, and read or
 * replace its specifications. Construction uses Java.Interop's two-step instance creation. Every
 * property and method calls the Java method nonvirtually through the shared member table.
 * Specifications cross the boundary as arrays copied into Java arrays and back out of them.
 */
using Android.Runtime;
using Java.Interop;
using Java.IO;
using Java.Lang;
using System;

namespace Com.Gardadex.Entities.Detectors.Quad.Mrtd {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']"
	[Register ("com/gardadex/entities/detectors/quad/mrtd/MRTDDetector", DoNotGenerateAcw=true)]
    public partial class MRTDDetector : global::Com.Gardadex.Entities.Detectors.Quad.QuadWithSizeDetector {

		/// <summary>
		/// Cached JNI class and method IDs for this class, shared by every instance.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/mrtd/MRTDDetector", typeof (MRTDDetector));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";

				// CREATOR is the Android Parcelable factory field; reading it returns the Java
				// object that rebuilds detectors from a Parcel.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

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

		/// <summary>
		/// Used when a Java reference already exists and only needs a managed wrapper; no Java
		/// object is created.
		/// </summary>
		internal MRTDDetector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/constructor[@name='MRTDDetector' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MRTDDetector () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set when the Java object was created first and this managed
			// peer is being attached to it. In that case nothing more is done, so no second Java
			// object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance makes the Java object, SetHandle ties it to this peer, and
				// FinishCreateInstance completes the no-argument constructor. The handle is set
				// between those two steps, so the peer is registered before construction
				// completes.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		public unsafe bool DetectFullDocument {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/method[@name='isDetectFullDocument' and count(parameter)=0]"
			[Register ("isDetectFullDocument", "()Z", "")]
			get {
				const string __id = "isDetectFullDocument.()Z";
				// Nonvirtual call: MRTDDetector's own isDetectFullDocument runs whatever the
				// runtime class of the Java object is.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/method[@name='setDetectFullDocument' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDetectFullDocument", "(Z)V", "")]
			set {
				const string __id = "setDetectFullDocument.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe bool UseCardDetector {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/method[@name='isUseCardDetector' and count(parameter)=0]"
			[Register ("isUseCardDetector", "()Z", "")]
			get {
				const string __id = "isUseCardDetector.()Z";
				// Uses the same nonvirtual pattern as DetectFullDocument; the value lives only in
				// the Java object and is not cached here.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/method[@name='setUseCardDetector' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setUseCardDetector", "(Z)V", "")]
			set {
				const string __id = "setUseCardDetector.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/method[@name='getSpecifications' and count(parameter)=0]"
		[Register ("getSpecifications", "()[Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;", "")]
		public unsafe MrtdSpecification[] GetSpecifications ()
		{
			const string __id = "getSpecifications.()[Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// Each call wraps the returned Java array in a new managed array. Editing that array
			// does not change the detector unless it is passed to SetSpecifications.
			return (MrtdSpecification[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (MrtdSpecification));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/method[@name='setSpecifications' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.detectors.quad.mrtd.MrtdSpecification...']]"
		[Register ("setSpecifications", "([Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;)V", "")]
		public unsafe void SetSpecifications (params MrtdSpecification[] p0)
		{
			// Because of params, callers can list specifications directly; for example,
			// SetSpecifications(a, b) sends a two-element Java array.
			const string __id = "setSpecifications.([Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;)V";
			// NewArray copies the wrappers' Java references into a new local Java array.
			IntPtr native_p0 = JNIEnv.NewArray<MrtdSpecification> (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				if (p0 != null) {
					// Runs only for a non-null p0. After the call, the Java array is copied back
					// into p0, so any element Java replaced shows up in the caller's array. The
					// local reference is then freed, and p0 is kept alive until this point.
					JNIEnv.CopyArray<MrtdSpecification> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
				}
			}
		}

	}
}
