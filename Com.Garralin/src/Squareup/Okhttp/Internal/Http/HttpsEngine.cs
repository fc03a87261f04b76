/*
 * Wraps the Java subclass of HttpEngine and adds one property that returns its SSL socket. It
 * hides the base member table, so the property declared here resolves against the subclass's Java
 * class. Inherited HttpEngine members keep using the base table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpsEngine']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/HttpsEngine", DoNotGenerateAcw=true)]
	public sealed class HttpsEngine : global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine {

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

		internal HttpsEngine (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.http']/class[@name='HttpsEngine']/method[@name='getSslSocket' and count(parameter)=0]"
		public unsafe global::Javax.Net.Ssl.SSLSocket SslSocket {
			[Register ("getSslSocket", "()Ljavax/net/ssl/SSLSocket;", "GetGetSslSocketHandler")]
			get {
				const string __id = "getSslSocket.()Ljavax/net/ssl/SSLSocket;";
				try {
					// An abstract-style invocation uses virtual dispatch, so the Java subclass's
					// getSslSocket runs. The returned local reference is consumed by GetObject.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.SSLSocket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// `new` hides HttpEngine._members for code in this class only.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/HttpsEngine", typeof (HttpsEngine));
	}
}
