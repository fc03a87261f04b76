/*
 * Supplies the members of the MRTD detector's result type: its Parcelable CREATOR, the MRZ
 * location as a quadrilateral, the MRZ physical height in inches, and a string form. Each member
 * is a nonvirtual JNI call into the Java result class, and its return value is wrapped or
 * converted for .NET. Nothing is stored on the managed side.
 */
using Android.Runtime;
using Java.Interop;
using Java.IO;
using Java.Lang;
using System;
using System.Text;

namespace Com.Gardadex.Entities.Detectors.Quad.Mrtd {
    public partial class MRTDDetector {
        public sealed partial class Result {
            /// <summary>
            /// Keyed by the nested Java class name, which uses JNI's $ separator; a dot there would
            /// not resolve.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/mrtd/MRTDDetector$Result", typeof(Result));

            // Metadata.xml XPath field reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector.Result']/field[@name='CREATOR']"
            [Register("CREATOR")]
            public static global::Android.OS.IParcelableCreator Creator {
                get {
                    const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";

                    // Reads the Parcelable CREATOR static field, the Android factory that rebuilds
                    // results from a Parcel.
                    var __v = _members.StaticFields.GetObjectValue(__id);
                    return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(__v.Handle, JniHandleOwnership.TransferLocalRef);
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
            /// Internal, so results are only wrapped around existing Java objects and are not
            /// constructed from managed code here.
            /// </summary>
            internal Result(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
            }

            public unsafe global::Com.Gardadex.Geometry.Quadrilateral MRZLocation {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector.Result']/method[@name='getMRZLocation' and count(parameter)=0]"
                [Register("getMRZLocation", "()Lcom/gardadex/geometry/Quadrilateral;", "")]
                get {
                    const string __id = "getMRZLocation.()Lcom/gardadex/geometry/Quadrilateral;";
                    var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                    // A null Java result comes back as null. Otherwise this returns a
                    // Quadrilateral wrapper that owns the returned local reference.
                    return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Geometry.Quadrilateral>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            public unsafe float MrzPhysicalHeightInInches {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector.Result']/method[@name='getMrzPhysicalHeightInInches' and count(parameter)=0]"
                [Register("getMrzPhysicalHeightInInches", "()F", "")]
                get {
                    const string __id = "getMrzPhysicalHeightInInches.()F";
                    // The float is returned as Java gives it, with no unit conversion here.
                    var __rm = _members.InstanceMethods.InvokeNonvirtualSingleMethod(__id, this, null);
                    return __rm;
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector.Result']/method[@name='toString' and count(parameter)=0]"
            [Register("toString", "()Ljava/lang/String;", "")]
            public override sealed unsafe string ToString() {
                // Maps .NET ToString to this result class's Java toString, called nonvirtually.
                const string __id = "toString.()Ljava/lang/String;";
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                // GetString converts the Java string and frees its local reference.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
