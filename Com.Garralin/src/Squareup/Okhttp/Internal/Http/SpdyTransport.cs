/*
 * Wraps a Java transport that carries an HTTP exchange over a SPDY connection, so managed code can
 * call it through the transport interface. Each method packs its arguments into JNI values and
 * invokes the Java method named by its signature string on this object's handle. It then wraps the
 * returned reference as a managed stream, a headers object or a bool. All instances share the
 * static peer members, which resolve the class and its methods.
 */
namespace Com.Garralin.Squareup.Okhttp.Internal.Http
{
    [global::Android.Runtime.Register("com/garralin/squareup/okhttp/internal/http/SpdyTransport", DoNotGenerateAcw=true)]
    public sealed class SpdyTransport : global::Java.Lang.Object, global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport {

        /// <summary>
        /// Every __id below is looked up against this class name, so an __id whose signature
        /// differs from the Java method's would not be found when it is called.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/SpdyTransport", typeof (SpdyTransport));

        internal static global::System.IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Lets the runtime wrap an existing Java transport; transfer decides who owns the
        /// reference.
        /// </summary>
        internal SpdyTransport (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register (".ctor", "(Lcom/garralin/squareup/okhttp/internal/http/HttpEngine;Lcom/garralin/squareup/okhttp/internal/spdy/SpdyConnection;)V", "")]
        public unsafe SpdyTransport (global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine httpEngine, global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.SpdyConnection spdyConnection)
            : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/garralin/squareup/okhttp/internal/http/HttpEngine;Lcom/garralin/squareup/okhttp/internal/spdy/SpdyConnection;)V";

            // Skips creation when a subclass or the runtime has already bound a Java object.
            if (Handle != global::System.IntPtr.Zero)
                return;

            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
                // A null managed argument is passed as a zero handle, which Java receives as null.
                __args [0] = new global::Java.Interop.JniArgumentValue (httpEngine == null ? global::System.IntPtr.Zero : httpEngine.Handle);
                __args [1] = new global::Java.Interop.JniArgumentValue (spdyConnection == null ? global::System.IntPtr.Zero : spdyConnection.Handle);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                // Takes ownership of the local reference created for the new object before the
                // creation is finished.
                SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
                // Keeps both wrappers reachable until the Java constructor returns, because only
                // their raw handles were passed and collecting a wrapper could release its handle
                // during the call.
                global::System.GC.KeepAlive (httpEngine);
                global::System.GC.KeepAlive (spdyConnection);
            }
        }

        [global::Android.Runtime.Register ("createRequestBody", "()Ljava/io/OutputStream;", "")]
        public unsafe global::System.IO.Stream CreateRequestBody ()
        {
            const string __id = "createRequestBody.()Ljava/io/OutputStream;";
            // The abstract-method invoke dispatches virtually on the Java object, so an override
            // in a Java subclass is the one that runs.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // Wraps the returned Java output stream as a System.IO.Stream and takes over its local
            // reference.
            return global::Android.Runtime.OutputStreamInvoker.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }

        [global::Android.Runtime.Register ("flushRequest", "()V", "")]
        public unsafe void FlushRequest ()
        {
            const string __id = "flushRequest.()V";
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
        }

        [global::Android.Runtime.Register ("getTransferStream", "(Ljava/net/CacheRequest;)Ljava/io/InputStream;", "")]
        public unsafe global::System.IO.Stream GetTransferStream (global::Java.Net.CacheRequest cacheRequest)
        {
            const string __id = "getTransferStream.(Ljava/net/CacheRequest;)Ljava/io/InputStream;";
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
                // A null cacheRequest is passed to Java as null.
                __args [0] = new global::Java.Interop.JniArgumentValue (cacheRequest == null ? global::System.IntPtr.Zero : cacheRequest.Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                // Wraps the Java input stream the call returns as a readable System.IO.Stream.
                return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
                global::System.GC.KeepAlive (cacheRequest);
            }
        }

        [global::Android.Runtime.Register ("makeReusable", "(ZLjava/io/OutputStream;Ljava/io/InputStream;)Z", "")]
        public unsafe bool MakeReusable (bool streamCanceled, global::System.IO.Stream requestBodyOut, global::System.IO.Stream responseBodyIn)
        {
            const string __id = "makeReusable.(ZLjava/io/OutputStream;Ljava/io/InputStream;)Z";
            // The adapters create new local JNI references that represent the managed streams;
            // this method owns them and deletes them in the finally block.
            global::System.IntPtr native_requestBodyOut = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (requestBodyOut);
            global::System.IntPtr native_responseBodyIn = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (responseBodyIn);
            try {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
                __args [0] = new global::Java.Interop.JniArgumentValue (streamCanceled);
                __args [1] = new global::Java.Interop.JniArgumentValue (native_requestBodyOut);
                __args [2] = new global::Java.Interop.JniArgumentValue (native_responseBodyIn);
                // The Java method's boolean result is returned to the caller as it is.
                return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
            } finally {
                // Runs even when the call throws, so the local references made by the adapters
                // above are always released and do not pile up in the thread's local reference
                // table.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_requestBodyOut);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_responseBodyIn);
                global::System.GC.KeepAlive (requestBodyOut);
                global::System.GC.KeepAlive (responseBodyIn);
            }
        }

        [global::Android.Runtime.Register ("readResponseHeaders", "()Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders ReadResponseHeaders ()
        {
            const string __id = "readResponseHeaders.()Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;";
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            // Returns the managed wrapper for the returned handle as ResponseHeaders and takes
            // over the local reference.
            return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }

        [global::Android.Runtime.Register ("writeRequestHeaders", "()V", "")]
        public unsafe void WriteRequestHeaders ()
        {
            const string __id = "writeRequestHeaders.()V";
            _members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
        }
    }
}
