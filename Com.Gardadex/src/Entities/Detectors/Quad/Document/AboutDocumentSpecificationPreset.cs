/*
 * Exposes the Java enum of document specification presets to .NET. Each preset property reads one
 * Java static field and wraps it, and ValueOf and Values forward to the enum's static methods. The
 * wrappers hold no state of their own. Every access crosses JNI, and every result comes back as a
 * managed wrapper that owns its Java reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Gardadex.Entities.Detectors.Quad.Document {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.document']/class[@name='DocumentSpecificationPreset']"
    [Register("com/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset", DoNotGenerateAcw = true)]
    public partial class DocumentSpecificationPreset : global::Java.Lang.Enum {
        /// <summary>
        /// The member table is keyed by the JNI class name, which must match the Java class exactly
        /// or every field and method lookup below fails.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset", typeof(DocumentSpecificationPreset));

        [Register("DOCUMENT_SPECIFICATION_PRESET_A4_LANDSCAPE")]
        public static DocumentSpecificationPreset DocumentSpecificationPresetA4Landscape {
            get {
                // The ID pairs the Java constant name with the enum's JNI signature, so the lookup
                // resolves to exactly this static field.
                const string __id = "DOCUMENT_SPECIFICATION_PRESET_A4_LANDSCAPE.Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";

                // The field is read again on every get and nothing is cached here, so each read
                // costs a JNI call.
                var __v = _members.StaticFields.GetObjectValue(__id);
                // GetObject adopts the local reference and returns the managed peer for the Java
                // constant.
                return global::Java.Lang.Object.GetObject<DocumentSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Follows the same read-and-wrap pattern as the landscape preset above; only the field
        /// name differs.
        /// </summary>
        [Register("DOCUMENT_SPECIFICATION_PRESET_A4_PORTRAIT")]
        public static DocumentSpecificationPreset DocumentSpecificationPresetA4Portrait {
            get {
                const string __id = "DOCUMENT_SPECIFICATION_PRESET_A4_PORTRAIT.Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<DocumentSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("DOCUMENT_SPECIFICATION_PRESET_CHEQUE")]
        public static DocumentSpecificationPreset DocumentSpecificationPresetCheque {
            get {
                const string __id = "DOCUMENT_SPECIFICATION_PRESET_CHEQUE.Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<DocumentSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("DOCUMENT_SPECIFICATION_PRESET_ID1_CARD")]
        public static DocumentSpecificationPreset DocumentSpecificationPresetId1Card {
            get {
                const string __id = "DOCUMENT_SPECIFICATION_PRESET_ID1_CARD.Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<DocumentSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The vertical card presets are separate constants, and nothing in this wrapper relates
        /// them to their horizontal counterparts.
        /// </summary>
        [Register("DOCUMENT_SPECIFICATION_PRESET_ID1_VERTICAL_CARD")]
        public static DocumentSpecificationPreset DocumentSpecificationPresetId1VerticalCard {
            get {
                const string __id = "DOCUMENT_SPECIFICATION_PRESET_ID1_VERTICAL_CARD.Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<DocumentSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("DOCUMENT_SPECIFICATION_PRESET_ID2_CARD")]
        public static DocumentSpecificationPreset DocumentSpecificationPresetId2Card {
            get {
                const string __id = "DOCUMENT_SPECIFICATION_PRESET_ID2_CARD.Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<DocumentSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("DOCUMENT_SPECIFICATION_PRESET_ID2_VERTICAL_CARD")]
        public static DocumentSpecificationPreset DocumentSpecificationPresetId2VerticalCard {
            get {
                const string __id = "DOCUMENT_SPECIFICATION_PRESET_ID2_VERTICAL_CARD.Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";

                var __v = _members.StaticFields.GetObjectValue(__id);
                return global::Java.Lang.Object.GetObject<DocumentSpecificationPreset>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Gives the raw JNI class handle, for code that has to pass the Java class itself.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
        /// managed type this binding stands for. That choice decides how virtual calls are
        /// dispatched.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Internal, so only the binding layer wraps existing Java constants and no new preset can
        /// be created from managed code.
        /// </summary>
        internal DocumentSpecificationPreset(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        /// <summary>
        /// Returns the preset whose Java name equals the argument exactly. For example,
        /// "DOCUMENT_SPECIFICATION_PRESET_CHEQUE" gives the cheque preset, and a name that matches
        /// none makes Java's valueOf throw.
        /// </summary>
        [Register("valueOf", "(Ljava/lang/String;)Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;", "")]
        public static unsafe DocumentSpecificationPreset ValueOf(string p0) {
            const string __id = "valueOf.(Ljava/lang/String;)Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try {
                // stackalloc keeps the single JNI argument on the stack, which is why the method
                // is marked unsafe.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                return global::Java.Lang.Object.GetObject<DocumentSpecificationPreset>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Freed in finally so the Java string does not leak when valueOf throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        [Register("values", "()[Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;", "")]
        public static unsafe DocumentSpecificationPreset[] Values() {
            const string __id = "values.()[Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;";
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
            // Converts the Java array into a new managed array of wrappers. The local array
            // reference is handed to GetArray, which releases it.
            return (DocumentSpecificationPreset[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(DocumentSpecificationPreset));
        }
	}
}
