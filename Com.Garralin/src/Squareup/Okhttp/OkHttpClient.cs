/*
 * Wraps a Java HTTP client class so managed code can create it, read its settings and change them,
 * with every call forwarded to the Java object through JNI. The shared _members table maps each
 * "name.signature" id string to its Java method and caches the lookup. Getters return the Java
 * values as managed wrappers. Most setters return an OkHttpClient so calls can be chained, but the
 * two timeout setters return nothing. Each call that passes a Java object keeps its managed
 * wrapper alive until the call has returned, and local references created here are deleted in
 * finally blocks, so they are freed even when the Java call throws.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Net;
using Java.Util.Concurrent;
using System;
using System.Collections.Generic;

namespace Com.Garralin.Squareup.Okhttp
{
    /// <summary>
    /// Binds this managed type to the named Java class. DoNotGenerateAcw = true means no Java
    /// callable wrapper is generated for it, so the Java class must already exist at run time.
    /// Implementing IURLStreamHandlerFactory lets the client be used wherever Java expects that
    /// factory, through CreateURLStreamHandler below.
    /// </summary>
    [global::Android.Runtime.Register("com/garralin/squareup/okhttp/OkHttpClient", DoNotGenerateAcw = true)]
    public sealed class OkHttpClient : global::Java.Lang.Object, global::Java.Net.IURLStreamHandlerFactory
    {
        /// <summary>
        /// Handle of the Java class this type is bound to, taken from the shared _members table. It
        /// hides the base class member of the same name, so code in this type reaches this class
        /// rather than the base class.
        /// </summary>
        internal new static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        /// <summary>
        /// Gives the runtime this type's member table, so every instance call below resolves its
        /// method ids against this Java class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }


        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and managed type of this binding.
        /// The base runtime compares them with an instance's actual type to decide how calls are
        /// dispatched.
        /// </summary>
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
        /// Wraps an existing Java object instead of creating one. GetObject uses this constructor
        /// when a Java call returns an OkHttpClient, as the setters below do. transfer states
        /// whether this wrapper takes over the given reference.
        /// </summary>
        internal OkHttpClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java instance through its no-argument constructor, whose JNI signature is
        /// "()V". The base is first given a zero handle, so no Java object is bound at that point.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe OkHttpClient() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a handle is already set, a Java object is already bound to this peer, and
            // creating a second one would orphan it. The constructor therefore stops here.
            if (((global::Java.Lang.Object)(this)).Handle != IntPtr.Zero)
                return;

            try
            {

                // Allocates the Java object for the "()V" constructor. GetType() is passed so the
                // allocation matches the runtime type of this instance.
                JniObjectReference builder = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                // The handle must be bound before FinishCreateInstance runs. TransferLocalRef
                // hands the local reference over to this wrapper, which then owns the Java
                // object's lifetime.
                SetHandle(builder.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor on the object that is now bound, which completes
                // construction. If this throws, the handle set above stays in place.
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// All the getters that follow use the same pattern. Each calls a no-argument Java getter
        /// by its id and turns the returned reference or primitive into a managed value. None of
        /// them keep any state on the managed side, so every read goes to Java.
        /// </summary>
        public unsafe global::Com.Garralin.Squareup.Okhttp.IOkAuthenticator Authenticator
        {
            [global::Android.Runtime.Register("getAuthenticator", "()Lcom/garralin/squareup/okhttp/OkAuthenticator;", "GetGetAuthenticatorHandler")]
            get
            {
                try
                {
                    // The id string is the Java method name, a dot, then its JNI signature. Here
                    // "()L...;" means no arguments and a returned object of that class. It must
                    // match the Java method exactly, or the method lookup fails at run time.
                    const string __id = "getAuthenticator.()Lcom/garralin/squareup/okhttp/OkAuthenticator;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    // TransferLocalRef lets GetObject take over the local reference the call
                    // returned and release it. A null Java result gives a zero handle, and
                    // GetObject returns null for that.
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.IOkAuthenticator>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Reads the Java int directly. The JNI signature "()I" has no unit attached, so the number
        /// comes back exactly as the Java getter returns it.
        /// </summary>
        public unsafe int ConnectTimeout
        {
            [global::Android.Runtime.Register("getConnectTimeout", "()I", "GetGetConnectTimeoutHandler")]
            get
            {
                try
                {
                    const string __id = "getConnectTimeout.()I";
                    int __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns the Java connection pool wrapped as the managed ConnectionPool binding, or null
        /// if the Java getter returns null.
        /// </summary>
        public unsafe global::Com.Garralin.Squareup.Okhttp.ConnectionPool ConnectionPool
        {
            [global::Android.Runtime.Register("getConnectionPool", "()Lcom/garralin/squareup/okhttp/ConnectionPool;", "GetGetConnectionPoolHandler")]
            get
            {
                try
                {
                    const string __id = "getConnectionPool.()Lcom/garralin/squareup/okhttp/ConnectionPool;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.ConnectionPool>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        public unsafe global::Java.Net.CookieHandler CookieHandler
        {
            [global::Android.Runtime.Register("getCookieHandler", "()Ljava/net/CookieHandler;", "GetGetCookieHandlerHandler")]
            get
            {
                try
                {
                    const string __id = "getCookieHandler.()Ljava/net/CookieHandler;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Java.Net.CookieHandler>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The JNI signature "()Z" means a Java boolean, which arrives here as a bool with no
        /// conversion step.
        /// </summary>
        public unsafe bool FollowProtocolRedirects
        {
            [global::Android.Runtime.Register("getFollowProtocolRedirects", "()Z", "GetGetFollowProtocolRedirectsHandler")]
            get
            {
                try
                {
                    const string __id = "getFollowProtocolRedirects.()Z";
                    bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The result comes back typed as an interface. GetObject supplies a managed object that
        /// implements IHostnameVerifier for the Java reference.
        /// </summary>
        public unsafe global::Javax.Net.Ssl.IHostnameVerifier HostnameVerifier
        {
            [global::Android.Runtime.Register("getHostnameVerifier", "()Ljavax/net/ssl/HostnameVerifier;", "GetGetHostnameVerifierHandler")]
            get
            {
                try
                {
                    const string __id = "getHostnameVerifier.()Ljavax/net/ssl/HostnameVerifier;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.IHostnameVerifier>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Two cache properties exist side by side. OkResponseCache returns this package's own
        /// cache interface, and ResponseCache further down returns the standard java.net
        /// ResponseCache, through a separate Java getter.
        /// </summary>
        public unsafe global::Com.Garralin.Squareup.Okhttp.IOkResponseCache OkResponseCache
        {
            [global::Android.Runtime.Register("getOkResponseCache", "()Lcom/garralin/squareup/okhttp/OkResponseCache;", "GetGetOkResponseCacheHandler")]
            get
            {
                try
                {
                    const string __id = "getOkResponseCache.()Lcom/garralin/squareup/okhttp/OkResponseCache;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.IOkResponseCache>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Proxy returns a single Java Proxy object, while ProxySelector below returns the selector
        /// object. Each one is read through its own Java getter.
        /// </summary>
        public unsafe global::Java.Net.Proxy Proxy
        {
            [global::Android.Runtime.Register("getProxy", "()Ljava/net/Proxy;", "GetGetProxyHandler")]
            get
            {
                try
                {
                    const string __id = "getProxy.()Ljava/net/Proxy;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Java.Net.Proxy>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        public unsafe global::Java.Net.ProxySelector ProxySelector
        {
            [global::Android.Runtime.Register("getProxySelector", "()Ljava/net/ProxySelector;", "GetGetProxySelectorHandler")]
            get
            {
                try
                {
                    const string __id = "getProxySelector.()Ljava/net/ProxySelector;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Java.Net.ProxySelector>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The JNI signature matches ConnectTimeout, "()I", so the same note about units applies.
        /// </summary>
        public unsafe int ReadTimeout
        {
            [global::Android.Runtime.Register("getReadTimeout", "()I", "GetGetReadTimeoutHandler")]
            get
            {
                try
                {
                    const string __id = "getReadTimeout.()I";
                    int __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        public unsafe global::Java.Net.ResponseCache ResponseCache
        {
            [global::Android.Runtime.Register("getResponseCache", "()Ljava/net/ResponseCache;", "GetGetResponseCacheHandler")]
            get
            {
                try
                {
                    const string __id = "getResponseCache.()Ljava/net/ResponseCache;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Java.Net.ResponseCache>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The managed property is named RoutesDatabase, but the returned type is RouteDatabase, as
        /// the Java signature declares.
        /// </summary>
        public unsafe global::Com.Garralin.Squareup.Okhttp.RouteDatabase RoutesDatabase
        {
            [global::Android.Runtime.Register("getRoutesDatabase", "()Lcom/garralin/squareup/okhttp/RouteDatabase;", "GetGetRoutesDatabaseHandler")]
            get
            {
                try
                {
                    const string __id = "getRoutesDatabase.()Lcom/garralin/squareup/okhttp/RouteDatabase;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.RouteDatabase>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns the Java SSLSocketFactory wrapper, or null when the Java getter returns null.
        /// </summary>
        public unsafe global::Javax.Net.Ssl.SSLSocketFactory SslSocketFactory
        {
            [global::Android.Runtime.Register("getSslSocketFactory", "()Ljavax/net/ssl/SSLSocketFactory;", "GetGetSslSocketFactoryHandler")]
            get
            {
                try
                {
                    const string __id = "getSslSocketFactory.()Ljavax/net/ssl/SSLSocketFactory;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.SSLSocketFactory>(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The Java method returns a raw java.util.List. The managed side treats its elements as
        /// strings.
        /// </summary>
        public unsafe global::System.Collections.Generic.IList<string> Transports
        {
            [global::Android.Runtime.Register("getTransports", "()Ljava/util/List;", "GetGetTransportsHandler")]
            get
            {
                try
                {
                    const string __id = "getTransports.()Ljava/util/List;";
                    JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    // FromJniHandle wraps the returned Java list as an IList<string> and takes
                    // over the local reference.
                    return global::Android.Runtime.JavaList<string>.FromJniHandle(__result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// This is the IURLStreamHandlerFactory member. Unlike the getters, it converts a managed
        /// string argument into a Java string before making the call.
        /// </summary>
        [global::Android.Runtime.Register("createURLStreamHandler", "(Ljava/lang/String;)Ljava/net/URLStreamHandler;", "")]
        public unsafe global::Java.Net.URLStreamHandler CreateURLStreamHandler(string protocol)
        {
            // Creates a Java string as a local reference. The finally block below must delete it,
            // or each call would leave a local reference behind.
            IntPtr native_protocol = JNIEnv.NewString(protocol);
            try
            {
                // A single JNI argument slot is allocated on the stack, so no managed allocation
                // is needed for the argument list.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_protocol);
                JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod("createURLStreamHandler.(Ljava/lang/String;)Ljava/net/URLStreamHandler;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Net.URLStreamHandler>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs whether or not the Java call throws, so the local string reference is
                // always released.
                JNIEnv.DeleteLocalRef(native_protocol);
            }
        }

        /// <summary>
        /// Passes a Java URL and returns the HttpURLConnection the Java side produces, wrapped for
        /// managed use.
        /// </summary>
        [global::Android.Runtime.Register("open", "(Ljava/net/URL;)Ljava/net/HttpURLConnection;", "")]
        public unsafe global::Java.Net.HttpURLConnection Open(global::Java.Net.URL url)
        {
            const string __id = "open.(Ljava/net/URL;)Ljava/net/HttpURLConnection;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null managed URL is sent as a zero handle, which JNI receives as a Java null. What
            // happens next is up to the Java method.
            __args[0] = new JniArgumentValue(url == null ? IntPtr.Zero : ((global::Java.Lang.Object)url).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            global::Java.Net.HttpURLConnection __rsval = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            // Keeps the managed url wrapper reachable until the JNI call has returned. Without
            // this, the collector could finalize the wrapper and release its Java reference while
            // Java is still using it.
            GC.KeepAlive(url);
            return __rsval;
        }

        /// <summary>
        /// Each setter from here to the end returns the OkHttpClient that the Java method returns,
        /// so calls can be chained, for example client.SetProxy(p).SetCookieHandler(c).
        /// SetConnectTimeout and SetReadTimeout return void and end such a chain.
        /// </summary>
        [global::Android.Runtime.Register("setAuthenticator", "(Lcom/garralin/squareup/okhttp/OkAuthenticator;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetAuthenticator(global::Com.Garralin.Squareup.Okhttp.IOkAuthenticator authenticator)
        {
            const string __id = "setAuthenticator.(Lcom/garralin/squareup/okhttp/OkAuthenticator;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(authenticator == null ? IntPtr.Zero : ((global::Java.Lang.Object)authenticator).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            // The returned reference is wrapped as an OkHttpClient through the internal handle
            // constructor, or matched to an existing wrapper for the same Java object.
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            // Keeps the authenticator wrapper reachable until after the call, for the same reason
            // as in Open.
            GC.KeepAlive(authenticator);
            return __rsval;
        }

        /// <summary>
        /// Takes a long together with a Java TimeUnit, matching the JNI signature
        /// "(JLjava/util/concurrent/TimeUnit;)V". For example, 10 with TimeUnit.Seconds sends the
        /// long 10 and the handle of the SECONDS constant. Nothing is returned.
        /// </summary>
        [global::Android.Runtime.Register("setConnectTimeout", "(JLjava/util/concurrent/TimeUnit;)V", "")]
        public unsafe void SetConnectTimeout(long timeout, global::Java.Util.Concurrent.TimeUnit unit)
        {
            const string __id = "setConnectTimeout.(JLjava/util/concurrent/TimeUnit;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(timeout);
                // A null unit is passed as a Java null. This method does not check for it.
                __args[1] = new JniArgumentValue(unit == null ? IntPtr.Zero : ((global::Java.Lang.Object)unit).Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
            }
            finally
            {
                // KeepAlive is placed in finally, so the unit wrapper stays reachable even when
                // the Java call throws.
                GC.KeepAlive(unit);
            }
        }

        [global::Android.Runtime.Register("setConnectionPool", "(Lcom/garralin/squareup/okhttp/ConnectionPool;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetConnectionPool(global::Com.Garralin.Squareup.Okhttp.ConnectionPool connectionPool)
        {
            const string __id = "setConnectionPool.(Lcom/garralin/squareup/okhttp/ConnectionPool;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(connectionPool == null ? IntPtr.Zero : ((global::Java.Lang.Object)connectionPool).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive(connectionPool);
            return __rsval;
        }

        [global::Android.Runtime.Register("setCookieHandler", "(Ljava/net/CookieHandler;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetCookieHandler(global::Java.Net.CookieHandler cookieHandler)
        {
            const string __id = "setCookieHandler.(Ljava/net/CookieHandler;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(cookieHandler == null ? IntPtr.Zero : ((global::Java.Lang.Object)cookieHandler).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive(cookieHandler);
            return __rsval;
        }

        /// <summary>
        /// The argument is a plain bool, so no Java reference is created and nothing needs to be
        /// kept alive. That is why this setter has no KeepAlive call.
        /// </summary>
        [global::Android.Runtime.Register("setFollowProtocolRedirects", "(Z)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetFollowProtocolRedirects(bool followProtocolRedirects)
        {
            const string __id = "setFollowProtocolRedirects.(Z)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // The bool goes into the argument slot as a JNI boolean, matching the "Z" in the
                // signature.
                __args[0] = new JniArgumentValue(followProtocolRedirects);
                JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        [global::Android.Runtime.Register("setHostnameVerifier", "(Ljavax/net/ssl/HostnameVerifier;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetHostnameVerifier(global::Javax.Net.Ssl.IHostnameVerifier hostnameVerifier)
        {
            const string __id = "setHostnameVerifier.(Ljavax/net/ssl/HostnameVerifier;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(hostnameVerifier == null ? IntPtr.Zero : ((global::Java.Lang.Object)hostnameVerifier).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive(hostnameVerifier);
            return __rsval;
        }

        [global::Android.Runtime.Register("setProxy", "(Ljava/net/Proxy;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetProxy(global::Java.Net.Proxy proxy)
        {
            const string __id = "setProxy.(Ljava/net/Proxy;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(proxy == null ? IntPtr.Zero : ((global::Java.Lang.Object)proxy).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive(proxy);
            return __rsval;
        }

        [global::Android.Runtime.Register("setProxySelector", "(Ljava/net/ProxySelector;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetProxySelector(global::Java.Net.ProxySelector proxySelector)
        {
            const string __id = "setProxySelector.(Ljava/net/ProxySelector;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(proxySelector == null ? IntPtr.Zero : ((global::Java.Lang.Object)proxySelector).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive(proxySelector);
            return __rsval;
        }

        /// <summary>
        /// Mirrors SetConnectTimeout, with the same long plus TimeUnit arguments and a void return,
        /// but it calls the Java read-timeout setter instead.
        /// </summary>
        [global::Android.Runtime.Register("setReadTimeout", "(JLjava/util/concurrent/TimeUnit;)V", "")]
        public unsafe void SetReadTimeout(long timeout, global::Java.Util.Concurrent.TimeUnit unit)
        {
            const string __id = "setReadTimeout.(JLjava/util/concurrent/TimeUnit;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(timeout);
                __args[1] = new JniArgumentValue(unit == null ? IntPtr.Zero : ((global::Java.Lang.Object)unit).Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
            }
            finally
            {
                GC.KeepAlive(unit);
            }
        }

        [global::Android.Runtime.Register("setResponseCache", "(Ljava/net/ResponseCache;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetResponseCache(global::Java.Net.ResponseCache responseCache)
        {
            const string __id = "setResponseCache.(Ljava/net/ResponseCache;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(responseCache == null ? IntPtr.Zero : ((global::Java.Lang.Object)responseCache).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive(responseCache);
            return __rsval;
        }

        [global::Android.Runtime.Register("setSslSocketFactory", "(Ljavax/net/ssl/SSLSocketFactory;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetSslSocketFactory(global::Javax.Net.Ssl.SSLSocketFactory sslSocketFactory)
        {
            const string __id = "setSslSocketFactory.(Ljavax/net/ssl/SSLSocketFactory;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(sslSocketFactory == null ? IntPtr.Zero : ((global::Java.Lang.Object)sslSocketFactory).Handle);
            JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            GC.KeepAlive(sslSocketFactory);
            return __rsval;
        }

        /// <summary>
        /// This is the only setter that converts a managed collection. The list is first turned
        /// into a Java list reference, which must be freed once the call is done.
        /// </summary>
        [global::Android.Runtime.Register("setTransports", "(Ljava/util/List;)Lcom/garralin/squareup/okhttp/OkHttpClient;", "")]
        public unsafe global::Com.Garralin.Squareup.Okhttp.OkHttpClient SetTransports(global::System.Collections.Generic.IList<string> transports)
        {
            const string __id = "setTransports.(Ljava/util/List;)Lcom/garralin/squareup/okhttp/OkHttpClient;";
            // ToLocalJniHandle produces a local reference to a Java list holding the given
            // strings. The finally block below deletes it.
            IntPtr native_transports = global::Android.Runtime.JavaList<string>.ToLocalJniHandle(transports);
            global::Com.Garralin.Squareup.Okhttp.OkHttpClient __rsval;
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_transports);
                JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                __rsval = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient>(__result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // The temporary Java list reference is deleted even if the Java call throws. In
                // that case __rsval is never assigned, and the exception propagates.
                JNIEnv.DeleteLocalRef(native_transports);
            }
            // Runs only after a successful call, and keeps the managed list reachable until that
            // point.
            GC.KeepAlive(transports);
            return __rsval;
        }

        /// <summary>
        /// The single member table for this class, keyed by the Java class name. Every property and
        /// method above resolves its id through it, and the looked-up method ids are cached there.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("com/garralin/squareup/okhttp/OkHttpClient", typeof(OkHttpClient));
    }
}
