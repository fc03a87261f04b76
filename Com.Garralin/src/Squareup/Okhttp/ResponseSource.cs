/*
 * Wraps a Java enum that has three constants, Cache, ConditionalCache and Network. Each constant
 * is read from a Java static field on every access. RequiresConnection asks a constant a yes/no
 * question on the Java side, ValueOf looks a constant up by name, and Values returns every
 * constant as a managed array. All calls resolve through the shared _members table of this enum
 * class.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;

namespace Com.Garralin.Squareup.Okhttp
{
    /// <summary>
    /// Binds this sealed type to the Java enum class. Because it derives from Java.Lang.Enum, its
    /// instances are wrappers around Java enum constants.
    /// </summary>
    [global::Android.Runtime.Register("com/garralin/squareup/okhttp/ResponseSource", DoNotGenerateAcw = true)]
    public sealed class ResponseSource : global::Java.Lang.Enum
    {


        /// <summary>
        /// Each read fetches the Java static field named in the id string and wraps it. A new local
        /// reference is taken each time, and GetObject then takes that reference over.
        /// </summary>
        [global::Android.Runtime.Register("CACHE")]
        public static global::Com.Garralin.Squareup.Okhttp.ResponseSource Cache
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.ResponseSource>(_members.StaticFields.GetObjectValue("CACHE.Lcom/garralin/squareup/okhttp/ResponseSource;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("CONDITIONAL_CACHE")]
        public static global::Com.Garralin.Squareup.Okhttp.ResponseSource ConditionalCache
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.ResponseSource>(_members.StaticFields.GetObjectValue("CONDITIONAL_CACHE.Lcom/garralin/squareup/okhttp/ResponseSource;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("NETWORK")]
        public static global::Com.Garralin.Squareup.Okhttp.ResponseSource Network
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.ResponseSource>(_members.StaticFields.GetObjectValue("NETWORK.Lcom/garralin/squareup/okhttp/ResponseSource;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Handle of the Java enum class, taken from _members. It hides the base member of the same
        /// name, as in OkHttpClient.
        /// </summary>
        internal new static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }


        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used by GetObject to wrap a Java enum constant returned from the static fields, from
        /// ValueOf or from Values.
        /// </summary>
        internal ResponseSource(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Calls the Java instance method on this constant and returns its boolean unchanged. The
        /// answer for each constant is decided on the Java side.
        /// </summary>
        [global::Android.Runtime.Register("requiresConnection", "()Z", "")]
        public unsafe bool RequiresConnection()
        {
            const string __id = "requiresConnection.()Z";
            try
            {
                bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, null);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// The name is converted to a Java string and passed to the enum's static valueOf. The Java
        /// method decides what happens when no constant has that name.
        /// </summary>
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/garralin/squareup/okhttp/ResponseSource;", "")]
        public static unsafe global::Com.Garralin.Squareup.Okhttp.ResponseSource ValueOf(string name)
        {
            IntPtr native_name = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_name);
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/garralin/squareup/okhttp/ResponseSource;", __args);
                return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.ResponseSource>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Deletes the temporary Java string in finally, so it is freed even if valueOf
                // throws.
                JNIEnv.DeleteLocalRef(native_name);
            }
        }

        [global::Android.Runtime.Register("values", "()[Lcom/garralin/squareup/okhttp/ResponseSource;", "")]
        public static unsafe global::Com.Garralin.Squareup.Okhttp.ResponseSource[] Values()
        {
            const string __id = "values.()[Lcom/garralin/squareup/okhttp/ResponseSource;";
            try
            {
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                // JNIEnv.GetArray turns the returned Java array into a managed ResponseSource[]
                // and takes over the local reference. Each element is wrapped as a ResponseSource.
                return (global::Com.Garralin.Squareup.Okhttp.ResponseSource[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(global::Com.Garralin.Squareup.Okhttp.ResponseSource));
            }
            finally
            {
            }
        }

        /// <summary>
        /// The member table for the Java enum class. The static field reads and the static and
        /// instance method calls above all resolve through it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/garralin/squareup/okhttp/ResponseSource", typeof(ResponseSource));
    }
}
