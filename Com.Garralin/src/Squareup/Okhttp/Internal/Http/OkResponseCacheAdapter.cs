/*
 * Managed wrapper for the Java class
 * com/garralin/squareup/okhttp/internal/http/OkResponseCacheAdapter, which is built from a
 * java.net.ResponseCache and implements IOkResponseCache. Each method packs its arguments into a
 * JniArgumentValue array and invokes the Java method by its "name.signature" key through _members.
 * Any returned object is wrapped with TransferLocalRef. Strings and dictionaries become JNI local
 * references that the method frees in finally, while Java-backed arguments are passed by their
 * existing handle and kept alive with GC.KeepAlive until the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='OkResponseCacheAdapter']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/OkResponseCacheAdapter", DoNotGenerateAcw=true)]
	public sealed class OkResponseCacheAdapter : global::Java.Lang.Object, IOkResponseCache {
		/// <summary>
		/// Java class handle for OkResponseCacheAdapter, read from _members. It is static, so every
		/// instance shares it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the declared class from _members rather than the runtime class of an instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; ownership of javaReference follows transfer.
		/// </summary>
		internal OkResponseCacheAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='OkResponseCacheAdapter']/constructor[@name='OkResponseCacheAdapter' and count(parameter)=1 and parameter[1][@type='java.net.ResponseCache']]"
		[Register (".ctor", "(Ljava/net/ResponseCache;)V", "")]
		public unsafe OkResponseCacheAdapter (global::Java.Net.ResponseCache responseCache) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means this managed object is already bound to a Java instance, so
			// the Java constructor is not run again.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null responseCache is passed as Java null (IntPtr.Zero). Otherwise the
				// wrapper's existing handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue ((responseCache == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseCache).Handle);
				// StartCreateInstance allocates the Java object, SetHandle binds it to this
				// wrapper and takes the local reference, and FinishCreateInstance runs the Java
				// constructor. The handle is set between the two steps so the new object already
				// has its managed peer when the constructor runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/ResponseCache;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/ResponseCache;)V", this, __args);
			} finally {
				// Keeps responseCache reachable until the Java call is done, so the handle stored
				// in __args stays valid.
				GC.KeepAlive (responseCache);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='OkResponseCacheAdapter']/method[@name='get' and count(parameter)=3 and parameter[1][@type='java.net.URI'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map']]"
		[Register ("get", "(Ljava/net/URI;Ljava/lang/String;Ljava/util/Map;)Ljava/net/CacheResponse;", "")]
		public unsafe global::Java.Net.CacheResponse Get (global::Java.Net.URI uri, string requestMethod, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> requestHeaders)
		{
			// Both conversions create local references owned by this method, and the finally block
			// deletes them whether the call succeeds or throws. requestHeaders maps each header
			// name to its list of values and becomes a java.util.Map.
			IntPtr native_requestMethod = JNIEnv.NewString (requestMethod);
			IntPtr native_requestHeaders = JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (requestHeaders);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				__args [1] = new JniArgumentValue (native_requestMethod);
				__args [2] = new JniArgumentValue (native_requestHeaders);
				// Dispatched by the "name.signature" key through _members. The returned wrapper
				// takes over the result's local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("get.(Ljava/net/URI;Ljava/lang/String;Ljava/util/Map;)Ljava/net/CacheResponse;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Net.CacheResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_requestMethod);
				JNIEnv.DeleteLocalRef (native_requestHeaders);
				GC.KeepAlive (uri);
				GC.KeepAlive (requestHeaders);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='OkResponseCacheAdapter']/method[@name='maybeRemove' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.net.URI']]"
		[Register ("maybeRemove", "(Ljava/lang/String;Ljava/net/URI;)V", "")]
		public unsafe void MaybeRemove (string requestMethod, global::Java.Net.URI uri)
		{
			// The Java string for requestMethod is created here and deleted in finally, while uri
			// is passed by its existing handle.
			IntPtr native_requestMethod = JNIEnv.NewString (requestMethod);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_requestMethod);
				__args [1] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("maybeRemove.(Ljava/lang/String;Ljava/net/URI;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_requestMethod);
				GC.KeepAlive (uri);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='OkResponseCacheAdapter']/method[@name='put' and count(parameter)=2 and parameter[1][@type='java.net.URI'] and parameter[2][@type='java.net.URLConnection']]"
		[Register ("put", "(Ljava/net/URI;Ljava/net/URLConnection;)Ljava/net/CacheRequest;", "")]
		public unsafe global::Java.Net.CacheRequest Put (global::Java.Net.URI uri, global::Java.Net.URLConnection urlConnection)
		{
			// No new local references are created here, so finally only keeps the arguments alive
			// until the call returns.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
				__args [1] = new JniArgumentValue ((urlConnection == null) ? IntPtr.Zero : ((global::Java.Lang.Object) urlConnection).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("put.(Ljava/net/URI;Ljava/net/URLConnection;)Ljava/net/CacheRequest;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Net.CacheRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (uri);
				GC.KeepAlive (urlConnection);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='OkResponseCacheAdapter']/method[@name='trackConditionalCacheHit' and count(parameter)=0]"
		[Register ("trackConditionalCacheHit", "()V", "")]
		public unsafe void TrackConditionalCacheHit ()
		{
			try {
				// The method takes no arguments, so null is passed instead of an argument array.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("trackConditionalCacheHit.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='OkResponseCacheAdapter']/method[@name='trackResponse' and count(parameter)=1 and parameter[1][@type='com.garralin.squareup.okhttp.ResponseSource']]"
		[Register ("trackResponse", "(Lcom/garralin/squareup/okhttp/ResponseSource;)V", "")]
		public unsafe void TrackResponse (global::Com.Garralin.Squareup.Okhttp.ResponseSource source)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null source is passed as Java null; otherwise the existing handle of source is
				// used.
				__args [0] = new JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("trackResponse.(Lcom/garralin/squareup/okhttp/ResponseSource;)V", this, __args);
			} finally {
				GC.KeepAlive (source);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='OkResponseCacheAdapter']/method[@name='update' and count(parameter)=2 and parameter[1][@type='java.net.CacheResponse'] and parameter[2][@type='java.net.HttpURLConnection']]"
		[Register ("update", "(Ljava/net/CacheResponse;Ljava/net/HttpURLConnection;)V", "")]
		public unsafe void Update (global::Java.Net.CacheResponse conditionalCacheHit, global::Java.Net.HttpURLConnection connection)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((conditionalCacheHit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) conditionalCacheHit).Handle);
				__args [1] = new JniArgumentValue ((connection == null) ? IntPtr.Zero : ((global::Java.Lang.Object) connection).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("update.(Ljava/net/CacheResponse;Ljava/net/HttpURLConnection;)V", this, __args);
			} finally {
				GC.KeepAlive (conditionalCacheHit);
				GC.KeepAlive (connection);
			}
		}

		/// <summary>
		/// Cache of the Java class and method lookups for this type, keyed by the same JNI name as
		/// the Register attribute. Every call above goes through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/OkResponseCacheAdapter", typeof (OkResponseCacheAdapter));
	}
}
