/*
 * Wraps a Java MRTD specification that can be built from a long value or from a preset, and
 * exposes a long native context. NativeContext is virtual and registered with a connector. As a
 * result, a managed subclass that overrides it also answers Java's getNativeContext calls, through
 * n_GetNativeContext.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Gardadex.Entities.Detectors.Quad.Mrtd {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MrtdSpecification']"
    [global::Android.Runtime.Register("com/gardadex/entities/detectors/quad/mrtd/MrtdSpecification", DoNotGenerateAcw = true)]
    public partial class MrtdSpecification : Specification {
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/gardadex/entities/detectors/quad/mrtd/MrtdSpecification", typeof(MrtdSpecification));

        /// <summary>
        /// Holds the delegate for the Java-to-managed callback.
        /// </summary>
        static Delegate cb_getNativeContext;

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
        /// Protected, so subclasses and the binding layer can wrap an existing Java reference
        /// without creating a Java object.
        /// </summary>
        protected MrtdSpecification(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MrtdSpecification']/constructor[@name='MrtdSpecification' and count(parameter)=1 and parameter[1][@type='long']]"
        [global::Android.Runtime.RegisterAttribute(".ctor", "(J)V", "")]
        public unsafe MrtdSpecification(global::System.Int64 p0) : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer) {
            // Skips Java construction when a handle is already attached, for example when Java
            // created the object first.
            if (((global::Java.Lang.Object)this).Handle != global::System.IntPtr.Zero)
                return;

            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
            __args[0] = new global::Java.Interop.JniArgumentValue(p0);
            
            const string __id = "(J)V";
            
            try {
                // The object is created, attached, then finished, so this peer owns the Java
                // object before its (J)V constructor completes. The long argument is passed
                // through unchanged.
                JniObjectReference o = _members.InstanceMethods.StartCreateInstance(__id, this.GetType(), __args);
                SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// This connector is named in NativeContext's Register attribute. It builds the delegate on
        /// the first request and reuses it after that. The Func cast fixes the JNI shape:
        /// environment, Java this, long result.
        /// </summary>
        static Delegate GetGetNativeContextHandler() {
            if (cb_getNativeContext == null)
                cb_getNativeContext = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>)n_GetNativeContext);
            return cb_getNativeContext;
        }

        static long n_GetNativeContext(IntPtr jnienv, IntPtr native__this) {
            // DoNotTransfer is used because Java still owns native__this, so the wrapper must not
            // free it.
            var __this = global::Java.Lang.Object.GetObject<MrtdSpecification>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the possibly overridden managed property, so a managed subclass decides the
            // value Java sees.
            return __this.NativeContext;
        }

        public virtual unsafe long NativeContext {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MrtdSpecification']/method[@name='getNativeContext' and count(parameter)=0]"
            [Register("getNativeContext", "()J", "GetGetNativeContextHandler")]
            get {
                const string __id = "getNativeContext.()J";
                // This is a virtual invocation. Together with ThresholdType, it lets
                // base.NativeContext inside a managed override reach the Java implementation
                // instead of looping back.
                var __rm = _members.InstanceMethods.InvokeVirtualInt64Method(__id, this, null);
                return __rm;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MrtdSpecification']/method[@name='createFromPreset' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.detectors.quad.mrtd.MrtdSpecificationPreset']]"
        [Register("createFromPreset", "(Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;)Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;", "")]
        public static unsafe MrtdSpecification CreateFromPreset(MrtdSpecificationPreset p0) {
            const string __id = "createFromPreset.(Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecificationPreset;)Lcom/gardadex/entities/detectors/quad/mrtd/MrtdSpecification;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null preset is passed to Java as a null reference rather than failing here.
            __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
            var __ret = global::Java.Lang.Object.GetObject<MrtdSpecification>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            // Keeps p0 reachable until the Java call has returned, so its Java object cannot be
            // collected while in use.
            GC.KeepAlive(p0);
            return __ret;
        }
    }
}
