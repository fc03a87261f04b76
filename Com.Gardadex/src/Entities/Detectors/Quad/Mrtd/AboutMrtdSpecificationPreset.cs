/*
 * Exposes the Java enum of MRTD specification presets. Each of the three properties reads one Java
 * static field, and ValueOf and Values forward to Java's enum methods. The resulting wrapper is
 * what MrtdSpecification.CreateFromPreset takes.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Gardadex.Entities.Detectors.Quad.Mrtd {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MrtdSpecificationPreset']"
    [Register("com/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset", DoNotGenerateAcw = true)]
    public partial class MrtdSpecificationPreset : global::Java.Lang.Enum {
        /// <summary>
        /// Member table keyed by the Java class name; every lookup below resolves against it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset", typeof(MrtdSpecificationPreset));

        [Register("MRTD_SPECIFICATION_TD1")]
        public static MrtdSpecificationPreset MrtdSpecificationTd1 {
            get {
                // The field name plus the enum's JNI type signature identifies the static field.
                const string __id = "MRTD_SPECIFICATION_TD1.Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;";

                // Read fresh on every get; nothing is cached on the managed side.
                var __v = _members.StaticFields.GetObjectValue(__id);
                // The wrapper takes over the local reference, so it is not leaked.
                return global::Java.Lang.Object.GetObject<MrtdSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("MRTD_SPECIFICATION_TD2")]
        public static MrtdSpecificationPreset MrtdSpecificationTd2 {
            get {
                // Only the field name in the ID differs from the TD1 getter.
                const string __id = "MRTD_SPECIFICATION_TD2.Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<MrtdSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("MRTD_SPECIFICATION_TD3")]
        public static MrtdSpecificationPreset MrtdSpecificationTd3 {
            get {
                const string __id = "MRTD_SPECIFICATION_TD3.Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<MrtdSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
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
        /// Internal, so code outside the binding cannot make a wrapper from an arbitrary Java
        /// reference.
        /// </summary>
        internal MrtdSpecificationPreset(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        /// <summary>
        /// Looks up a constant by its exact name; for example, "MRTD_SPECIFICATION_TD2" gives
        /// MrtdSpecificationTd2. Java's valueOf throws for any name that matches no constant.
        /// </summary>
        [Register("valueOf", "(Ljava/lang/String;)Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;", "")]
        public static unsafe MrtdSpecificationPreset ValueOf(string p0) {
            const string __id = "valueOf.(Ljava/lang/String;)Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;";
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Java.Lang.Object.GetObject<MrtdSpecificationPreset>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // The temporary Java string is freed even if valueOf throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        [Register("values", "()[Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;", "")]
        public static unsafe MrtdSpecificationPreset[] Values() {
            const string __id = "values.()[Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // Builds a new managed array of wrappers from the Java array, so callers can change it
            // without affecting later calls.
            return (MrtdSpecificationPreset[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(MrtdSpecificationPreset));
        }
	}
}
