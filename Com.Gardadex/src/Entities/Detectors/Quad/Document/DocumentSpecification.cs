/*
 * Lets managed code create, read and change a Java document specification object, and lets a
 * managed subclass override its members so Java callers reach the override. Each public member
 * forwards to the Java method with the same signature through the static JniPeerMembers table. For
 * overrides, each virtual member names a static handler in its Register attribute; the handler
 * builds, caches and returns a delegate to an n_ callback, which finds the managed wrapper for the
 * Java object and calls the virtual member on it. Arrays cross the boundary as copies made by
 * JNIEnv.GetArray and JNIEnv.NewArray.
 */
using AndroidX.Fragment.App;
using Android.Net;
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
namespace Com.Gardadex.Entities.Detectors.Quad.Document
{
    [Register("com/gardadex/entities/detectors/quad/document/DocumentSpecification", DoNotGenerateAcw = true)]
    public class DocumentSpecification : Specification
    {
        /// <summary>
        /// Cached delegates for the Java-to-managed callbacks, one per overridable method; each
        /// starts null, is built on the first request by its handler method below, and is then
        /// reused.
        /// </summary>
        static System.Delegate cb_getAspectRatio;
        static System.Delegate cb_setAspectRatio_D;
        static System.Delegate cb_getDetectionMode;
        static System.Delegate cb_setDetectionMode_Lcom_gardadex_entities_detectors_quad_document_DetectionMode_;
        static System.Delegate cb_getMaxAngle;
        static System.Delegate cb_setMaxAngle_D;
        static System.Delegate cb_getLandscapeScale;
        static System.Delegate cb_getPortraitScale;
        static System.Delegate cb_getXRange;
        static System.Delegate cb_getYRange;
        static System.Delegate cb_setLandscapeScale_DD;
        static System.Delegate cb_setPortraitScale_DD;
        static System.Delegate cb_setScale_DD;
        static System.Delegate cb_setXRange_DD;
        static System.Delegate cb_setYRange_DD;

        /// <summary>
        /// Resolves the Java class by name once; every instance and static call in this class looks
        /// up its method through this table.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/document/DocumentSpecification", typeof(DocumentSpecification));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// With ThresholdType, tells the runtime which Java class and managed type this wrapper
        /// binds, so a managed subclass instance can be told apart from this type.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Protected so managed subclasses can wrap an existing Java object; the handle and its
        /// ownership pass to the base class unchanged.
        /// </summary>
        protected DocumentSpecification(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(DF)V", "")]
        public unsafe DocumentSpecification(double p0, float p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // When the wrapper is already bound to a Java object, no second Java object is
            // created.
            if (Handle != IntPtr.Zero)
                return;
            // The Java constructor takes a double and then a float, as the (DF)V signature says,
            // so p0 must go first and p1 second; p1 is widened into a float slot, not a double.
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0);
            args[1] = new JniArgumentValue(p1);
            // Allocate, bind the handle, then run the Java constructor; binding before
            // construction lets Java callbacks made meanwhile find this wrapper.
            var reference = _members.InstanceMethods.StartCreateInstance("(DF)V", GetType(), args);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(DF)V", this, args);
        }

        /// <summary>
        /// Named in the Register attribute of the AspectRatio getter and requested when Java
        /// methods are registered; it returns the delegate that routes Java calls of getAspectRatio
        /// to n_GetAspectRatio.
        /// </summary>
        static System.Delegate GetGetAspectRatioHandler()
        {
            if (cb_getAspectRatio == null)
                cb_getAspectRatio = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, double>(n_GetAspectRatio));
            return cb_getAspectRatio;
        }

        /// <summary>
        /// Entry point for Java calls: the Java object pointer is mapped to its managed wrapper,
        /// and reading the virtual AspectRatio runs a managed override when the wrapper is a
        /// subclass.
        /// </summary>
        static double n_GetAspectRatio(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the reference belongs to the calling JNI frame, not to the
            // wrapper; taking it over would release it twice.
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return self.AspectRatio;
        }

