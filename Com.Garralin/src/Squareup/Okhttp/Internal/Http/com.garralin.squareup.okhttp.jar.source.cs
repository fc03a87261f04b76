/*
 * Exposes two Java classes to managed code as thin peers: ResponseHeaders, whose getters and
 * methods read and change response header data held on the Java side, and RouteSelector, whose
 * HasNext and Next calls hand out Connection objects. Each class keeps a static JniPeerMembers
 * that resolves and caches the Java class and its method IDs. Every member packs its arguments
 * into a stack-allocated JniArgumentValue array, invokes the Java method through that cache, and
 * wraps whatever reference comes back. Apart from the Java handle, nothing is stored on the
 * managed side, so every property read is a fresh JNI call.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {
	/// <summary>
	/// Binds this managed type to the named Java class; DoNotGenerateAcw=true means no Android
	/// callable wrapper is produced, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/ResponseHeaders", DoNotGenerateAcw=true)]
	public sealed class ResponseHeaders : global::Java.Lang.Object {
		/// <summary>
		/// Shared by every member below: it looks up the Java class once and caches method IDs
		/// under keys of the form "name.signature", for example "getEtag.()Ljava/lang/String;".
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/ResponseHeaders", typeof (ResponseHeaders));

		/// <summary>
		/// Hides the base class_ref so that code reaching this type gets the handle of this Java
		/// class rather than that of java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the static _members makes every instance resolve methods against the same
		/// cached class data.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares the threshold class and type with the object's actual type to
		/// decide how calls are dispatched; both point at this class itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java reference instead of creating a Java object;
		/// GetObject&lt;ResponseHeaders&gt; in Combine uses this path to wrap returned references,
		/// and transfer says who releases the reference.
		/// </summary>
		internal ResponseHeaders (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The signature string must match the Java constructor exactly, (URI, RawHeaders)
		/// returning void, or the method lookup fails at run time.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/net/URI;Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;)V", "")]
		public unsafe ResponseHeaders (global::Java.Net.URI uri, global::Com.Garralin.Squareup.Okhttp.Internal.Http.RawHeaders headers) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created this object and activated the
			// managed peer; building a second Java object here would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Two slots, in the same order as the Java parameters; the array lives on the
				// stack only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument is passed to Java as a null reference (IntPtr.Zero) rather than
				// throwing on the managed side.
				__args [0] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				__args [1] = new JniArgumentValue ((headers == null) ? IntPtr.Zero : headers.Handle);
				// StartCreateInstance allocates the Java object, SetHandle binds it to this
				// wrapper, and FinishCreateInstance then runs the constructor. The handle is bound
				// before the constructor runs, so any callback into managed code during
				// construction finds this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URI;Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;)V", this.GetType (), __args);
				// TransferLocalRef lets the wrapper take over the local reference and replace it
				// with a reference it owns, so the caller must not delete __r.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URI;Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;)V", this, __args);
			} finally {
				// Keeps the managed argument wrappers reachable until the JNI call has returned,
				// so a finalizer cannot release their Java handles while Java is still using them.
				global::System.GC.KeepAlive (uri);
				global::System.GC.KeepAlive (headers);
			}
		}

		/// <summary>
		/// There is no caching: each read calls getConnection on the Java object, so two reads can
		/// differ if the Java state has changed between them.
		/// </summary>
		public unsafe string Connection {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getConnection' and count(parameter)=0]"
			[Android.Runtime.Register ("getConnection", "()Ljava/lang/String;", "GetGetConnectionHandler")]
			get {
				try {
					// InvokeAbstractObjectMethod dispatches virtually through the cached method
					// ID; null is passed because the method takes no arguments.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getConnection.()Ljava/lang/String;", this, null);
					// Converts the returned java.lang.String to a .NET string and frees the local
					// reference because of TransferLocalRef.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string ContentEncoding {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getContentEncoding' and count(parameter)=0]"
			[Android.Runtime.Register ("getContentEncoding", "()Ljava/lang/String;", "GetGetContentEncodingHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getContentEncoding.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// A JNI int comes back as a plain value, so there is no reference to wrap or free, unlike
		/// the string getters.
		/// </summary>
		public unsafe int ContentLength {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getContentLength' and count(parameter)=0]"
			[Android.Runtime.Register ("getContentLength", "()I", "GetGetContentLengthHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("getContentLength.()I", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe string Etag {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getEtag' and count(parameter)=0]"
			[Android.Runtime.Register ("getEtag", "()Ljava/lang/String;", "GetGetEtagHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getEtag.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Wraps the returned java.util.Date in a managed peer that now owns the reference; the
		/// value is a Java Date, not a System.DateTime.
		/// </summary>
		public unsafe global::Java.Util.Date Expires {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getExpires' and count(parameter)=0]"
			[Android.Runtime.Register ("getExpires", "()Ljava/util/Date;", "GetGetExpiresHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getExpires.()Ljava/util/Date;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// A boolean result is returned directly from the JNI call, with no marshalling step.
		/// </summary>
		public unsafe bool HasConnectionClose {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='hasConnectionClose' and count(parameter)=0]"
			[Android.Runtime.Register ("hasConnectionClose", "()Z", "GetHasConnectionCloseHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("hasConnectionClose.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe bool HasVaryAll {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='hasVaryAll' and count(parameter)=0]"
			[Android.Runtime.Register ("hasVaryAll", "()Z", "GetHasVaryAllHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("hasVaryAll.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// The RawHeaders returned is a wrapper around whatever object the Java getter hands back,
		/// so any changes made through it act on that Java object.
		/// </summary>
		public unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Http.RawHeaders Headers {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getHeaders' and count(parameter)=0]"
			[Android.Runtime.Register ("getHeaders", "()Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;", "GetGetHeadersHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getHeaders.()Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.RawHeaders> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe bool IsChunked {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='isChunked' and count(parameter)=0]"
			[Android.Runtime.Register ("isChunked", "()Z", "GetIsChunkedHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isChunked.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe bool IsContentEncodingGzip {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='isContentEncodingGzip' and count(parameter)=0]"
			[Android.Runtime.Register ("isContentEncodingGzip", "()Z", "GetIsContentEncodingGzipHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isContentEncodingGzip.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe bool IsMustRevalidate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='isMustRevalidate' and count(parameter)=0]"
			[Android.Runtime.Register ("isMustRevalidate", "()Z", "GetIsMustRevalidateHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isMustRevalidate.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe bool IsNoCache {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='isNoCache' and count(parameter)=0]"
			[Android.Runtime.Register ("isNoCache", "()Z", "GetIsNoCacheHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isNoCache.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe bool IsNoStore {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='isNoStore' and count(parameter)=0]"
			[Android.Runtime.Register ("isNoStore", "()Z", "GetIsNoStoreHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isNoStore.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe bool IsPublic {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='isPublic' and count(parameter)=0]"
			[Android.Runtime.Register ("isPublic", "()Z", "GetIsPublicHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isPublic.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe global::Java.Util.Date LastModified {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getLastModified' and count(parameter)=0]"
			[Android.Runtime.Register ("getLastModified", "()Ljava/util/Date;", "GetGetLastModifiedHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getLastModified.()Ljava/util/Date;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same shape as ContentLength: a primitive int taken straight from getMaxAgeSeconds.
		/// </summary>
		public unsafe int MaxAgeSeconds {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getMaxAgeSeconds' and count(parameter)=0]"
			[Android.Runtime.Register ("getMaxAgeSeconds", "()I", "GetGetMaxAgeSecondsHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("getMaxAgeSeconds.()I", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe int SMaxAgeSeconds {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getSMaxAgeSeconds' and count(parameter)=0]"
			[Android.Runtime.Register ("getSMaxAgeSeconds", "()I", "GetGetSMaxAgeSecondsHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("getSMaxAgeSeconds.()I", this, null);
					return __rm;
				} finally {
				}
			}
		}

		public unsafe global::Java.Util.Date ServedDate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getServedDate' and count(parameter)=0]"
			[Android.Runtime.Register ("getServedDate", "()Ljava/util/Date;", "GetGetServedDateHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getServedDate.()Ljava/util/Date;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe global::Java.Net.URI Uri {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getUri' and count(parameter)=0]"
			[Android.Runtime.Register ("getUri", "()Ljava/net/URI;", "GetGetUriHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getUri.()Ljava/net/URI;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.URI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// The Java method returns a java.util.Set. JavaSet&lt;string&gt;.FromJniHandle wraps it as
		/// an ICollection&lt;string&gt; whose operations go through JNI to that set.
		/// </summary>
		public unsafe global::System.Collections.Generic.ICollection<string> VaryFields {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='ResponseHeaders']/method[@name='getVaryFields' and count(parameter)=0]"
			[Android.Runtime.Register ("getVaryFields", "()Ljava/util/Set;", "GetGetVaryFieldsHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getVaryFields.()Ljava/util/Set;", this, null);
					return JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// nowMillis is passed as a Java long, J in the signature, and request as a RequestHeaders
		/// reference; the Java method decides the ResponseSource that is returned.
		/// </summary>
		[global::Android.Runtime.Register ("chooseResponseSource", "(JLcom/garralin/squareup/okhttp/internal/http/RequestHeaders;)Lcom/garralin/squareup/okhttp/ResponseSource;", "")]
		public unsafe global::Com.Garralin.Squareup.Okhttp.ResponseSource ChooseResponseSource (long nowMillis, global::Com.Garralin.Squareup.Okhttp.Internal.Http.RequestHeaders request)
		{
			// The key combines name and signature, so the overload is chosen by the exact types: a
			// long, then a RequestHeaders, returning a ResponseSource.
			const string __id = "chooseResponseSource.(JLcom/garralin/squareup/okhttp/internal/http/RequestHeaders;)Lcom/garralin/squareup/okhttp/ResponseSource;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A long needs no handle and no lifetime management, so only request is kept alive
				// in the finally block.
				__args [0] = new JniArgumentValue (nowMillis);
				__args [1] = new JniArgumentValue ((request == null) ? IntPtr.Zero : request.Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// The ResponseSource result is wrapped with GetObject, which takes over the
				// returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.ResponseSource> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// request is kept alive because only its raw handle was placed in __args, and that
				// alone would not stop the wrapper from being collected mid-call.
				global::System.GC.KeepAlive (request);
			}
		}

		/// <summary>
		/// Takes a second ResponseHeaders and returns the ResponseHeaders the Java combine
		/// produces, wrapped through the internal handle constructor.
		/// </summary>
		[global::Android.Runtime.Register ("combine", "(Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;)Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;", "")]
		public unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders Combine (global::Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders network)
		{
			const string __id = "combine.(Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;)Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The wrapper's Handle is passed directly, so network must still be a live peer
				// when this runs; a null becomes a Java null.
				__args [0] = new JniArgumentValue ((network == null) ? IntPtr.Zero : network.Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (network);
			}
		}

		/// <summary>
		/// Passes the request headers to the Java isCacheable and returns its boolean unchanged.
		/// </summary>
		[global::Android.Runtime.Register ("isCacheable", "(Lcom/garralin/squareup/okhttp/internal/http/RequestHeaders;)Z", "")]
		public unsafe bool IsCacheable (global::Com.Garralin.Squareup.Okhttp.Internal.Http.RequestHeaders request)
		{
			const string __id = "isCacheable.(Lcom/garralin/squareup/okhttp/internal/http/RequestHeaders;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((request == null) ? IntPtr.Zero : request.Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (request);
			}
		}

		/// <summary>
		/// For example, the key "setLocalTimestamps.(JJ)V" reads as two Java longs and a void
		/// return, which is why both arguments are passed as long values.
		/// </summary>
		[global::Android.Runtime.Register ("setLocalTimestamps", "(JJ)V", "")]
		public unsafe void SetLocalTimestamps (long sentRequestMillis, long receivedResponseMillis)
		{
			const string __id = "setLocalTimestamps.(JJ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (sentRequestMillis);
				__args [1] = new JniArgumentValue (receivedResponseMillis);
				// Neither argument is a reference, so the finally block has nothing to release or
				// keep alive.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Hands a ResponseSource to the Java setter; the Java object keeps whatever it stores on
		/// its own side.
		/// </summary>
		[global::Android.Runtime.Register ("setResponseSource", "(Lcom/garralin/squareup/okhttp/ResponseSource;)V", "")]
		public unsafe void SetResponseSource (global::Com.Garralin.Squareup.Okhttp.ResponseSource responseSource)
		{
			const string __id = "setResponseSource.(Lcom/garralin/squareup/okhttp/ResponseSource;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast reaches the Handle of the Java.Lang.Object base before it is placed in
				// the argument slot.
				__args [0] = new JniArgumentValue ((responseSource == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseSource).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (responseSource);
			}
		}

		/// <summary>
		/// The managed string has to be copied into a new Java string before the call, and that
		/// copy is freed afterwards.
		/// </summary>
		[global::Android.Runtime.Register ("setTransport", "(Ljava/lang/String;)V", "")]
		public unsafe void SetTransport (string transport)
		{
			const string __id = "setTransport.(Ljava/lang/String;)V";
			// JNIEnv.NewString creates a local reference that this method owns, so it is created
			// before the try block and always deleted in finally.
			IntPtr native_transport = JNIEnv.NewString (transport);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_transport);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Deleting the local reference even when the call throws stops repeated calls from
				// piling up local references on the current JNI frame.
				JNIEnv.DeleteLocalRef (native_transport);
			}
		}

		/// <summary>
		/// Takes no arguments and returns nothing: a single void call on the Java object, whose
		/// effect shows up in later reads of the header getters.
		/// </summary>
		[global::Android.Runtime.Register ("stripContentEncoding", "()V", "")]
		public unsafe void StripContentEncoding ()
		{
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod ("stripContentEncoding.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Same call shape as StripContentEncoding, aimed at the Java stripContentLength method.
		/// </summary>
		[global::Android.Runtime.Register ("stripContentLength", "()V", "")]
		public unsafe void StripContentLength ()
		{
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod ("stripContentLength.()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Compares this object with another ResponseHeaders inside Java and returns the boolean it
		/// reports; a null argument reaches Java as null.
		/// </summary>
		[global::Android.Runtime.Register ("validate", "(Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;)Z", "")]
		public unsafe bool Validate (global::Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders networkResponse)
		{
			const string __id = "validate.(Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((networkResponse == null) ? IntPtr.Zero : networkResponse.Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (networkResponse);
			}
		}

		/// <summary>
		/// Both managed dictionaries have to become java.util.Map references before Java can read
		/// them, so each one is converted to a local JNI handle first.
		/// </summary>
		[global::Android.Runtime.Register ("varyMatches", "(Ljava/util/Map;Ljava/util/Map;)Z", "")]
		public unsafe bool VaryMatches (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> cachedRequest, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> newRequest)
		{
			const string __id = "varyMatches.(Ljava/util/Map;Ljava/util/Map;)Z";
			// ToLocalJniHandle gives back a local reference owned by this method; both are created
			// before the try block, so the finally block can always delete them.
			IntPtr native_cachedRequest = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (cachedRequest);
			IntPtr native_newRequest = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (newRequest);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_cachedRequest);
				__args [1] = new JniArgumentValue (native_newRequest);
				// The maps are passed in the declared order, cached first and new second; swapping
				// them changes which map Java treats as which.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Both local references are deleted whether the call returns or throws, so no
				// references build up across calls.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_cachedRequest);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_newRequest);
				// The managed dictionaries stay reachable until the Java call has finished with
				// the handles taken from them.
				global::System.GC.KeepAlive (cachedRequest);
				global::System.GC.KeepAlive (newRequest);
			}
		}

	}
}

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {
	/// <summary>
	/// Binds this sealed managed type to an existing Java class, in the same way as
	/// ResponseHeaders.
	/// </summary>
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/RouteSelector", DoNotGenerateAcw=true)]
	public sealed class RouteSelector : global::Java.Lang.Object {
		/// <summary>
		/// Caches the class and the method IDs for the constructor, HasNext, ConnectFailed and Next
		/// under their name and signature keys.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/RouteSelector", typeof (RouteSelector));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java RouteSelector that already exists, for example one returned from Java,
		/// without calling the Java constructor.
		/// </summary>
		internal RouteSelector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Six arguments, passed in the order of the Java signature: Address, URI, ProxySelector,
		/// ConnectionPool, Dns and RouteDatabase.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/garralin/squareup/okhttp/Address;Ljava/net/URI;Ljava/net/ProxySelector;Lcom/garralin/squareup/okhttp/ConnectionPool;Lcom/garralin/squareup/okhttp/internal/Dns;Lcom/garralin/squareup/okhttp/RouteDatabase;)V", "")]
		public unsafe RouteSelector (global::Com.Garralin.Squareup.Okhttp.Address address, global::Java.Net.URI uri, global::Java.Net.ProxySelector proxySelector, global::Com.Garralin.Squareup.Okhttp.ConnectionPool pool, global::Com.Garralin.Squareup.Okhttp.Internal.IDns dns, global::Com.Garralin.Squareup.Okhttp.RouteDatabase routeDatabase) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when activation from Java has already set the handle, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Each slot holds a raw handle, or IntPtr.Zero for a null argument, in the same
				// order as the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((address == null) ? IntPtr.Zero : address.Handle);
				__args [1] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				__args [2] = new JniArgumentValue ((proxySelector == null) ? IntPtr.Zero : ((global::Java.Lang.Object) proxySelector).Handle);
				__args [3] = new JniArgumentValue ((pool == null) ? IntPtr.Zero : pool.Handle);
				// dns is typed as the IDns interface, so this cast throws InvalidCastException if
				// the implementation does not derive from Java.Lang.Object.
				__args [4] = new JniArgumentValue ((dns == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dns).Handle);
				__args [5] = new JniArgumentValue ((routeDatabase == null) ? IntPtr.Zero : routeDatabase.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/garralin/squareup/okhttp/Address;Ljava/net/URI;Ljava/net/ProxySelector;Lcom/garralin/squareup/okhttp/ConnectionPool;Lcom/garralin/squareup/okhttp/internal/Dns;Lcom/garralin/squareup/okhttp/RouteDatabase;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// As in the ResponseHeaders constructor, the handle is bound between allocation
				// and the Java constructor call, so the peer exists before the constructor runs.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/garralin/squareup/okhttp/Address;Ljava/net/URI;Ljava/net/ProxySelector;Lcom/garralin/squareup/okhttp/ConnectionPool;Lcom/garralin/squareup/okhttp/internal/Dns;Lcom/garralin/squareup/okhttp/RouteDatabase;)V", this, __args);
			} finally {
				// All six wrappers are kept alive until construction has finished, because the
				// call used only their raw handles.
				global::System.GC.KeepAlive (address);
				global::System.GC.KeepAlive (uri);
				global::System.GC.KeepAlive (proxySelector);
				global::System.GC.KeepAlive (pool);
				global::System.GC.KeepAlive (dns);
				global::System.GC.KeepAlive (routeDatabase);
			}
		}

		/// <summary>
		/// Reads hasNext from Java on every access; nothing is cached on the managed side.
		/// </summary>
		public unsafe bool HasNext {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='RouteSelector']/method[@name='hasNext' and count(parameter)=0]"
			[Android.Runtime.Register ("hasNext", "()Z", "GetHasNextHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("hasNext.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Reports a Connection and the IOException that went with it to the Java object; the call
		/// returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("connectFailed", "(Lcom/garralin/squareup/okhttp/Connection;Ljava/io/IOException;)V", "")]
		public unsafe void ConnectFailed (global::Com.Garralin.Squareup.Okhttp.Connection connection, global::Java.IO.IOException failure)
		{
			const string __id = "connectFailed.(Lcom/garralin/squareup/okhttp/Connection;Ljava/io/IOException;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((connection == null) ? IntPtr.Zero : connection.Handle);
				// IOException is reached through its Throwable base to get the handle; a null
				// failure is passed to Java as null.
				__args [1] = new JniArgumentValue ((failure == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) failure).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (connection);
				global::System.GC.KeepAlive (failure);
			}
		}

		/// <summary>
		/// The method name string is copied into a Java string, and the Connection that Java
		/// returns is wrapped for the caller.
		/// </summary>
		[global::Android.Runtime.Register ("next", "(Ljava/lang/String;)Lcom/garralin/squareup/okhttp/Connection;", "")]
		public unsafe global::Com.Garralin.Squareup.Okhttp.Connection Next (string method)
		{
			const string __id = "next.(Ljava/lang/String;)Lcom/garralin/squareup/okhttp/Connection;";
			// The local reference created here belongs to this method and is released in the
			// finally block, even if the Java call throws.
			IntPtr native_method = JNIEnv.NewString (method);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_method);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// GetObject takes over the returned local reference, so the Connection wrapper
				// owns it from here on.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Connection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freeing the Java string right away keeps repeated calls to Next from using up
				// local reference slots.
				JNIEnv.DeleteLocalRef (native_method);
			}
		}

	}
}
