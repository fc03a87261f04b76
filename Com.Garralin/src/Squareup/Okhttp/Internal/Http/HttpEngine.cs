/*
 * Wraps a Java HTTP engine object so managed code can drive it through JNI. Each property and
 * method looks up a Java member by its "name.signature" string in the shared `_members` table,
 * calls it on the peer object, and turns any returned local reference into a managed wrapper or
 * string. The protected properties read and write Java instance fields directly. Members declared
 * virtual use virtual dispatch, so an overriding subclass is reached; the others call this class's
 * own Java code nonvirtually. For each overridable member, a static handler builds and caches a
 * delegate that Java calls to reach a managed override.
 */
using System;
using System.IO;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/HttpEngine", DoNotGenerateAcw=true)]
	public class HttpEngine : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/field[@name='HTTP_CONTINUE']"
		[Register ("HTTP_CONTINUE")]
		public const int HttpContinue = (int) 100;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/field[@name='client']"
		[Register ("client")]
		protected global::Com.Garralin.Squareup.Okhttp.OkHttpClient Client {
			// The field read yields a local reference. TransferLocalRef hands it to GetObject,
			// which releases it after finding or creating the managed wrapper, so no reference
			// leaks per read.
			get { return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.OkHttpClient> (_members.InstanceFields.GetObjectValue ("client.Lcom/garralin/squareup/okhttp/OkHttpClient;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// ToLocalJniHandle creates a fresh local reference for the value. A null value
				// produces IntPtr.Zero, which stores Java null in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The key is the field name, a dot, and its JNI type descriptor. The
					// descriptor must match the Java field's declared type exactly, or the field
					// lookup fails.
					_members.InstanceFields.SetValue ("client.Lcom/garralin/squareup/okhttp/OkHttpClient;", this, new JniObjectReference (native_value));
				} finally {
					// The temporary local reference is deleted even when SetValue throws. The Java
					// field holds its own reference, and repeated writes do not fill the JNI local
					// reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/field[@name='method']"
		[Register ("method")]
		protected string Method {
			// GetString copies the Java string into a managed string and, because of
			// TransferLocalRef, releases the local reference it was given.
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("method.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// NewString allocates a Java string holding a copy of the managed text. The local
				// reference exists only for the SetValue call.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("method.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					// The string stays reachable through the Java field after this local reference
					// is deleted.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/field[@name='policy']"
		[Register ("policy")]
		protected global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy Policy {
			// The requested type is an interface, so GetObject returns the runtime's wrapper for
			// whatever Java object the field holds.
			get { return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.IPolicy> (_members.InstanceFields.GetObjectValue ("policy.Lcom/garralin/squareup/okhttp/internal/http/Policy;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// The same create, store and delete pattern as the Client setter, here for an
				// interface-typed field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("policy.Lcom/garralin/squareup/okhttp/internal/http/Policy;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/field[@name='routeSelector']"
		[Register ("routeSelector")]
		protected global::Com.Garralin.Squareup.Okhttp.Internal.Http.RouteSelector RouteSelector {
			// This read follows the same ownership rule as Client: the local reference is consumed
			// by GetObject.
			get { return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.RouteSelector> (_members.InstanceFields.GetObjectValue ("routeSelector.Lcom/garralin/squareup/okhttp/internal/http/RouteSelector;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// The temporary reference is deleted in the finally after SetValue stores it in
				// the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("routeSelector.Lcom/garralin/squareup/okhttp/internal/http/RouteSelector;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// `new` hides the inherited class_ref. It returns the JNI class handle for this Java
		/// class, not for java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's member table makes helpers inherited from Java.Lang.Object
		/// resolve names against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Along with ThresholdType, this tells the runtime where this binding's own type ends. The
		/// runtime can then tell an exact instance from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This is the only constructor, and it adopts an existing Java object. `transfer` states
		/// whether the wrapper takes ownership of javaReference or only refers to it, so instances
		/// come from Java-side references.
		/// </summary>
		protected HttpEngine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getCacheResponse' and count(parameter)=0]"
		public unsafe global::Java.Net.CacheResponse CacheResponse {
			// Register ties the getter to the Java method name and JNI signature. The signature
			// says the method takes no arguments and returns java.net.CacheResponse.
			[Register ("getCacheResponse", "()Ljava/net/CacheResponse;", "GetGetCacheResponseHandler")]
			get {
				const string __id = "getCacheResponse.()Ljava/net/CacheResponse;";
				try {
					// A nonvirtual call runs HttpEngine's own Java implementation even on a
					// subclass instance. The null argument pointer means no parameters.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Ownership of the returned local reference passes to GetObject, which
					// releases it once the wrapper exists.
					return global::Java.Lang.Object.GetObject<global::Java.Net.CacheResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getConnection' and count(parameter)=0]"
		public unsafe global::Com.Garralin.Squareup.Okhttp.Connection Connection {
			[Register ("getConnection", "()Lcom/garralin/squareup/okhttp/Connection;", "GetGetConnectionHandler")]
			get {
				const string __id = "getConnection.()Lcom/garralin/squareup/okhttp/Connection;";
				try {
					// This is called nonvirtually, like CacheResponse, so a Java override of
					// getConnection is not reached through this property.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The returned local reference is consumed here. The caller receives only the
					// managed Connection wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Connection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getDefaultUserAgent' and count(parameter)=0]"
		public static unsafe string DefaultUserAgent {
			[Register ("getDefaultUserAgent", "()Ljava/lang/String;", "GetGetDefaultUserAgentHandler")]
			get {
				const string __id = "getDefaultUserAgent.()Ljava/lang/String;";
				try {
					// A static Java method is invoked through StaticMethods with no target
					// instance, so the property works without any HttpEngine object.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// The Java string is copied into a managed string, and its local reference is
					// released.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='hasResponse' and count(parameter)=0]"
		public unsafe bool HasResponse {
			[Register ("hasResponse", "()Z", "GetHasResponseHandler")]
			get {
				const string __id = "hasResponse.()Z";
				try {
					// A JNI boolean comes back by value. There is no reference to release, so the
					// result is returned directly.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='hasResponseBody' and count(parameter)=0]"
		public unsafe bool HasResponseBody {
			[Register ("hasResponseBody", "()Z", "GetHasResponseBodyHandler")]
			get {
				const string __id = "hasResponseBody.()Z";
				try {
					// Like HasResponse, this is a nonvirtual boolean call with nothing to clean
					// up.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getRequestBody' and count(parameter)=0]"
		public unsafe global::System.IO.Stream RequestBody {
			[Register ("getRequestBody", "()Ljava/io/OutputStream;", "GetGetRequestBodyHandler")]
			get {
				const string __id = "getRequestBody.()Ljava/io/OutputStream;";
				try {
					// The Java method returns a java.io.OutputStream, as the signature at the
					// Register line shows.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// OutputStreamInvoker presents the Java stream as a System.IO.Stream. Writes
					// and flushes on it are forwarded over JNI to the Java object.
					return global::Android.Runtime.OutputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getRequestHeaders' and count(parameter)=0]"
		public unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Http.RequestHeaders RequestHeaders {
			[Register ("getRequestHeaders", "()Lcom/garralin/squareup/okhttp/internal/http/RequestHeaders;", "GetGetRequestHeadersHandler")]
			get {
				const string __id = "getRequestHeaders.()Lcom/garralin/squareup/okhttp/internal/http/RequestHeaders;";
				try {
					// This getter makes the same nonvirtual object call as the other getters.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The local reference is handed to the wrapper lookup and released there.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.RequestHeaders> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getResponseBody' and count(parameter)=0]"
		public unsafe global::System.IO.Stream ResponseBody {
			[Register ("getResponseBody", "()Ljava/io/InputStream;", "GetGetResponseBodyHandler")]
			get {
				const string __id = "getResponseBody.()Ljava/io/InputStream;";
				try {
					// The Java result is a java.io.InputStream.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// InputStreamInvoker exposes the Java stream as a readable System.IO.Stream.
					// Each read is forwarded over JNI.
					return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getResponseCode' and count(parameter)=0]"
		public unsafe int ResponseCode {
			[Register ("getResponseCode", "()I", "GetGetResponseCodeHandler")]
			get {
				const string __id = "getResponseCode.()I";
				try {
					// The Java int arrives unchanged as a managed int. This wrapper adds no range
					// check or conversion.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getResponseHeaders' and count(parameter)=0]"
		public unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders ResponseHeaders {
			[Register ("getResponseHeaders", "()Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;", "GetGetResponseHeadersHandler")]
			get {
				const string __id = "getResponseHeaders.()Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;";
				try {
					// This getter also uses a nonvirtual call, so a Java override of
					// getResponseHeaders is not reached here.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getTunnelConfig' and count(parameter)=0]"
		protected virtual unsafe global::Com.Garralin.Squareup.Okhttp.TunnelRequest TunnelConfig {
			[Register ("getTunnelConfig", "()Lcom/garralin/squareup/okhttp/TunnelRequest;", "GetGetTunnelConfigHandler")]
			get {
				const string __id = "getTunnelConfig.()Lcom/garralin/squareup/okhttp/TunnelRequest;";
				try {
					// Virtual dispatch reaches a Java subclass override, or a managed override
					// registered through GetGetTunnelConfigHandler.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned local reference is consumed by GetObject.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.TunnelRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getUri' and count(parameter)=0]"
		public virtual unsafe global::Java.Net.URI Uri {
			[Register ("getUri", "()Ljava/net/URI;", "GetGetUriHandler")]
			get {
				const string __id = "getUri.()Ljava/net/URI;";
				try {
					// Like TunnelConfig, this uses virtual dispatch. Java-side calls to getUri
					// reach a managed override through n_GetUri.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.URI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='acceptCacheResponseType' and count(parameter)=1 and parameter[1][@type='java.net.CacheResponse']]"
		[Register ("acceptCacheResponseType", "(Ljava/net/CacheResponse;)Z", "GetAcceptCacheResponseType_Ljava_net_CacheResponse_Handler")]
		protected virtual unsafe bool AcceptCacheResponseType (global::Java.Net.CacheResponse cacheResponse)
		{
			const string __id = "acceptCacheResponseType.(Ljava/net/CacheResponse;)Z";
			try {
				// stackalloc reserves one argument slot on the stack. The slot is valid only
				// during this call, which is enough because JNI reads it synchronously.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null cacheResponse is passed as IntPtr.Zero, which Java sees as null.
				// Otherwise the wrapper's existing handle is passed without creating a new
				// reference.
				__args [0] = new JniArgumentValue ((cacheResponse == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cacheResponse).Handle);
				// Virtual dispatch lets an overriding subclass decide the boolean result.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// KeepAlive keeps the argument's wrapper reachable until the JNI call returns.
				// Otherwise it could be finalized and its handle freed while Java is still using
				// it.
				GC.KeepAlive (cacheResponse);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='automaticallyReleaseConnectionToPool' and count(parameter)=0]"
		[Register ("automaticallyReleaseConnectionToPool", "()V", "")]
		public unsafe void AutomaticallyReleaseConnectionToPool ()
		{
			const string __id = "automaticallyReleaseConnectionToPool.()V";
			try {
				// A nonvirtual void call with no arguments; the Java method's effect is the only
				// outcome.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()V", "")]
		protected unsafe void Connect ()
		{
			const string __id = "connect.()V";
			try {
				// Connect is protected and nonvirtual, so subclasses can call it but cannot
				// redirect it through this wrapper.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='connected' and count(parameter)=1 and parameter[1][@type='com.garralin.squareup.okhttp.Connection']]"
		[Register ("connected", "(Lcom/garralin/squareup/okhttp/Connection;)V", "GetConnected_Lcom_garralin_squareup_okhttp_Connection_Handler")]
		protected virtual unsafe void Connected (global::Com.Garralin.Squareup.Okhttp.Connection connection)
		{
			const string __id = "connected.(Lcom/garralin/squareup/okhttp/Connection;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The handle is taken directly from the wrapper, and null becomes a Java null
				// argument.
				__args [0] = new JniArgumentValue ((connection == null) ? IntPtr.Zero : ((global::Java.Lang.Object) connection).Handle);
				// Virtual dispatch lets a managed override of Connected run, through
				// n_Connected_Lcom_garralin_squareup_okhttp_Connection_.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The connection wrapper is kept alive until Java has finished using its handle.
				GC.KeepAlive (connection);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='getOriginAddress' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[Register ("getOriginAddress", "(Ljava/net/URL;)Ljava/lang/String;", "")]
		public static unsafe string GetOriginAddress (global::Java.Net.URL url)
		{
			const string __id = "getOriginAddress.(Ljava/net/URL;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// This static method receives its URL as the only argument slot.
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The Java string result is copied to a managed string and its local reference
				// released. A null Java result gives a null string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (url);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='includeAuthorityInRequestLine' and count(parameter)=0]"
		[Register ("includeAuthorityInRequestLine", "()Z", "GetIncludeAuthorityInRequestLineHandler")]
		protected virtual unsafe bool IncludeAuthorityInRequestLine ()
		{
			const string __id = "includeAuthorityInRequestLine.()Z";
			try {
				// Virtual dispatch lets an overriding subclass change the boolean result.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='readResponse' and count(parameter)=0]"
		[Register ("readResponse", "()V", "")]
		public unsafe void ReadResponse ()
		{
			const string __id = "readResponse.()V";
			try {
				// ReadResponse is a nonvirtual call into this class's Java implementation.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='receiveHeaders' and count(parameter)=1 and parameter[1][@type='com.garralin.squareup.okhttp.internal.http.RawHeaders']]"
		[Register ("receiveHeaders", "(Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;)V", "GetReceiveHeaders_Lcom_garralin_squareup_okhttp_internal_http_RawHeaders_Handler")]
		public virtual unsafe void ReceiveHeaders (global::Com.Garralin.Squareup.Okhttp.Internal.Http.RawHeaders headers)
		{
			const string __id = "receiveHeaders.(Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The headers wrapper's handle is passed as is, or zero for null.
				__args [0] = new JniArgumentValue ((headers == null) ? IntPtr.Zero : ((global::Java.Lang.Object) headers).Handle);
				// Virtual dispatch lets a managed override registered through the ReceiveHeaders
				// handler run.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (headers);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='release' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("release", "(Z)V", "")]
		public unsafe void Release (bool streamCanceled)
		{
			const string __id = "release.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool is packed straight into the JNI argument as a jboolean. It holds no
				// reference, so no KeepAlive is needed.
				__args [0] = new JniArgumentValue (streamCanceled);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='requestPath' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[Register ("requestPath", "(Ljava/net/URL;)Ljava/lang/String;", "")]
		public static unsafe string RequestPath (global::Java.Net.URL url)
		{
			const string __id = "requestPath.(Ljava/net/URL;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				// This follows the same static call and string conversion pattern as
				// GetOriginAddress.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (url);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='sendRequest' and count(parameter)=0]"
		[Register ("sendRequest", "()V", "")]
		public unsafe void SendRequest ()
		{
			const string __id = "sendRequest.()V";
			try {
				// SendRequest is a nonvirtual call into this class's Java code.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpEngine']/method[@name='writingRequestHeaders' and count(parameter)=0]"
		[Register ("writingRequestHeaders", "()V", "GetWritingRequestHeadersHandler")]
		public virtual unsafe void WritingRequestHeaders ()
		{
			const string __id = "writingRequestHeaders.()V";
			try {
				// Virtual dispatch lets a managed override of WritingRequestHeaders run when Java
				// calls the method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// This static field holds the callback delegate once created. The field keeps the delegate
		/// reachable while Java holds a pointer to it.
		/// </summary>
		static Delegate cb_getTunnelConfig;
#pragma warning disable 0169
		/// <summary>
		/// The method name matches the connector string in the TunnelConfig Register attribute. The
		/// runtime calls it to get the native implementation that routes Java's getTunnelConfig to
		/// managed code.
		/// </summary>
		static Delegate GetGetTunnelConfigHandler ()
		{
			// The delegate is built on first request and reused on every later request.
			// JNINativeWrapper wraps it so managed exceptions are handled at the JNI boundary.
			if (cb_getTunnelConfig == null)
				cb_getTunnelConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTunnelConfig);
			return cb_getTunnelConfig;
		}

		/// <summary>
		/// Java calls this when getTunnelConfig runs on an object with a managed override.
		/// DoNotTransfer is used because native__this belongs to the calling JNI frame.
		/// </summary>
		static IntPtr n_GetTunnelConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new local reference that Java receives as the return
			// value. A null result becomes Java null.
			return JNIEnv.ToLocalJniHandle (__this.TunnelConfig);
		}
#pragma warning restore 0169

		/// <summary>
		/// This caches the delegate for the getUri callback, following the same pattern as
		/// cb_getTunnelConfig.
		/// </summary>
		static Delegate cb_getUri;
#pragma warning disable 0169
		static Delegate GetGetUriHandler ()
		{
			// The delegate is created once and stays referenced by cb_getUri for later
			// registrations.
			if (cb_getUri == null)
				cb_getUri = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUri);
			return cb_getUri;
		}

		static IntPtr n_GetUri (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The virtual Uri property runs, so a managed override supplies the value returned to
			// Java.
			return JNIEnv.ToLocalJniHandle (__this.Uri);
		}
#pragma warning restore 0169

		/// <summary>
		/// This caches the delegate for acceptCacheResponseType callbacks from Java.
		/// </summary>
		static Delegate cb_acceptCacheResponseType_Ljava_net_CacheResponse_;
#pragma warning disable 0169
		static Delegate GetAcceptCacheResponseType_Ljava_net_CacheResponse_Handler ()
		{
			if (cb_acceptCacheResponseType_Ljava_net_CacheResponse_ == null)
				cb_acceptCacheResponseType_Ljava_net_CacheResponse_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AcceptCacheResponseType_Ljava_net_CacheResponse_);
			return cb_acceptCacheResponseType_Ljava_net_CacheResponse_;
		}

		/// <summary>
		/// The delegate's signature is (env, this, argument) returning bool, matching the Java
		/// method's one-object-parameter boolean signature.
		/// </summary>
		static bool n_AcceptCacheResponseType_Ljava_net_CacheResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cacheResponse)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument reference belongs to Java's frame, so DoNotTransfer wraps it without
			// taking ownership.
			global::Java.Net.CacheResponse cacheResponse = global::Java.Lang.Object.GetObject<global::Java.Net.CacheResponse> (native_cacheResponse, JniHandleOwnership.DoNotTransfer);
			// The virtual method runs, so the most-derived managed override decides the boolean
			// handed back to Java.
			bool __ret = __this.AcceptCacheResponseType (cacheResponse);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// This caches the delegate for the connected callback.
		/// </summary>
		static Delegate cb_connected_Lcom_garralin_squareup_okhttp_Connection_;
#pragma warning disable 0169
		static Delegate GetConnected_Lcom_garralin_squareup_okhttp_Connection_Handler ()
		{
			// The Action type matches a void Java method with one object parameter.
			if (cb_connected_Lcom_garralin_squareup_okhttp_Connection_ == null)
				cb_connected_Lcom_garralin_squareup_okhttp_Connection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Connected_Lcom_garralin_squareup_okhttp_Connection_);
			return cb_connected_Lcom_garralin_squareup_okhttp_Connection_;
		}

		static void n_Connected_Lcom_garralin_squareup_okhttp_Connection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_connection)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Connection wrapper is obtained without taking ownership of Java's reference.
			global::Com.Garralin.Squareup.Okhttp.Connection connection = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Connection> (native_connection, JniHandleOwnership.DoNotTransfer);
			__this.Connected (connection);
		}
#pragma warning restore 0169

		/// <summary>
		/// This caches the delegate for includeAuthorityInRequestLine callbacks.
		/// </summary>
		static Delegate cb_includeAuthorityInRequestLine;
#pragma warning disable 0169
		static Delegate GetIncludeAuthorityInRequestLineHandler ()
		{
			if (cb_includeAuthorityInRequestLine == null)
				cb_includeAuthorityInRequestLine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IncludeAuthorityInRequestLine);
			return cb_includeAuthorityInRequestLine;
		}

		static bool n_IncludeAuthorityInRequestLine (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed virtual result is returned to Java as a jboolean.
			return __this.IncludeAuthorityInRequestLine ();
		}
#pragma warning restore 0169

		/// <summary>
		/// This caches the delegate for receiveHeaders callbacks.
		/// </summary>
		static Delegate cb_receiveHeaders_Lcom_garralin_squareup_okhttp_internal_http_RawHeaders_;
#pragma warning disable 0169
		static Delegate GetReceiveHeaders_Lcom_garralin_squareup_okhttp_internal_http_RawHeaders_Handler ()
		{
			if (cb_receiveHeaders_Lcom_garralin_squareup_okhttp_internal_http_RawHeaders_ == null)
				cb_receiveHeaders_Lcom_garralin_squareup_okhttp_internal_http_RawHeaders_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReceiveHeaders_Lcom_garralin_squareup_okhttp_internal_http_RawHeaders_);
			return cb_receiveHeaders_Lcom_garralin_squareup_okhttp_internal_http_RawHeaders_;
		}

		static void n_ReceiveHeaders_Lcom_garralin_squareup_okhttp_internal_http_RawHeaders_ (IntPtr jnienv, IntPtr native__this, IntPtr native_headers)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The RawHeaders reference is borrowed from the calling Java frame and not released
			// here.
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.RawHeaders headers = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.RawHeaders> (native_headers, JniHandleOwnership.DoNotTransfer);
			__this.ReceiveHeaders (headers);
		}
#pragma warning restore 0169

		/// <summary>
		/// This caches the delegate for the no-argument writingRequestHeaders callback.
		/// </summary>
		static Delegate cb_writingRequestHeaders;
#pragma warning disable 0169
		static Delegate GetWritingRequestHeadersHandler ()
		{
			if (cb_writingRequestHeaders == null)
				cb_writingRequestHeaders = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_WritingRequestHeaders);
			return cb_writingRequestHeaders;
		}

		static void n_WritingRequestHeaders (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatch reaches the managed override. The base implementation calls back into Java
			// through InvokeVirtualVoidMethod.
			__this.WritingRequestHeaders ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Every "name.signature" string used in this class is resolved against this Java class
		/// through this table. That covers both instance and static members.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/HttpEngine", typeof (HttpEngine));
	}
}
