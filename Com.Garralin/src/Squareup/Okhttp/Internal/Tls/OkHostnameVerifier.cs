/*
 * Makes a Java host name verifier usable from managed code, where it also serves as an
 * IHostnameVerifier. Managed code reaches the Java object through the static Instance field, since
 * the only constructor shown is internal. Each verify call converts the host string into a Java
 * local reference, passes the certificate or session handle, calls the Java method and returns its
 * boolean. The local references are freed in finally blocks, and the argument wrappers are kept
 * alive until the Java call has ended.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Tls {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.tls']/class[@name='OkHostnameVerifier']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/tls/OkHostnameVerifier", DoNotGenerateAcw=true)]
	public sealed class OkHostnameVerifier : global::Java.Lang.Object, global::Javax.Net.Ssl.IHostnameVerifier {
		/// <summary>
		/// JNI class handle held by _members; it is not a new reference and must not be deleted.
		/// </summary>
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
		/// Used when wrapping a Java reference, as the Instance getter does; there is no managed
		/// way to create a new Java verifier.
		/// </summary>
		internal OkHostnameVerifier (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by every member; the class name string must match the Java class exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/tls/OkHostnameVerifier", typeof (OkHostnameVerifier));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.tls']/class[@name='OkHostnameVerifier']/field[@name='INSTANCE']"
		[Register ("INSTANCE")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Tls.OkHostnameVerifier Instance {
			get {
				// Reads the static Java field on each call and wraps it, releasing the local
				// reference through TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Tls.OkHostnameVerifier> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/garralin/squareup/okhttp/internal/tls/OkHostnameVerifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.tls']/class[@name='OkHostnameVerifier']/method[@name='verify' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.security.cert.X509Certificate']]"
		[Register ("verify", "(Ljava/lang/String;Ljava/security/cert/X509Certificate;)Z", "")]
		public unsafe bool Verify (string host, global::Java.Security.Cert.X509Certificate certificate)
		{
			// A new Java string local reference owned by this method and freed in the finally
			// block.
			IntPtr native_host = JNIEnv.NewString (host);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_host);
				// A null certificate is passed to Java as a null reference; what Verify returns
				// then is decided on the Java side.
				__args [1] = new JniArgumentValue (certificate == null ? IntPtr.Zero : ((global::Java.Lang.Object) certificate).Handle);
				// Dispatches through the Java object, so the result is whatever the Java
				// implementation returns.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("verify.(Ljava/lang/String;Ljava/security/cert/X509Certificate;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_host);
				// Keeps the managed certificate wrapper alive until the Java call returns, so its
				// handle is not released while Java still uses it.
				GC.KeepAlive (certificate);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.tls']/class[@name='OkHostnameVerifier']/method[@name='verify' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='javax.net.ssl.SSLSession']]"
		[Register ("verify", "(Ljava/lang/String;Ljavax/net/ssl/SSLSession;)Z", "")]
		public unsafe bool Verify (string host, global::Javax.Net.Ssl.ISSLSession session)
		{
			IntPtr native_host = JNIEnv.NewString (host);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_host);
				// The interface is cast to Java.Lang.Object to get a JNI handle; a session object
				// that is not a Java.Lang.Object throws InvalidCastException here.
				__args [1] = new JniArgumentValue ((session == null) ? IntPtr.Zero : ((global::Java.Lang.Object) session).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("verify.(Ljava/lang/String;Ljavax/net/ssl/SSLSession;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_host);
				// Same reason as for the certificate: the session's Java handle must stay valid
				// for the whole call.
				GC.KeepAlive (session);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.tls']/class[@name='OkHostnameVerifier']/method[@name='verifyHostName' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("verifyHostName", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public unsafe bool VerifyHostName (string hostName, string cn)
		{
			// Both strings become Java local references; both are freed in the finally block
			// below, including when the call throws.
			IntPtr native_hostName = JNIEnv.NewString (hostName);
			IntPtr native_cn = JNIEnv.NewString (cn);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_hostName);
				__args [1] = new JniArgumentValue (native_cn);
				// Only the JNI signature tells this overload apart from the two Verify methods, so
				// it must list two Java strings.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("verifyHostName.(Ljava/lang/String;Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_hostName);
				JNIEnv.DeleteLocalRef (native_cn);
			}
		}

	}
}