        static System.Delegate GetSetAspectRatio_DHandler()
        {
            if (cb_setAspectRatio_D == null)
                cb_setAspectRatio_D = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, double>(n_SetAspectRatio_D));
            return cb_setAspectRatio_D;
        }

        /// <summary>
        /// Receives the new value from Java and stores it through the virtual setter, so a managed
        /// override of the setter runs.
        /// </summary>
        static void n_SetAspectRatio_D(IntPtr jnienv, IntPtr native__this, double p0)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.AspectRatio = p0;
        }

        public virtual unsafe double AspectRatio
        {
            [Register("getAspectRatio", "()D", "GetGetAspectRatioHandler")]
            get
            {
                // Invokes the Java getter virtually, so a Java subclass overriding getAspectRatio
                // still takes effect.
                return _members.InstanceMethods.InvokeVirtualDoubleMethod("getAspectRatio.()D", this, null);
            }
            [Register("setAspectRatio", "(D)V", "GetSetAspectRatio_DHandler")]
            set
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setAspectRatio.(D)V", this, args);
            }
        }

        /// <summary>
        /// Handler pair for DetectionMode; unlike the double members, its values cross as object
        /// references, not primitives.
        /// </summary>
        static System.Delegate GetGetDetectionModeHandler()
        {
            if (cb_getDetectionMode == null)
                cb_getDetectionMode = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetDetectionMode));
            return cb_getDetectionMode;
        }

        /// <summary>
        /// Returns a new local reference for the Java caller to own, made from the mode the virtual
        /// managed getter returns.
        /// </summary>
        static IntPtr n_GetDetectionMode(IntPtr jnienv, IntPtr native__this)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(self.DetectionMode);
        }

        static System.Delegate GetSetDetectionMode_Lcom_gardadex_entities_detectors_quad_document_DetectionMode_Handler()
        {
            if (cb_setDetectionMode_Lcom_gardadex_entities_detectors_quad_document_DetectionMode_ == null)
                cb_setDetectionMode_Lcom_gardadex_entities_detectors_quad_document_DetectionMode_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr>(n_SetDetectionMode_Lcom_gardadex_entities_detectors_quad_document_DetectionMode_));
            return cb_setDetectionMode_Lcom_gardadex_entities_detectors_quad_document_DetectionMode_;
        }

        static void n_SetDetectionMode_Lcom_gardadex_entities_detectors_quad_document_DetectionMode_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming Java mode object without taking over its reference, then passes
            // it to the virtual setter.
            var mode = Java.Lang.Object.GetObject<DetectionMode>(native_p0, JniHandleOwnership.DoNotTransfer);
            self.DetectionMode = mode;
        }

        public virtual unsafe DetectionMode DetectionMode
        {
            [Register("getDetectionMode", "()Lcom/gardadex/entities/detectors/quad/document/DetectionMode;", "GetGetDetectionModeHandler")]
            get
            {
                // TransferLocalRef lets the wrapper take over and release the local reference the
                // Java getter returns.
                return Java.Lang.Object.GetObject<DetectionMode>(_members.InstanceMethods.InvokeVirtualObjectMethod("getDetectionMode.()Lcom/gardadex/entities/detectors/quad/document/DetectionMode;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setDetectionMode", "(Lcom/gardadex/entities/detectors/quad/document/DetectionMode;)V", "GetSetDetectionMode_Lcom_gardadex_entities_detectors_quad_document_DetectionMode_Handler")]
            set
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null mode is sent to Java as a null reference.
                args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setDetectionMode.(Lcom/gardadex/entities/detectors/quad/document/DetectionMode;)V", this, args);
                // Keeps value reachable until the Java call returns, so its handle stays valid for
                // the whole call.
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Handler pair for MaxAngle, wired the same way as the AspectRatio handlers above.
        /// </summary>
        static System.Delegate GetGetMaxAngleHandler()
        {
            if (cb_getMaxAngle == null)
                cb_getMaxAngle = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, double>(n_GetMaxAngle));
            return cb_getMaxAngle;
        }

        static double n_GetMaxAngle(IntPtr jnienv, IntPtr native__this)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return self.MaxAngle;
        }

        static System.Delegate GetSetMaxAngle_DHandler()
        {
            if (cb_setMaxAngle_D == null)
                cb_setMaxAngle_D = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, double>(n_SetMaxAngle_D));
            return cb_setMaxAngle_D;
        }

        static void n_SetMaxAngle_D(IntPtr jnienv, IntPtr native__this, double p0)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.MaxAngle = p0;
        }

        /// <summary>
        /// Double read and written on the Java object through getMaxAngle and setMaxAngle; the
        /// managed side does no range check of its own.
        /// </summary>
        public virtual unsafe double MaxAngle
        {
            [Register("getMaxAngle", "()D", "GetGetMaxAngleHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualDoubleMethod("getMaxAngle.()D", this, null);
            }
            [Register("setMaxAngle", "(D)V", "GetSetMaxAngle_DHandler")]
            set
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setMaxAngle.(D)V", this, args);
            }
        }

        /// <summary>
        /// Static factory; it has no override path, so its Register attribute names no handler.
        /// </summary>
        [Register("createFromPreset", "(Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;)Lcom/gardadex/entities/detectors/quad/document/DocumentSpecification;", "")]
        public static unsafe DocumentSpecification CreateFromPreset(DocumentSpecificationPreset p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // A null preset is passed on as a Java null reference.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
            // Wraps the Java object that createFromPreset returns as a DocumentSpecification,
            // taking over its local reference.
            var result = Java.Lang.Object.GetObject<DocumentSpecification>(_members.StaticMethods.InvokeObjectMethod("createFromPreset.(Lcom/gardadex/entities/detectors/quad/document/DocumentSpecificationPreset;)Lcom/gardadex/entities/detectors/quad/document/DocumentSpecification;", args).Handle, JniHandleOwnership.TransferLocalRef);
            // Keeps p0 reachable until the static call has finished using its handle.
            GC.KeepAlive(p0);
            return result;
        }

        static System.Delegate GetGetLandscapeScaleHandler()
        {
            if (cb_getLandscapeScale == null)
                cb_getLandscapeScale = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetLandscapeScale));
            return cb_getLandscapeScale;
        }

        /// <summary>
        /// Calls the virtual managed getter and copies its double array into a new Java array for
        /// the Java caller.
        /// </summary>
        static IntPtr n_GetLandscapeScale(IntPtr jnienv, IntPtr native__this)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(self.GetLandscapeScale());
        }

        [Register("getLandscapeScale", "()[D", "GetGetLandscapeScaleHandler")]
        public virtual unsafe double[] GetLandscapeScale()
        {
            // Copies the Java double array returned by getLandscapeScale into a new managed array;
            // writing to that array does not change the Java object.
            return (double[])JNIEnv.GetArray(_members.InstanceMethods.InvokeVirtualObjectMethod("getLandscapeScale.()[D", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof(double));
        }

        /// <summary>
        /// Portrait scale handler, following the same pattern as the landscape one.
        /// </summary>
        static System.Delegate GetGetPortraitScaleHandler()
        {
            if (cb_getPortraitScale == null)
                cb_getPortraitScale = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetPortraitScale));
            return cb_getPortraitScale;
        }

        /// <summary>
        /// Same conversion as n_GetLandscapeScale: a managed array out, a new Java array back.
        /// </summary>
        static IntPtr n_GetPortraitScale(IntPtr jnienv, IntPtr native__this)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(self.GetPortraitScale());
        }

        /// <summary>
        /// Same array copy as GetLandscapeScale; the length is whatever the Java getter returns, as
        /// nothing checks it here.
        /// </summary>
        [Register("getPortraitScale", "()[D", "GetGetPortraitScaleHandler")]
        public virtual unsafe double[] GetPortraitScale()
        {
            return (double[])JNIEnv.GetArray(_members.InstanceMethods.InvokeVirtualObjectMethod("getPortraitScale.()[D", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof(double));
        }

        /// <summary>
        /// Handler for the x range; the getter's result returns to Java as a new double array.
        /// </summary>
        static System.Delegate GetGetXRangeHandler()
        {
            if (cb_getXRange == null)
                cb_getXRange = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetXRange));
            return cb_getXRange;
        }

        static IntPtr n_GetXRange(IntPtr jnienv, IntPtr native__this)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(self.GetXRange());
        }

        /// <summary>
        /// Reads the Java x range as a managed double array copy.
        /// </summary>
        [Register("getXRange", "()[D", "GetGetXRangeHandler")]
        public virtual unsafe double[] GetXRange()
        {
            return (double[])JNIEnv.GetArray(_members.InstanceMethods.InvokeVirtualObjectMethod("getXRange.()[D", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof(double));
        }

        /// <summary>
        /// Handler for the y range, built the same way as the x-range one.
        /// </summary>
        static System.Delegate GetGetYRangeHandler()
        {
            if (cb_getYRange == null)
                cb_getYRange = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetYRange));
            return cb_getYRange;
        }

        static IntPtr n_GetYRange(IntPtr jnienv, IntPtr native__this)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(self.GetYRange());
        }

        /// <summary>
        /// Reads the Java y range as a managed double array copy.
        /// </summary>
        [Register("getYRange", "()[D", "GetGetYRangeHandler")]
        public virtual unsafe double[] GetYRange()
        {
            return (double[])JNIEnv.GetArray(_members.InstanceMethods.InvokeVirtualObjectMethod("getYRange.()[D", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof(double));
        }

        /// <summary>
        /// Handler for setLandscapeScale: the two doubles from Java reach the managed
        /// SetLandscapeScale in the same order.
        /// </summary>
        static System.Delegate GetSetLandscapeScale_DDHandler()
        {
            if (cb_setLandscapeScale_DD == null)
                cb_setLandscapeScale_DD = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, double, double>(n_SetLandscapeScale_DD));
            return cb_setLandscapeScale_DD;
        }

        static void n_SetLandscapeScale_DD(IntPtr jnienv, IntPtr native__this, double p0, double p1)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.SetLandscapeScale(p0, p1);
        }

        /// <summary>
        /// Sends p0 and p1 to the Java setLandscapeScale in that order, matching the (DD)V
        /// signature.
        /// </summary>
        [Register("setLandscapeScale", "(DD)V", "GetSetLandscapeScale_DDHandler")]
        public virtual unsafe void SetLandscapeScale(double p0, double p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setLandscapeScale.(DD)V", this, args);
        }

        /// <summary>
        /// Handler for setPortraitScale; arguments keep their order from Java to the managed
        /// method.
        /// </summary>
        static System.Delegate GetSetPortraitScale_DDHandler()
        {
            if (cb_setPortraitScale_DD == null)
                cb_setPortraitScale_DD = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, double, double>(n_SetPortraitScale_DD));
            return cb_setPortraitScale_DD;
        }

        static void n_SetPortraitScale_DD(IntPtr jnienv, IntPtr native__this, double p0, double p1)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.SetPortraitScale(p0, p1);
        }

        /// <summary>
        /// Portrait counterpart of SetLandscapeScale, with the same two-double argument layout.
        /// </summary>
        [Register("setPortraitScale", "(DD)V", "GetSetPortraitScale_DDHandler")]
        public virtual unsafe void SetPortraitScale(double p0, double p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setPortraitScale.(DD)V", this, args);
        }

        /// <summary>
        /// Handler for setScale, routing the Java call to the virtual SetScale.
        /// </summary>
        static System.Delegate GetSetScale_DDHandler()
        {
            if (cb_setScale_DD == null)
                cb_setScale_DD = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, double, double>(n_SetScale_DD));
            return cb_setScale_DD;
        }

        static void n_SetScale_DD(IntPtr jnienv, IntPtr native__this, double p0, double p1)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.SetScale(p0, p1);
        }

        /// <summary>
        /// Forwards p0 and p1 to the Java setScale unchanged; any checking of the values happens on
        /// the Java side, not here.
        /// </summary>
        [Register("setScale", "(DD)V", "GetSetScale_DDHandler")]
        public virtual unsafe void SetScale(double p0, double p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setScale.(DD)V", this, args);
        }

        /// <summary>
        /// Handler for setXRange, routing both doubles to the virtual SetXRange.
        /// </summary>
        static System.Delegate GetSetXRange_DDHandler()
        {
            if (cb_setXRange_DD == null)
                cb_setXRange_DD = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, double, double>(n_SetXRange_DD));
            return cb_setXRange_DD;
        }

        static void n_SetXRange_DD(IntPtr jnienv, IntPtr native__this, double p0, double p1)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.SetXRange(p0, p1);
        }

        /// <summary>
        /// Forwards p0 and p1 to the Java setXRange unchanged and in order.
        /// </summary>
        [Register("setXRange", "(DD)V", "GetSetXRange_DDHandler")]
        public virtual unsafe void SetXRange(double p0, double p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setXRange.(DD)V", this, args);
        }

        /// <summary>
        /// Handler for setYRange, routing both doubles to the virtual SetYRange.
        /// </summary>
        static System.Delegate GetSetYRange_DDHandler()
        {
            if (cb_setYRange_DD == null)
                cb_setYRange_DD = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, double, double>(n_SetYRange_DD));
            return cb_setYRange_DD;
        }

        static void n_SetYRange_DD(IntPtr jnienv, IntPtr native__this, double p0, double p1)
        {
            var self = Java.Lang.Object.GetObject<DocumentSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.SetYRange(p0, p1);
        }

        /// <summary>
        /// Forwards p0 and p1 to the Java setYRange unchanged and in order.
        /// </summary>
        [Register("setYRange", "(DD)V", "GetSetYRange_DDHandler")]
        public virtual unsafe void SetYRange(double p0, double p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("setYRange.(DD)V", this, args);
        }
    }
}
