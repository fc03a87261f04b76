/*
 * Exposes a Java enum to .NET. Each constant, valueOf and values is a thin JNI call whose returned
 * Java reference becomes a managed DetectionMode wrapper. Apart from the cached member table,
 * nothing is kept on the managed side, so every property read and method call goes back to Java.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Gardadex.Entities.Detectors.Quad.Document {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.document']/class[@name='DetectionMode']"
    [Register("com/gardadex/entities/detectors/quad/document/DetectionMode", DoNotGenerateAcw = true)]
    public partial class DetectionMode : global::Java.Lang.Enum {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/document/DetectionMode", typeof(DetectionMode));

        [Register("AUTO")]
        public static DetectionMode Auto {
            get {
                // The field ID is the Java field name, then a dot, then its JNI type signature. A
                // mistake here shows up only at runtime, when the field lookup fails.
                const string __id = "AUTO.Lcom/gardadex/entities/detectors/quad/document/DetectionMode;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                // TransferLocalRef hands the local reference from the field read over to the
                // wrapper, so it is not leaked.
                return global::Java.Lang.Object.GetObject<DetectionMode>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("LANDSCAPE")]
        public static DetectionMode Landscape {
            get {
                const string __id = "LANDSCAPE.Lcom/gardadex/entities/detectors/quad/document/DetectionMode;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<DetectionMode>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("PORTRAIT")]
        public static DetectionMode Portrait {
            get {
                const string __id = "PORTRAIT.Lcom/gardadex/entities/detectors/quad/document/DetectionMode;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<DetectionMode>(__v.Handle, JniHandleOwnership.TransferLocalRef);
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

        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Internal, so only the binding layer builds wrappers, and only around a Java reference
        /// that already exists.
        /// </summary>
        internal DetectionMode(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        /// <summary>
        /// Looks up a constant by its exact Java name through the enum's own valueOf, which throws
        /// for a name that matches no constant.
        /// </summary>
        [Register("valueOf", "(Ljava/lang/String;)Lcom/gardadex/entities/detectors/quad/document/DetectionMode;", "")]
        public static unsafe DetectionMode ValueOf(string p0) {
            const string __id = "valueOf.(Ljava/lang/String;)Lcom/gardadex/entities/detectors/quad/document/DetectionMode;";
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Java.Lang.Object.GetObject<DetectionMode>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // The temporary Java string is deleted in finally, so its local reference is freed
                // even when valueOf throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        [Register("values", "()[Lcom/gardadex/entities/detectors/quad/document/DetectionMode;", "")]
        public static unsafe DetectionMode[] Values() {
            const string __id = "values.()[Lcom/gardadex/entities/detectors/quad/document/DetectionMode;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // Each call builds a new managed array from the Java values() result, in the order
            // Java returns them. Changing that array does not affect later calls.
            return (DetectionMode[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(DetectionMode));
        }
	}
}
