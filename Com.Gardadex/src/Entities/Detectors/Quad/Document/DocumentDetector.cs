/*
 * Lets managed code build a Java document detector from document specifications and read its
 * settings and results through JNI. Each wrapper finds its Java class once through a static
 * JniPeerMembers table, and each property or method forwards to the Java member with the matching
 * name and signature. The public constructor copies the managed specification array into a Java
 * array, creates the Java detector with it, then copies the array back. Result has only a handle
 * constructor, so every Result wraps a Java object that already exists.
 */
using System;
using Java.Lang;
using Com.Gardadex.Entities.Detectors.Quad.Document;
using Android.Runtime;
using Java.Interop;
namespace Com.Gardadex.Entities.Detectors.Quad.Document {

  [global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/document/DocumentDetector", DoNotGenerateAcw=true)]
  public sealed class DocumentDetector : global::Com.Gardadex.Entities.Detectors.Quad.QuadWithSizeDetector {
    /// <summary>
    /// Resolves the Java class by this exact name; every member call below looks up its method or
    /// field through this table.
    /// </summary>
    internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/document/DocumentDetector", typeof (DocumentDetector));

    [global::Android.Runtime.Register ("CREATOR")]
      public static new global::Android.OS.IParcelableCreator Creator {
          get {
              // Reads the Java static CREATOR field on each access and wraps it; TransferLocalRef
              // hands the local reference to the wrapper so it is released there. Declared new so
              // it hides the base class's Creator.
              return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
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
    /// Wraps a Java detector that already exists instead of creating a new one; the handle and its
    /// ownership pass to the base class unchanged.
    /// </summary>
    internal DocumentDetector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
    }

    [global::Android.Runtime.Register (".ctor", "([Lcom/gardadex/entities/detectors/quad/document/DocumentSpecification;)V", "")]
    public unsafe DocumentDetector (params DocumentSpecification[] specifications)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {

        // A non-zero handle means this wrapper is already bound to a Java object, so a second one
        // is not created.
        if (Handle != IntPtr.Zero)

            return;
        // The Java copy of the managed array, passed as the single constructor argument.
        IntPtr intPtr = JNIEnv.NewArray(specifications);

        try {

            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(intPtr);

            // Allocate, bind the handle to this wrapper, then run the Java constructor; binding
            // first lets Java callbacks made during construction find this wrapper.
            var __r = _members.InstanceMethods.StartCreateInstance("([Lcom/gardadex/entities/detectors/quad/document/DocumentSpecification;)V", GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("([Lcom/gardadex/entities/detectors/quad/document/DocumentSpecification;)V", this, __args);
        } finally {
            if (specifications != null) {
                // Copies the Java array back into the managed one, releases the local reference
                // and keeps specifications reachable until the call is done; nothing is released
                // when specifications is null.
                JNIEnv.CopyArray(intPtr, specifications);
                JNIEnv.DeleteLocalRef(intPtr);
                GC.KeepAlive(specifications);
            }
        }
    }

    public unsafe int NumStableDetectionsThreshold {
        [global::Android.Runtime.Register ("getNumStableDetectionsThreshold", "()I", "")]
        get {
            // Nonvirtual calls are enough here because the class is sealed, so no managed override
            // can exist.
            return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getNumStableDetectionsThreshold.()I", this, null);
        }
        [global::Android.Runtime.Register ("setNumStableDetectionsThreshold", "(I)V", "")]
        set {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue (value);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod ("setNumStableDetectionsThreshold.(I)V", this, __args);
        }
    }

    [global::Android.Runtime.Register ("getDocumentSpecifications", "()[Lcom/gardadex/entities/detectors/quad/document/DocumentSpecification;", "")]
    public unsafe DocumentSpecification[] GetDocumentSpecifications () {
        // Converts the returned Java array into a managed array of wrappers, taking over and
        // releasing the local reference.
        return (DocumentSpecification[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDocumentSpecifications.()[Lcom/gardadex/entities/detectors/quad/document/DocumentSpecification;", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (DocumentSpecification));
    }

    [global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/document/DocumentDetector$Result", DoNotGenerateAcw=true)]
    public sealed class Result : global::Com.Gardadex.Entities.Detectors.Quad.QuadWithSizeDetector.Result {
        /// <summary>
        /// Hides the outer _members so this nested class resolves its members against its own Java
        /// class, not the detector's.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/detectors/quad/document/DocumentDetector$Result", typeof (DocumentDetector.Result));

        [global::Android.Runtime.Register ("CREATOR")]
        public static new global::Android.OS.IParcelableCreator Creator {
            get {
                return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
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
        /// The only constructor, so a Result always wraps a Java object that already exists.
        /// </summary>
        internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
        }

        public unsafe double AspectRatio {
            [global::Android.Runtime.Register ("getAspectRatio", "()D", "")]
            get {
                // Nonvirtual call on the Java getter, which is valid because Result is sealed.
                return _members.InstanceMethods.InvokeNonvirtualDoubleMethod ("getAspectRatio.()D", this, null);
            }
        }
    }
  }
}
