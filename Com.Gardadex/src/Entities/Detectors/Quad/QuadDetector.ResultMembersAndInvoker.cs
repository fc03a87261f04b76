/*
 * Binds the abstract Java result type shared by quad detectors. Results expose a virtual
 * DetectionLocation quadrilateral that Java can also query through a managed override. The
 * connector GetGetDetectionLocationHandler gives Java a delegate to n_GetDetectionLocation. That
 * method finds the managed peer and returns its property as a JNI handle. ResultInvoker provides a
 * concrete type for wrapping Java results whose exact class has no binding.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Gardadex.Entities.Detectors.Quad {
    public abstract partial class QuadDetector {
        // Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad']/class[@name='QuadDetector']/class[@name='Result']"
        public abstract partial class Result {
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/QuadDetector$Result", typeof(Result));

            /// <summary>
            /// Cached callback delegate, created lazily on first request.
            /// </summary>
            static Delegate cb_getDetectionLocation;

            internal static IntPtr class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Protected, so only subclasses and the invoker can wrap an existing Java result.
            /// </summary>
            protected Result(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
            }

            /// <summary>
            /// Builds the delegate once and reuses it. The Func cast picks the JNI shape:
            /// environment pointer, Java this, object handle result.
            /// </summary>
            static Delegate GetGetDetectionLocationHandler() {
                if (cb_getDetectionLocation == null)
                    cb_getDetectionLocation = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetDetectionLocation);
                return cb_getDetectionLocation;
            }

            static IntPtr n_GetDetectionLocation(IntPtr jnienv, IntPtr native__this) {
                var __this = global::Java.Lang.Object.GetObject<QuadDetector.Result>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // ToLocalJniHandle returns a new local reference for Java, and a null location
                // becomes a null handle.
                return JNIEnv.ToLocalJniHandle(__this.DetectionLocation);
            }

            public virtual unsafe global::Com.Gardadex.Geometry.Quadrilateral DetectionLocation {
                // Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad']/class[@name='QuadDetector.Result']/method[@name='getDetectionLocation' and count(parameter)=0]"
                [Register("getDetectionLocation", "()Lcom/gardadex/geometry/Quadrilateral;", "GetGetDetectionLocationHandler")]
                get {
                    const string __id = "getDetectionLocation.()Lcom/gardadex/geometry/Quadrilateral;";
                    // Virtual call; ThresholdType decides whether an override's base call goes
                    // straight to the Java implementation.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Geometry.Quadrilateral>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }

        [global::Android.Runtime.Register("com/gardadex/entities/detectors/quad/QuadDetector$Result", DoNotGenerateAcw = true)]
        internal partial class ResultInvoker : Result {
            /// <summary>
            /// Has its own table so that ThresholdType reports the invoker type.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/QuadDetector$Result", typeof(ResultInvoker));

            /// <summary>
            /// Public constructor for wrapping a Java result whose managed type would otherwise be
            /// abstract and so could not be instantiated.
            /// </summary>
            public ResultInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) {
            }

            public override JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            protected override Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }
        }
    }
}
