/*
 * Exposes a Java object implementing com/garralin/squareup/okhttp/internal/http/Policy to .NET
 * code through IPolicy, and lets a .NET class that implements IPolicy be called from Java.
 * IPolicyInvoker handles the .NET-to-Java direction: each member resolves its JNI method ID
 * against the object's runtime class on first use, caches it in an instance field, and then
 * invokes the Java method on Handle. The Java-to-.NET direction goes through the static
 * Get...Handler methods named in each Register attribute. Each one builds a cached delegate to an
 * n_ method, which finds the managed peer of the Java receiver and forwards to the matching
 * interface member. The class reference taken in the constructor must stay live until Dispose,
 * because every member looks up its methods through it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']"
	[Register ("com/garralin/squareup/okhttp/internal/http/Policy", "", "Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker")]
	public interface IPolicy : IJavaObject {

		/// <summary>
		/// Each property maps to a Java getter with no parameters, and the JNI signature in its
		/// Register attribute fixes the return type: "()I" is a Java int, "()J" a Java long and
		/// "()Z" a boolean. Changing a property's C# type without changing that signature makes the
		/// call read the wrong kind of value.
		/// </summary>
		int ChunkLength {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']/method[@name='getChunkLength' and count(parameter)=0]"
			[Register ("getChunkLength", "()I", "GetGetChunkLengthHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker, BaseSDK")]
			get;
		}

		long FixedContentLength {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']/method[@name='getFixedContentLength' and count(parameter)=0]"
			[Register ("getFixedContentLength", "()J", "GetGetFixedContentLengthHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker, BaseSDK")]
			get;
		}

		Java.Net.HttpURLConnection HttpConnectionToCache {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']/method[@name='getHttpConnectionToCache' and count(parameter)=0]"
			[Register ("getHttpConnectionToCache", "()Ljava/net/HttpURLConnection;", "GetGetHttpConnectionToCacheHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker, BaseSDK")]
			get;
		}

		long IfModifiedSince {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']/method[@name='getIfModifiedSince' and count(parameter)=0]"
			[Register ("getIfModifiedSince", "()J", "GetGetIfModifiedSinceHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker, BaseSDK")]
			get;
		}

		Java.Net.URL URL {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']/method[@name='getURL' and count(parameter)=0]"
			[Register ("getURL", "()Ljava/net/URL;", "GetGetURLHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker, BaseSDK")]
			get;
		}

		bool UseCaches {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']/method[@name='getUseCaches' and count(parameter)=0]"
			[Register ("getUseCaches", "()Z", "GetGetUseCachesHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker, BaseSDK")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']/method[@name='setSelectedProxy' and count(parameter)=1 and parameter[1][@type='java.net.Proxy']]"
		[Register ("setSelectedProxy", "(Ljava/net/Proxy;)V", "GetSetSelectedProxy_Ljava_net_Proxy_Handler:Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker, BaseSDK")]
		void SetSelectedProxy (Java.Net.Proxy p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Policy']/method[@name='usingProxy' and count(parameter)=0]"
		[Register ("usingProxy", "()Z", "GetUsingProxyHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicyInvoker, BaseSDK")]
		bool UsingProxy ();

	}

	/// <summary>
	/// Wraps a Java object that is known only to implement Policy. DoNotGenerateAcw means no Java
	/// callable wrapper class is produced for this type, because the Java object it wraps already
	/// exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/Policy", DoNotGenerateAcw=true)]
	internal class IPolicyInvoker : global::Java.Lang.Object, IPolicy {

		/// <summary>
		/// Global reference to the wrapped object's concrete runtime class, which may be any class
		/// implementing Policy. Every method ID below is resolved against it, and Dispose releases
		/// it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class handle of the Policy interface itself, read from _members. Validate checks
		/// incoming handles against it; it differs from class_ref, which holds the concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hides the base GetObject so callers get an IPolicy directly. Ownership of handle follows
		/// transfer, as in the base method.
		/// </summary>
		public static new IPolicy GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPolicy> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base-call argument. A handle whose Java object does not
		/// implement Policy therefore throws InvalidCastException before any wrapper is built or
		/// ownership is taken, and the message names the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.garralin.squareup.okhttp.internal.http.Policy"));
			return handle;
		}

		/// <summary>
		/// Releases the class global reference before base disposal. Zeroing it afterwards makes a
		/// second Dispose skip the delete instead of freeing the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IPolicyInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, which is valid only in the current JNI
			// frame and thread. It is promoted to a global reference for the wrapper's lifetime,
			// and the local one is freed at once so it does not occupy the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);

		}

		/// <summary>
		/// Delegate cache for Java calling getChunkLength on a managed implementation. Because the
		/// field is static, every registration reuses one delegate and it stays reachable while
		/// native code holds it.
		/// </summary>
		static Delegate cb_getChunkLength;
		#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on ChunkLength. It creates the JNINativeWrapper delegate
		/// only on the first request and returns the cached one after that.
		/// </summary>
		static Delegate GetGetChunkLengthHandler ()
		{
			if (cb_getChunkLength == null)
				cb_getChunkLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetChunkLength);
			return cb_getChunkLength;
		}

		/// <summary>
		/// Entry point when Java calls getChunkLength on a managed IPolicy. DoNotTransfer leaves
		/// the receiver reference owned by the JNI caller, and the int result goes back directly as
		/// a jint.
		/// </summary>
		static int n_GetChunkLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ChunkLength;
		}
		#pragma warning restore 0169

		/// <summary>
		/// Zero means the method ID is not yet resolved, so the first get pays for GetMethodID and
		/// later gets reuse the ID. The ID comes from this instance's class_ref, which is why the
		/// cache is an instance field and not a static one.
		/// </summary>
		IntPtr id_getChunkLength;
		public int ChunkLength {
			get {
				if (id_getChunkLength == IntPtr.Zero)
					id_getChunkLength = JNIEnv.GetMethodID (class_ref, "getChunkLength", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getChunkLength);
			}
		}

		static Delegate cb_getFixedContentLength;
		#pragma warning disable 0169
		static Delegate GetGetFixedContentLengthHandler ()
		{
			if (cb_getFixedContentLength == null)
				cb_getFixedContentLength = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetFixedContentLength);
			return cb_getFixedContentLength;
		}

		static long n_GetFixedContentLength (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FixedContentLength;
		}
		#pragma warning restore 0169

		IntPtr id_getFixedContentLength;
		public long FixedContentLength {
			get {
				if (id_getFixedContentLength == IntPtr.Zero)
					id_getFixedContentLength = JNIEnv.GetMethodID (class_ref, "getFixedContentLength", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getFixedContentLength);
			}
		}

		static Delegate cb_getHttpConnectionToCache;
		#pragma warning disable 0169
		static Delegate GetGetHttpConnectionToCacheHandler ()
		{
			if (cb_getHttpConnectionToCache == null)
				cb_getHttpConnectionToCache = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHttpConnectionToCache);
			return cb_getHttpConnectionToCache;
		}

		static IntPtr n_GetHttpConnectionToCache (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the returned connection. JNI
			// releases it when this callback returns, so nothing here deletes it.
			return JNIEnv.ToLocalJniHandle (__this.HttpConnectionToCache);
		}
		#pragma warning restore 0169

		IntPtr id_getHttpConnectionToCache;
		public Java.Net.HttpURLConnection HttpConnectionToCache {
			get {
				if (id_getHttpConnectionToCache == IntPtr.Zero)
					id_getHttpConnectionToCache = JNIEnv.GetMethodID (class_ref, "getHttpConnectionToCache", "()Ljava/net/HttpURLConnection;");
				// TransferLocalRef makes the new wrapper own the local reference that
				// CallObjectMethod returned, so it is not deleted here; deleting it again would
				// free it twice.
				return global::Java.Lang.Object.GetObject<Java.Net.HttpURLConnection> (JNIEnv.CallObjectMethod  (Handle, id_getHttpConnectionToCache), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getIfModifiedSince;
		#pragma warning disable 0169
		static Delegate GetGetIfModifiedSinceHandler ()
		{
			if (cb_getIfModifiedSince == null)
				cb_getIfModifiedSince = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetIfModifiedSince);
			return cb_getIfModifiedSince;
		}

		static long n_GetIfModifiedSince (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IfModifiedSince;
		}
		#pragma warning restore 0169

		IntPtr id_getIfModifiedSince;
		public long IfModifiedSince {
			get {
				if (id_getIfModifiedSince == IntPtr.Zero)
					id_getIfModifiedSince = JNIEnv.GetMethodID (class_ref, "getIfModifiedSince", "()J");
				return JNIEnv.CallLongMethod (Handle, id_getIfModifiedSince);
			}
		}

		static Delegate cb_getURL;
		#pragma warning disable 0169
		static Delegate GetGetURLHandler ()
		{
			if (cb_getURL == null)
				cb_getURL = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetURL);
			return cb_getURL;
		}

		static IntPtr n_GetURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.URL);
		}
		#pragma warning restore 0169

		IntPtr id_getURL;
		public Java.Net.URL URL {
			get {
				if (id_getURL == IntPtr.Zero)
					id_getURL = JNIEnv.GetMethodID (class_ref, "getURL", "()Ljava/net/URL;");
				return global::Java.Lang.Object.GetObject<Java.Net.URL> (JNIEnv.CallObjectMethod  (Handle, id_getURL), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getUseCaches;
		#pragma warning disable 0169
		static Delegate GetGetUseCachesHandler ()
		{
			if (cb_getUseCaches == null)
				cb_getUseCaches = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetUseCaches);
			return cb_getUseCaches;
		}

		static bool n_GetUseCaches (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UseCaches;
		}
		#pragma warning restore 0169

		IntPtr id_getUseCaches;
		public bool UseCaches {
			get {
				if (id_getUseCaches == IntPtr.Zero)
					id_getUseCaches = JNIEnv.GetMethodID (class_ref, "getUseCaches", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_getUseCaches);
			}
		}

		/// <summary>
		/// Per-type cache of the Policy class and its members, keyed by the JNI name.
		/// java_class_ref and ThresholdType both read from it, so the name must match the Register
		/// attribute on the interface.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/garralin/squareup/okhttp/internal/http/Policy", typeof (IPolicyInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the concrete class in class_ref rather than the interface class, which is the
		/// same class the method IDs were resolved on.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static Delegate cb_setSelectedProxy_Ljava_net_Proxy_;
		#pragma warning disable 0169
		static Delegate GetSetSelectedProxy_Ljava_net_Proxy_Handler ()
		{
			if (cb_setSelectedProxy_Ljava_net_Proxy_ == null)
				cb_setSelectedProxy_Ljava_net_Proxy_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSelectedProxy_Ljava_net_Proxy_);
			return cb_setSelectedProxy_Ljava_net_Proxy_;
		}

		static void n_SetSelectedProxy_Ljava_net_Proxy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The proxy reference belongs to the Java caller, so it is wrapped with DoNotTransfer
			// and not freed here.
			global::Java.Net.Proxy p0 = global::Java.Lang.Object.GetObject<Java.Net.Proxy> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSelectedProxy (p0);
		}
		#pragma warning restore 0169

		IntPtr id_setSelectedProxy_Ljava_net_Proxy_;
		public unsafe void SetSelectedProxy (Java.Net.Proxy p0)
		{
			if (id_setSelectedProxy_Ljava_net_Proxy_ == IntPtr.Zero)
				id_setSelectedProxy_Ljava_net_Proxy_ = JNIEnv.GetMethodID (class_ref, "setSelectedProxy", "(Ljava/net/Proxy;)V");
			// One-slot argument array on the stack. JNI reads it during the synchronous
			// CallVoidMethod, so it does not need to outlive the call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_setSelectedProxy_Ljava_net_Proxy_, __args);
		}

		static Delegate cb_usingProxy;
		#pragma warning disable 0169
		static Delegate GetUsingProxyHandler ()
		{
			if (cb_usingProxy == null)
				cb_usingProxy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_UsingProxy);
			return cb_usingProxy;
		}

		static bool n_UsingProxy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UsingProxy ();
		}
		#pragma warning restore 0169

		IntPtr id_usingProxy;
		public bool UsingProxy ()
		{
			if (id_usingProxy == IntPtr.Zero)
				id_usingProxy = JNIEnv.GetMethodID (class_ref, "usingProxy", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_usingProxy);
		}

	}
}
