/*
 * Lets managed code use a Java stream object through JNI: it can read the object's state, its
 * timeout and its header lists, get its input and output streams, and close it, reply on it or
 * change its read timeout. Each getter and method calls the matching Java instance method through
 * the shared _members table, keyed by a "name.signature" string. Object results arrive as local
 * JNI references. The wrapping call takes ownership of each one, and the wrapper it returns
 * depends on the kind of result. Java input and output streams become System.IO.Stream adapters,
 * Java lists become JavaList<string>, and other objects become bound wrapper types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Spdy {
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/spdy/SpdyStream", DoNotGenerateAcw=true)]
	public sealed unsafe class SpdyStream : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("WINDOW_UPDATE_THRESHOLD")]
		public const int WindowUpdateThreshold = 32768;

		/// <summary>
		/// Shared by every member of this type; it resolves the Java class once by its JNI name.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/spdy/SpdyStream", typeof (SpdyStream));

		internal static IntPtr class_ref {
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
		/// The runtime calls this to wrap a Java object that already exists; it is the only
		/// constructor.
		/// </summary>
		internal SpdyStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public SpdyConnection Connection
		{
			[global::Android.Runtime.Register ("getConnection", "()Lcom/garralin/squareup/okhttp/internal/spdy/SpdyConnection;", "GetGetConnectionHandler")]
			get {
				// The call goes through the Java object's own method; GetObject then wraps the
				// returned local reference, and a zero handle gives null.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getConnection.()Lcom/garralin/squareup/okhttp/internal/spdy/SpdyConnection;", this, null);
				return global::Java.Lang.Object.GetObject<SpdyConnection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public ErrorCode ErrorCode
		{
			[global::Android.Runtime.Register ("getErrorCode", "()Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", "GetGetErrorCodeHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getErrorCode.()Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", this, null);
				return global::Java.Lang.Object.GetObject<ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public Stream InputStream
		{
			[global::Android.Runtime.Register ("getInputStream", "()Ljava/io/InputStream;", "GetGetInputStreamHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getInputStream.()Ljava/io/InputStream;", this, null);
				// InputStreamInvoker makes the Java InputStream usable as a System.IO.Stream, and
				// each read on it calls back into Java.
				return global::Android.Runtime.InputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public bool IsLocallyInitiated
		{
			[global::Android.Runtime.Register ("isLocallyInitiated", "()Z", "GetIsLocallyInitiatedHandler")]
			get {
				// A boolean needs no wrapping or reference cleanup, so the JNI result is returned
				// as it is.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isLocallyInitiated.()Z", this, null);
			}
		}

		public bool IsOpen
		{
			[global::Android.Runtime.Register ("isOpen", "()Z", "GetIsOpenHandler")]
			get {
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isOpen.()Z", this, null);
			}
		}

		public Stream OutputStream
		{
			[global::Android.Runtime.Register ("getOutputStream", "()Ljava/io/OutputStream;", "GetGetOutputStreamHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getOutputStream.()Ljava/io/OutputStream;", this, null);
				// OutputStreamInvoker plays the same role for writes that the input adapter plays
				// for reads.
				return global::Android.Runtime.OutputStreamInvoker.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public long ReadTimeoutMillis
		{
			[global::Android.Runtime.Register ("getReadTimeoutMillis", "()J", "GetGetReadTimeoutMillisHandler")]
			get {
				// The Java long (signature J) maps straight to a C# long.
				return _members.InstanceMethods.InvokeAbstractInt64Method ("getReadTimeoutMillis.()J", this, null);
			}
		}

		public IList<string> RequestHeaders
		{
			[global::Android.Runtime.Register ("getRequestHeaders", "()Ljava/util/List;", "GetGetRequestHeadersHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getRequestHeaders.()Ljava/util/List;", this, null);
				// The returned java.util.List is wrapped as JavaList<string>, which takes over the
				// local reference.
				return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public IList<string> ResponseHeaders
		{
			[global::Android.Runtime.Register ("getResponseHeaders", "()Ljava/util/List;", "GetGetResponseHeadersHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getResponseHeaders.()Ljava/util/List;", this, null);
				return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("close", "(Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;)V", "")]
		public void Close (ErrorCode rstStatusCode)
		{
			try {
				var __a = stackalloc JniArgumentValue [1];
				// A null error code is sent as IntPtr.Zero, so the Java method receives null.
				__a [0] = new JniArgumentValue ((rstStatusCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rstStatusCode).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("close.(Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;)V", this, __a);
			} finally {
				// Keeps the managed error code alive until the Java call has returned, so its
				// handle remains valid.
				GC.KeepAlive (rstStatusCode);
			}
		}

		[global::Android.Runtime.Register ("closeLater", "(Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;)V", "")]
		public void CloseLater (ErrorCode errorCode)
		{
			try {
				var __a = stackalloc JniArgumentValue [1];
				__a [0] = new JniArgumentValue ((errorCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorCode).Handle);
				// Same call pattern as Close; the only difference is which Java method this key
				// names.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("closeLater.(Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;)V", this, __a);
			} finally {
				GC.KeepAlive (errorCode);
			}
		}

		[global::Android.Runtime.Register ("reply", "(Ljava/util/List;Z)V", "")]
		public void Reply (IList<string> responseHeaders, bool @out)
		{
			// ToLocalJniHandle builds a Java list handle from the managed list. This method owns
			// that local reference, so the finally block must delete it.
			IntPtr native_responseHeaders = JavaList<string>.ToLocalJniHandle (responseHeaders);
			try {
				var __a = stackalloc JniArgumentValue [2];
				__a [0] = new JniArgumentValue (native_responseHeaders);
				// The escaped keyword name is only a C# boolean, sent as a JNI boolean (Z).
				__a [1] = new JniArgumentValue (@out);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("reply.(Ljava/util/List;Z)V", this, __a);
			} finally {
				// The local reference is deleted even when the Java call throws, so local
				// references do not pile up on the current JNI frame.
				Android.Runtime.JNIEnv.DeleteLocalRef (native_responseHeaders);
				GC.KeepAlive (responseHeaders);
			}
		}

		[global::Android.Runtime.Register ("setReadTimeout", "(J)V", "")]
		public void SetReadTimeout (long readTimeoutMillis)
		{
			// The only argument is a primitive, so there is no handle to keep alive or release and
			// no try/finally is needed.
			var __a = stackalloc JniArgumentValue [1];
			__a [0] = new JniArgumentValue (readTimeoutMillis);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("setReadTimeout.(J)V", this, __a);
		}

	}
}
