/*
 * Bridges the Java com/garralin/squareup/okhttp/internal/http/Transport interface to .NET in both
 * directions, converting Java InputStream and OutputStream objects to and from System.IO.Stream.
 * Managed callers hold an ITransportInvoker around a Java object. Its methods resolve a JNI method
 * ID against that object's runtime class on first use and then call it on Handle. Java callers
 * reach managed implementations through the static Get...Handler methods named in the Register
 * attributes, whose n_ callbacks look up the managed peer and forward the call. Streams pass
 * through the Android.Runtime adapter and invoker types, and which side frees each JNI reference
 * depends on the direction of the call.
 */
using System;
using System.IO;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Transport']"
	[Register ("com/garralin/squareup/okhttp/internal/http/Transport", "", "Com.Garralin.Squareup.Okhttp.Internal.Http.ITransportInvoker")]
	public interface ITransport : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Transport']/method[@name='createRequestBody' and count(parameter)=0]"
		[Register ("createRequestBody", "()Ljava/io/OutputStream;", "GetCreateRequestBodyHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.ITransportInvoker, BaseSDK")]
		Stream CreateRequestBody ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Transport']/method[@name='flushRequest' and count(parameter)=0]"
		[Register ("flushRequest", "()V", "GetFlushRequestHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.ITransportInvoker, BaseSDK")]
		void FlushRequest ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Transport']/method[@name='getTransferStream' and count(parameter)=1 and parameter[1][@type='java.net.CacheRequest']]"
		[Register ("getTransferStream", "(Ljava/net/CacheRequest;)Ljava/io/InputStream;", "GetGetTransferStream_Ljava_net_CacheRequest_Handler:Com.Garralin.Squareup.Okhttp.Internal.Http.ITransportInvoker, BaseSDK")]
		Stream GetTransferStream (Java.Net.CacheRequest p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Transport']/method[@name='makeReusable' and count(parameter)=3 and parameter[1][@type='boolean'] and parameter[2][@type='java.io.OutputStream'] and parameter[3][@type='java.io.InputStream']]"
		[Register ("makeReusable", "(ZLjava/io/OutputStream;Ljava/io/InputStream;)Z", "GetMakeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_Handler:Com.Garralin.Squareup.Okhttp.Internal.Http.ITransportInvoker, BaseSDK")]
		bool MakeReusable (bool p0, Stream p1, Stream p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Transport']/method[@name='readResponseHeaders' and count(parameter)=0]"
		[Register ("readResponseHeaders", "()Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;", "GetReadResponseHeadersHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.ITransportInvoker, BaseSDK")]
		ResponseHeaders ReadResponseHeaders ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/interface[@name='Transport']/method[@name='writeRequestHeaders' and count(parameter)=0]"
		[Register ("writeRequestHeaders", "()V", "GetWriteRequestHeadersHandler:Com.Garralin.Squareup.Okhttp.Internal.Http.ITransportInvoker, BaseSDK")]
		void WriteRequestHeaders ();

	}

	/// <summary>
	/// Wraps a Java object that is known only to implement Transport. It follows the same lookup
	/// and ownership pattern as IPolicyInvoker, with stream conversion added.
	/// </summary>
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/Transport", DoNotGenerateAcw=true)]
	internal class ITransportInvoker : global::Java.Lang.Object, ITransport {

		/// <summary>
		/// Global reference to the wrapped object's concrete class, created in the constructor and
		/// deleted in Dispose. Every method ID below is resolved on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class handle of the Transport interface itself; Validate checks incoming objects against
		/// it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public static new ITransport GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ITransport> (handle, transfer);
		}

		/// <summary>
		/// Evaluated in the base-constructor argument, so a handle to a non-Transport object raises
		/// InvalidCastException before the wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.garralin.squareup.okhttp.internal.http.Transport"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference only once and zeroes it, so a repeated Dispose leaves
		/// it alone.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITransportInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it survives beyond this JNI
			// frame, and the local reference is freed immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_createRequestBody;
		#pragma warning disable 0169
		static Delegate GetCreateRequestBodyHandler ()
		{
			if (cb_createRequestBody == null)
				cb_createRequestBody = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateRequestBody);
			return cb_createRequestBody;
		}

		/// <summary>
		/// Called from Java when a managed ITransport implements createRequestBody. The returned
		/// .NET Stream is exposed to Java as an OutputStream through OutputStreamAdapter and handed
		/// back as a local reference.
		/// </summary>
		static IntPtr n_CreateRequestBody (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			 return global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (__this.CreateRequestBody ());
		}
		#pragma warning restore 0169

		IntPtr id_createRequestBody;
		public Stream CreateRequestBody ()
		{
			if (id_createRequestBody == IntPtr.Zero)
				id_createRequestBody = JNIEnv.GetMethodID (class_ref, "createRequestBody", "()Ljava/io/OutputStream;");
			// OutputStreamInvoker wraps the Java OutputStream as a writable .NET Stream, and
			// TransferLocalRef gives it ownership of the returned local reference.
			return global::Android.Runtime.OutputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_createRequestBody), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_flushRequest;
		#pragma warning disable 0169
		static Delegate GetFlushRequestHandler ()
		{
			if (cb_flushRequest == null)
				cb_flushRequest = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_FlushRequest);
			return cb_flushRequest;
		}

		static void n_FlushRequest (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FlushRequest ();
		}
		#pragma warning restore 0169

		IntPtr id_flushRequest;
		public void FlushRequest ()
		{
			if (id_flushRequest == IntPtr.Zero)
				id_flushRequest = JNIEnv.GetMethodID (class_ref, "flushRequest", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_flushRequest);
		}

		static Delegate cb_getTransferStream_Ljava_net_CacheRequest_;
		#pragma warning disable 0169
		static Delegate GetGetTransferStream_Ljava_net_CacheRequest_Handler ()
		{
			if (cb_getTransferStream_Ljava_net_CacheRequest_ == null)
				cb_getTransferStream_Ljava_net_CacheRequest_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetTransferStream_Ljava_net_CacheRequest_);
			return cb_getTransferStream_Ljava_net_CacheRequest_;
		}

		/// <summary>
		/// The CacheRequest argument stays owned by Java (DoNotTransfer). The managed Stream result
		/// is adapted into a Java InputStream local reference for the caller.
		/// </summary>
		static IntPtr n_GetTransferStream_Ljava_net_CacheRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.CacheRequest p0 = global::Java.Lang.Object.GetObject<Java.Net.CacheRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (__this.GetTransferStream (p0));
			return __ret;
		}
		#pragma warning restore 0169

		IntPtr id_getTransferStream_Ljava_net_CacheRequest_;
		public unsafe Stream GetTransferStream (Java.Net.CacheRequest p0)
		{
			if (id_getTransferStream_Ljava_net_CacheRequest_ == IntPtr.Zero)
				id_getTransferStream_Ljava_net_CacheRequest_ = JNIEnv.GetMethodID (class_ref, "getTransferStream", "(Ljava/net/CacheRequest;)Ljava/io/InputStream;");
			// The JValue built from p0 carries its Java handle, and the array lives only for this
			// synchronous call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// InputStreamInvoker turns the returned Java InputStream into a readable .NET Stream
			// that owns the local reference.
			Stream __ret = global::Android.Runtime.InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getTransferStream_Ljava_net_CacheRequest_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_makeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_;
		#pragma warning disable 0169
		static Delegate GetMakeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_Handler ()
		{
			if (cb_makeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_ == null)
				cb_makeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr, IntPtr, bool>) n_MakeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_);
			return cb_makeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_;
		}

		/// <summary>
		/// The bool passes straight through as a jboolean. The two stream handles belong to the
		/// Java caller, so they are wrapped as .NET Streams without taking ownership.
		/// </summary>
		static bool n_MakeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Stream p1 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			Stream p2 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.MakeReusable (p0, p1, p2);
			return __ret;
		}
		#pragma warning restore 0169

		IntPtr id_makeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_;
		public unsafe bool MakeReusable (bool p0, Stream p1, Stream p2)
		{
			if (id_makeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_ == IntPtr.Zero)
				id_makeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "makeReusable", "(ZLjava/io/OutputStream;Ljava/io/InputStream;)Z");
			// Each .NET Stream is converted to a Java stream local reference before the call. This
			// method owns those references and deletes them once the call has returned.
			IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p1);
			IntPtr native_p2 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p2);
			// Argument order must follow the signature
			// (ZLjava/io/OutputStream;Ljava/io/InputStream;)Z: the boolean first, then the output
			// stream, then the input stream.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_makeReusable_ZLjava_io_OutputStream_Ljava_io_InputStream_, __args);
			// Freed only after CallBooleanMethod returns, because Java reads the arguments during
			// the call; deleting them earlier would pass dangling references.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		static Delegate cb_readResponseHeaders;
		#pragma warning disable 0169
		static Delegate GetReadResponseHeadersHandler ()
		{
			if (cb_readResponseHeaders == null)
				cb_readResponseHeaders = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ReadResponseHeaders);
			return cb_readResponseHeaders;
		}

		/// <summary>
		/// Returns the managed ResponseHeaders to Java as a new local reference, which JNI releases
		/// when this callback returns.
		/// </summary>
		static IntPtr n_ReadResponseHeaders (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ReadResponseHeaders ());
		}
		#pragma warning restore 0169

		IntPtr id_readResponseHeaders;
		public Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders ReadResponseHeaders ()
		{
			if (id_readResponseHeaders == IntPtr.Zero)
				id_readResponseHeaders = JNIEnv.GetMethodID (class_ref, "readResponseHeaders", "()Lcom/garralin/squareup/okhttp/internal/http/ResponseHeaders;");
			// Wraps the Java ResponseHeaders in its managed type, taking ownership of the local
			// reference from CallObjectMethod.
			return global::Java.Lang.Object.GetObject<Com.Garralin.Squareup.Okhttp.Internal.Http.ResponseHeaders> (JNIEnv.CallObjectMethod  (Handle, id_readResponseHeaders), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_writeRequestHeaders;
		#pragma warning disable 0169
		static Delegate GetWriteRequestHeadersHandler ()
		{
			if (cb_writeRequestHeaders == null)
				cb_writeRequestHeaders = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_WriteRequestHeaders);
			return cb_writeRequestHeaders;
		}

		static void n_WriteRequestHeaders (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Http.ITransport> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.WriteRequestHeaders ();
		}
		#pragma warning restore 0169

		/// <summary>
		/// Like every method ID cache here, this one is per instance because it is resolved on that
		/// instance's class_ref.
		/// </summary>
		IntPtr id_writeRequestHeaders;
		public void WriteRequestHeaders ()
		{
			if (id_writeRequestHeaders == IntPtr.Zero)
				id_writeRequestHeaders = JNIEnv.GetMethodID (class_ref, "writeRequestHeaders", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_writeRequestHeaders);
		}

		/// <summary>
		/// Lookup cache for the Transport interface class. java_class_ref and ThresholdType read
		/// from it, so its name must match the Register attributes.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("com/garralin/squareup/okhttp/internal/http/Transport", typeof (ITransportInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Concrete class of the wrapped object, the same class the method IDs are taken from.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
