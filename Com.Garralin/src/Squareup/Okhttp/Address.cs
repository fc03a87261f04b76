/*
 * Wraps a Java Address object so managed code can build one and read its fields through JNI. All
 * members share the static _members table, which binds the Java class to this type and invokes its
 * methods by name and signature. The public constructor turns its seven arguments into JNI values,
 * creates the Java object, attaches it to this wrapper and then frees its temporary references.
 * The internal constructor instead adopts a handle that already exists. Each read-only property
 * calls the matching Java getter on this instance and converts the result to a managed value.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/Address", DoNotGenerateAcw=true)]
	public sealed class Address : global::Java.Lang.Object {
		/// <summary>
		/// One table serves the whole class, and its Java class name must match the Register
		/// attribute above, because every constructor and property below resolves its Java method
		/// through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/Address", typeof (Address));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the shared table; new hides the inherited
		/// member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the same Java class as class_ref, while ThresholdType below gives the managed
		/// type; both come from the shared table.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when Java hands back an existing Address. No Java object is created, and transfer
		/// decides whether this wrapper takes over the reference or leaves it with the caller.
		/// </summary>
		internal Address (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']/constructor[@name='Address' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='javax.net.ssl.SSLSocketFactory'] and parameter[4][@type='javax.net.ssl.HostnameVerifier'] and parameter[5][@type='com.garralin.squareup.okhttp.OkAuthenticator'] and parameter[6][@type='java.net.Proxy'] and parameter[7][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register (".ctor", "(Ljava/lang/String;ILjavax/net/ssl/SSLSocketFactory;Ljavax/net/ssl/HostnameVerifier;Lcom/garralin/squareup/okhttp/OkAuthenticator;Ljava/net/Proxy;Ljava/util/List;)V", "")]
		public unsafe Address (string uriHost, int uriPort, global::Javax.Net.Ssl.SSLSocketFactory sslSocketFactory, global::Javax.Net.Ssl.IHostnameVerifier hostnameVerifier, global::Com.Garralin.Squareup.Okhttp.IOkAuthenticator authenticator, global::Java.Net.Proxy proxy, global::System.Collections.Generic.IList<string> transports) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If base construction already attached a Java object, the body stops here instead of
			// creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// The string and the list have no Java handle yet, so each becomes a new local
			// reference that the finally block deletes.
			IntPtr native_uriHost = global::Android.Runtime.JNIEnv.NewString (uriHost);
			IntPtr native_transports = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (transports);
			try {
				// One stack slot per Java parameter, in the same order as the signature string; a
				// slot out of order would hand its value to the wrong Java parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_uriHost);
				__args [1] = new JniArgumentValue (uriPort);
				// Arguments that are already Java objects pass their own handle, and a null
				// argument becomes a zero handle, which JNI treats as Java null.
				__args [2] = new JniArgumentValue ((sslSocketFactory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sslSocketFactory).Handle);
				__args [3] = new JniArgumentValue ((hostnameVerifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) hostnameVerifier).Handle);
				__args [4] = new JniArgumentValue ((authenticator == null) ? IntPtr.Zero : ((global::Java.Lang.Object) authenticator).Handle);
				__args [5] = new JniArgumentValue ((proxy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) proxy).Handle);
				__args [6] = new JniArgumentValue (native_transports);
				// Creates the Java object through the constructor with exactly this signature;
				// FinishCreateInstance below gets the same signature and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;ILjavax/net/ssl/SSLSocketFactory;Ljavax/net/ssl/HostnameVerifier;Lcom/garralin/squareup/okhttp/OkAuthenticator;Ljava/net/Proxy;Ljava/util/List;)V", GetType (), __args);
				// The wrapper takes ownership of the new local reference before
				// FinishCreateInstance is called.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;ILjavax/net/ssl/SSLSocketFactory;Ljavax/net/ssl/HostnameVerifier;Lcom/garralin/squareup/okhttp/OkAuthenticator;Ljava/net/Proxy;Ljava/util/List;)V", this, __args);
			} finally {
				// Runs even when construction throws, so both temporary local references are
				// always released and do not pile up in the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uriHost);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_transports);
				// Keeps these managed wrappers reachable until the Java call has finished, so
				// their handles cannot be finalized while Java still uses them.
				global::System.GC.KeepAlive (sslSocketFactory);
				global::System.GC.KeepAlive (hostnameVerifier);
				global::System.GC.KeepAlive (authenticator);
				global::System.GC.KeepAlive (proxy);
				global::System.GC.KeepAlive (transports);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']/method[@name='getAuthenticator' and count(parameter)=0]"
		public unsafe global::Com.Garralin.Squareup.Okhttp.IOkAuthenticator Authenticator {
			[Register ("getAuthenticator", "()Lcom/garralin/squareup/okhttp/OkAuthenticator;", "GetGetAuthenticatorHandler")]
			get {
				try {
					// Calls the Java getter by name and signature on this instance with no
					// arguments; each property below follows this pattern and differs only in the
					// method and in how the result is converted.
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAuthenticator.()Lcom/garralin/squareup/okhttp/OkAuthenticator;", this, null);
					// The returned wrapper takes over the local reference, and a null Java result
					// gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.IOkAuthenticator> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']/method[@name='getHostnameVerifier' and count(parameter)=0]"
		public unsafe global::Javax.Net.Ssl.IHostnameVerifier HostnameVerifier {
			[Register ("getHostnameVerifier", "()Ljavax/net/ssl/HostnameVerifier;", "GetGetHostnameVerifierHandler")]
			get {
				try {
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getHostnameVerifier.()Ljavax/net/ssl/HostnameVerifier;", this, null);
					return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.IHostnameVerifier> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']/method[@name='getProxy' and count(parameter)=0]"
		public unsafe global::Java.Net.Proxy Proxy {
			[Register ("getProxy", "()Ljava/net/Proxy;", "GetGetProxyHandler")]
			get {
				try {
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getProxy.()Ljava/net/Proxy;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.Proxy> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']/method[@name='getSslSocketFactory' and count(parameter)=0]"
		public unsafe global::Javax.Net.Ssl.SSLSocketFactory SslSocketFactory {
			[Register ("getSslSocketFactory", "()Ljavax/net/ssl/SSLSocketFactory;", "GetGetSslSocketFactoryHandler")]
			get {
				try {
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getSslSocketFactory.()Ljavax/net/ssl/SSLSocketFactory;", this, null);
					return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.SSLSocketFactory> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']/method[@name='getTransports' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<string> Transports {
			[Register ("getTransports", "()Ljava/util/List;", "GetGetTransportsHandler")]
			get {
				try {
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getTransports.()Ljava/util/List;", this, null);
					// Returns a managed list view over the Java list rather than a copy, so it
					// reflects the contents of the Java object.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']/method[@name='getUriHost' and count(parameter)=0]"
		public unsafe string UriHost {
			[Register ("getUriHost", "()Ljava/lang/String;", "GetGetUriHostHandler")]
			get {
				try {
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getUriHost.()Ljava/lang/String;", this, null);
					// Converts the Java string to a managed string and releases the local
					// reference.
					return global::Android.Runtime.JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Address']/method[@name='getUriPort' and count(parameter)=0]"
		public unsafe int UriPort {
			[Register ("getUriPort", "()I", "GetGetUriPortHandler")]
			get {
				try {
					// An int result is a plain value, so there is no reference to convert or
					// release.
					int __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("getUriPort.()I", this, null);
					return __rm;
				} finally {
				}
			}
		}

	}
}
