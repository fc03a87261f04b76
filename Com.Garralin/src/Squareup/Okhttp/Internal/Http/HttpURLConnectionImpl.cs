/*
 * Exposes a Java HTTP connection class and its nested Retry enum to managed code by forwarding
 * each member across JNI through the shared `_members` table. Strings and object arguments are
 * turned into JNI handles before each call, and any local references this code creates are
 * released in `finally` blocks. Returned Java objects are wrapped with ownership of the local
 * reference handed to the wrapper. Most members call the Java implementation of this exact class
 * non-virtually. `HttpConnectionToCache` and `HttpEngine` dispatch virtually and register callback
 * connectors, so a managed subclass can override them and be reached when Java calls those
 * getters.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Java.Interop;

using Com.Garralin.Squareup.Okhttp;

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {
	/// <java-name>
	/// com/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl
	/// </java-name>
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl", DoNotGenerateAcw=true)]
	public class HttpURLConnectionImpl : global::Java.Net.HttpURLConnection, global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy {

		/// <summary>
		/// Reads and writes a Java instance field directly through its name and type signature,
		/// with no Java getter or setter involved.
		/// </summary>
		[global::Android.Runtime.Register ("httpEngineFailure")]
		protected global::Java.IO.IOException HttpEngineFailure {
			// `GetObjectValue` yields a local reference; `TransferLocalRef` lets the returned
			// wrapper own and later release it, so no explicit delete is needed here.
			get {
				const string __id = "httpEngineFailure.Ljava/io/IOException;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<global::Java.IO.IOException> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "httpEngineFailure.Ljava/io/IOException;";
				// A new local reference is made for the value so it can be passed as a
				// `JniObjectReference`; the Java field keeps its own reference once `SetValue`
				// stores it.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Released in `finally` so the local reference does not leak even when
					// `SetValue` throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Handle of the Java class looked up by `_members`; the nested `Retry` type has its own
		/// separate table and class handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Together with `ThresholdType`, this reports the Java class and managed type this wrapper
		/// is bound to, so the runtime resolves members against this class rather than a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Per-class lookup table that caches JNI class, field and method IDs by signature string;
		/// every member below goes through it, so the signature strings must match the Java
		/// declarations exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl", typeof (HttpURLConnectionImpl));
		/// <summary>
		/// Wraps an existing Java object handle; `transfer` states whether this wrapper takes over
		/// the given reference.
		/// </summary>
		protected HttpURLConnectionImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[global::Android.Runtime.Register (".ctor", "(Ljava/net/URL;Lcom/garralin/squareup/okhttp/OkHttpClient;)V", "")]
		public unsafe HttpURLConnectionImpl (global::Java.Net.URL url, global::Com.Garralin.Squareup.Okhttp.OkHttpClient client) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, for example when Java
			// created it and the managed peer is being attached, so constructing a second one must
			// be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {

				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument becomes a null JNI handle, so Java receives `null` rather than
				// the call failing on the managed side.
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((client == null) ? IntPtr.Zero : ((global::Java.Lang.Object) client).Handle);
				// Creation is split in two: `StartCreateInstance` allocates the Java object for
				// the runtime type from `GetType()`, so a managed subclass is created as its own
				// Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/squareup/okhttp/OkHttpClient;)V", GetType (), __args);
				// The handle is attached before the Java constructor runs, so any callback into
				// managed code during construction finds this peer already registered.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same signature and arguments on the object
				// allocated above.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/squareup/okhttp/OkHttpClient;)V", this, __args);
			} finally {
				// Keeps both wrappers reachable until the JNI calls finish, so their Java
				// references cannot be released while the constructor is still using the raw
				// handles.
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (client);
			}
		}

		/// <java-name>
		/// getChunkLength
		/// </java-name>
		public unsafe int ChunkLength {
			// Calls the Java getter non-virtually and returns the primitive int as is; no
			// reference handling is needed for primitive results.
			[Android.Runtime.Register ("getChunkLength", "()I", "GetGetChunkLengthHandler")]
			get {
				try {
					int __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method ("getChunkLength.()I", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <java-name>
		/// getErrorStream
		/// </java-name>
		public override unsafe global::System.IO.Stream ErrorStream {
			[Android.Runtime.Register ("getErrorStream", "()Ljava/io/InputStream;", "GetGetErrorStreamHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getErrorStream.()Ljava/io/InputStream;", this, null);
					// Wraps the Java `InputStream` as a `System.IO.Stream`; reads on it go back
					// through JNI to the Java stream.
					return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <java-name>
		/// getFixedContentLength
		/// </java-name>
		public unsafe long FixedContentLength {
			[Android.Runtime.Register ("getFixedContentLength", "()J", "GetGetFixedContentLengthHandler")]
			get {
				try {
					long __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method ("getFixedContentLength.()J", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <java-name>
		/// getHeaderFields
		/// </java-name>
		public override unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> HeaderFields {
			// Returns a dictionary view over the Java `Map`; lookups and enumeration are forwarded
			// to the Java object rather than copied up front.
			[Android.Runtime.Register ("getHeaderFields", "()Ljava/util/Map;", "GetGetHeaderFieldsHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getHeaderFields.()Ljava/util/Map;", this, null);
					return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector delegate, created once on first request and reused for every later
		/// registration.
		/// </summary>
		static Delegate cb_getHttpConnectionToCache;
#pragma warning disable 0169
		/// <summary>
		/// Named in the `Register` attribute below; the runtime calls it to get the native entry
		/// point when Java invokes `getHttpConnectionToCache` on a managed subclass.
		/// </summary>
		static Delegate GetGetHttpConnectionToCacheHandler ()
		{
			if (cb_getHttpConnectionToCache == null)
				cb_getHttpConnectionToCache = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHttpConnectionToCache);
			return cb_getHttpConnectionToCache;
		}

		/// <summary>
		/// Native entry point called from Java with the JNI environment and the Java `this` handle.
		/// </summary>
		static IntPtr n_GetHttpConnectionToCache (IntPtr jnienv, IntPtr native__this)
		{
			// `DoNotTransfer` is used because Java still owns the incoming `this` reference; the
			// lookup returns the existing managed peer.
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so a managed override supplies the result; a
			// fresh local reference is returned for Java to own.
			return JNIEnv.ToLocalJniHandle (__this.HttpConnectionToCache);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Net.HttpURLConnection HttpConnectionToCache {
			[Android.Runtime.Register ("getHttpConnectionToCache", "()Ljava/net/HttpURLConnection;", "GetGetHttpConnectionToCacheHandler")]
			get {
				const string __id = "getHttpConnectionToCache.()Ljava/net/HttpURLConnection;";
				try {
					// Virtual dispatch, unlike the non-virtual members, so a Java-side subclass
					// override of this getter is the one that runs.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getHttpEngine;
#pragma warning disable 0169
		static Delegate GetGetHttpEngineHandler ()
		{
			if (cb_getHttpEngine == null)
				cb_getHttpEngine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHttpEngine);
			return cb_getHttpEngine;
		}

		static IntPtr n_GetHttpEngine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same pattern as the cache connector: look up the managed peer, call the possibly
			// overridden property, and return a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.HttpEngine);
		}
#pragma warning restore 0169

		/// <java-name>
		/// getHttpEngine
		/// </java-name>
		public virtual unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine HttpEngine {
			// Overridable in managed subclasses; the connector handler named here is what links a
			// Java call back to that override.
			[Android.Runtime.Register ("getHttpEngine", "()Lcom/garralin/squareup/okhttp/internal/http/HttpEngine;", "GetGetHttpEngineHandler")]
			get {
				const string __id = "getHttpEngine.()Lcom/garralin/squareup/okhttp/internal/http/HttpEngine;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <java-name>
		/// getInputStream
		/// </java-name>
		public override unsafe global::System.IO.Stream InputStream {
			// The Java object is wrapped as a managed `Stream`; the local reference passes to the
			// wrapper through `TransferLocalRef`.
			[Android.Runtime.Register ("getInputStream", "()Ljava/io/InputStream;", "GetGetInputStreamHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getInputStream.()Ljava/io/InputStream;", this, null);
					return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <java.name>
		/// getOutputStream
		/// </java.name>
		public override unsafe global::System.IO.Stream OutputStream {
			[Android.Runtime.Register ("getOutputStream", "()Ljava/io/OutputStream;", "GetGetOutputStreamHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getOutputStream.()Ljava/io/OutputStream;", this, null);
					// Output is wrapped as a managed `Stream` whose writes are forwarded to the
					// Java `OutputStream`.
					return global::Android.Runtime.OutputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <java.name>
		/// getPermission
		/// </java.name>
		public override unsafe global::Java.Security.Permission Permission {
			[Android.Runtime.Register ("getPermission", "()Ljava/security/Permission;", "GetGetPermissionHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPermission.()Ljava/security/Permission;", this, null);
					// Returns the Java `Permission` object as a wrapper that owns the returned
					// local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Security.Permission> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <java.name>
		/// getRequestProperties
		/// </java.name>
		public override unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> RequestProperties {
			[Android.Runtime.Register ("getRequestProperties", "()Ljava/util/Map;", "GetGetRequestPropertiesHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getRequestProperties.()Ljava/util/Map;", this, null);
					// Forwards to the Java getter for the request property map and returns a
					// dictionary view of the result.
					return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <java.name>
		/// addRequestProperty
		/// </java.name>
		[global::Android.Runtime.Register ("addRequestProperty", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public sealed override unsafe void AddRequestProperty (string field, string value)
		{
			// Both strings are converted to Java strings before the call; each conversion creates
			// a local reference that must be deleted afterwards.
			IntPtr native_field = JNIEnv.NewString (field);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_field);
				__args [1] = new JniArgumentValue (native_value);
				// Called non-virtually, so the Java implementation of this exact class runs even
				// if the Java object is of a subclass.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("addRequestProperty.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both local references are released in `finally`, so they are freed on success
				// and on a Java exception alike.
				JNIEnv.DeleteLocalRef (native_field);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <java.name>
		/// connect
		/// </java.name>
		[global::Android.Runtime.Register ("connect", "()V", "")]
		public sealed override unsafe void Connect ()
		{
			try {
				// There is no argument marshalling, so the call is forwarded non-virtually with a
				// null argument pointer.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("connect.()V", this, null);
			} finally {
			}
		}

		/// <java.name>
		/// disconnect
		/// </java.name>
		[global::Android.Runtime.Register ("disconnect", "()V", "")]
		public sealed override unsafe void Disconnect ()
		{
			try {
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("disconnect.()V", this, null);
			} finally {
			}
		}

		/// <java-name>
		/// getHeaderField
		/// </java-name>
		[Android.Runtime.Register ("getHeaderField", "(I)Ljava/lang/String;", "")]
		public sealed override unsafe string GetHeaderField (int position)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int position is passed by value; there is no reference to release
				// afterwards.
				__args [0] = new JniArgumentValue (position);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getHeaderField.(I)Ljava/lang/String;", this, __args);
				// `GetString` copies the Java string into a managed string and releases the local
				// reference; a null Java result gives a null string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <java-name>
		/// getHeaderField
		/// </java-name>
		[Android.Runtime.Register ("getHeaderField", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public sealed override unsafe string GetHeaderField (string fieldName)
		{
			// The header name is converted to a Java string for the lookup and freed in `finally`.
			IntPtr native_fieldName = JNIEnv.NewString (fieldName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_fieldName);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getHeaderField.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_fieldName);
			}
		}

		/// <java.name>
		/// getHeaderFieldKey
		/// </java.name>
		[global::Android.Runtime.Register ("getHeaderFieldKey", "(I)Ljava/lang/String;", "")]
		public sealed override unsafe string GetHeaderFieldKey (int position)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (position);
				// Same shape as the index-based `GetHeaderField`, but it returns the key at that
				// position instead of the value.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getHeaderFieldKey.(I)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <java-name>
		/// getRequestProperty
		/// </java-name>
		[Android.Runtime.Register ("getRequestProperty", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public sealed override unsafe string GetRequestProperty (string field)
		{
			IntPtr native_field = JNIEnv.NewString (field);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_field);
				// The Java string result is copied into a managed string and its local reference
				// is released by `GetString`.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getRequestProperty.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_field);
			}
		}

		/// <java.name>
		/// setRequestProperty
		/// </java.name>
		[global::Android.Runtime.Register ("setRequestProperty", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public sealed override unsafe void SetRequestProperty (string field, string newValue)
		{
			IntPtr native_field = JNIEnv.NewString (field);
			// Both strings are converted before the `try`, so the `finally` can always delete both
			// references once the call returns.
			IntPtr native_newValue = JNIEnv.NewString (newValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_field);
				__args [1] = new JniArgumentValue (native_newValue);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setRequestProperty.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_field);
				JNIEnv.DeleteLocalRef (native_newValue);
			}
		}

		/// <java.name>
		/// setSelectedProxy
		/// </java.name>
		[Android.Runtime.Register ("setSelectedProxy", "(Ljava/net/Proxy;)V", "")]
		public unsafe void SetSelectedProxy (global::Java.Net.Proxy proxy)
		{
			try {

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null proxy is passed to Java as a null handle.
				__args [0] = new JniArgumentValue ((proxy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) proxy).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSelectedProxy.(Ljava/net/Proxy;)V", this, __args);
			} finally {
				// Keeps the proxy wrapper alive until the JNI call has returned, since only its
				// raw handle was passed.
				global::System.GC.KeepAlive (proxy);
			}
		}

		/// <java.name>
		/// usingProxy
		/// </java.name>
		[global::Android.Runtime.Register ("usingProxy", "()Z", "")]
		public sealed override unsafe bool UsingProxy ()
		{
				try {
					// The Java boolean is returned directly as a managed `bool`.
					bool __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod("usingProxy.()Z", this, null);
					return __rm;
				} finally {
				}
		}

		/// <summary>
		/// Wrapper for a Java enum nested in the connection class, with its own `_members` table
		/// keyed by the nested class name.
		/// </summary>
		[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry", DoNotGenerateAcw=true)]
		public sealed class Retry : global::Java.Lang.Enum {

			[global::Android.Runtime.Register ("DIFFERENT_CONNECTION")]
			public static global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry DifferentConnection {
				get {
					const string __id = "DIFFERENT_CONNECTION.Lcom/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry;";
					// Each access reads the Java static field again and returns the wrapper for
					// that constant.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("NONE")]
			public static global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry None {
				get {
					const string __id = "NONE.Lcom/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SAME_CONNECTION")]
			public static global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry SameConnection {
				get {
					const string __id = "SAME_CONNECTION.Lcom/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps an existing Java enum instance; it is only reached through the static
			/// accessors and methods below.
			/// </summary>
			internal Retry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry;", "")]
			public static unsafe global::Java.Lang.Enum ValueOf (string name)
			{
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls Java's static `valueOf` with the converted name; the name's local
					// reference is deleted in `finally`.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry;", __args);
					// The result is wrapped as a general `Java.Lang.Enum` rather than as `Retry`.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Enum> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lcom/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry;", "")]
			public static unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry[] Values ()
			{
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry;", null);
					// `GetArray` copies the Java array into a managed `Retry` array and releases
					// the array's local reference.
					return (global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpURLConnectionImpl.Retry));
				} finally {
				}
			}

			/// <summary>
			/// Separate table for the nested Java class, used by the enum's static field reads and
			/// static method calls above.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/HttpURLConnectionImpl$Retry", typeof (Retry));
		}
	}
}
