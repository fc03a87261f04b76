/*
 * Binds a Java detector class into .NET so managed code can hold Java instances of it and pass
 * them around. All JNI lookups go through a member table keyed by the Java class name. The class
 * itself adds no callable members here. The invoker subclass is a concrete type that can wrap a
 * Java object whose exact class has no managed binding.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Gardadex.Entities.Detectors.Quad {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad']/class[@name='QuadDetector']"
    [global::Android.Runtime.Register("com/gardadex/entities/detectors/quad/QuadDetector", DoNotGenerateAcw = true)]
    [global::Java.Interop.JavaTypeParameters(new string[] { "R extends com.gardadex.entities.detectors.quad.QuadDetector.Result" })]
    public partial class QuadDetector : global::Com.Gardadex.Entities.Detectors.Detector {
        // There is one member table per managed type, and it caches the Java class and member IDs
        // so each one is resolved only once.
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/QuadDetector", typeof(QuadDetector));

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

        protected QuadDetector(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }
    }

    [global::Android.Runtime.Register("com/gardadex/entities/detectors/quad/QuadDetector", DoNotGenerateAcw = true)]
    internal partial class QuadDetectorInvoker : QuadDetector {
        /// <summary>
        /// This separate table is keyed on the invoker type, so ThresholdType reports the invoker
        /// rather than the abstract base.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/QuadDetector", typeof(QuadDetectorInvoker));

        public QuadDetectorInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) {
        }

        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }
    }
}
