/*
 * Gives managed code access to a Java class's static authenticator field and its static
 * header-processing method through JNI. The SystemDefault getter reads the static field on each
 * access and wraps the reference it gets back as an IOkAuthenticator. ProcessAuthHeader puts its
 * six arguments into a JNI argument array, calls the static Java method and returns the Java
 * boolean unchanged. Both members look up the Java field or method by name and signature in the
 * shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Net;

namespace Com.Garralin.Squareup.Okhttp.Internal.Http {
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/http/HttpAuthenticator", DoNotGenerateAcw=true)]
	public sealed unsafe class HttpAuthenticator : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("SYSTEM_DEFAULT")]
		public static IOkAuthenticator SystemDefault {
			// The field is read again on every get and is not cached here; TransferLocalRef hands
			// the local JNI reference to the returned wrapper, which then owns it.
			get { return global::Java.Lang.Object.GetObject<Com.Garralin.Squareup.Okhttp.IOkAuthenticator> (_members.StaticFields.GetObjectValue ("SYSTEM_DEFAULT.Lcom/garralin/squareup/okhttp/OkAuthenticator;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// One member table per type, bound to the Java class by its JNI name; every lookup below
		/// passes a "name.signature" key to it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/http/HttpAuthenticator", typeof (HttpAuthenticator));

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
		/// The runtime uses this to wrap an existing Java object, and it is the only constructor,
		/// so managed code cannot create instances itself.
		/// </summary>
		internal HttpAuthenticator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("processAuthHeader", "(Lcom/garralin/squareup/okhttp/OkAuthenticator;ILcom/garralin/squareup/okhttp/internal/http/RawHeaders;Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;Ljava/net/Proxy;Ljava/net/URL;)Z", "")]
		public static bool ProcessAuthHeader (global::Com.Garralin.Squareup.Okhttp.IOkAuthenticator authenticator, int responseCode, global::Com.Garralin.Squareup.Okhttp.Internal.Http.RawHeaders responseHeaders, global::Com.Garralin.Squareup.Okhttp.Internal.Http.RawHeaders successorRequestHeaders, global::Java.Net.Proxy proxy, global::Java.Net.URL url)
		{
			// The key joins the Java method name to its JNI signature; both parts must match the
			// Java declaration or the method cannot be found.
			const string __id = "processAuthHeader.(Lcom/garralin/squareup/okhttp/OkAuthenticator;ILcom/garralin/squareup/okhttp/internal/http/RawHeaders;Lcom/garralin/squareup/okhttp/internal/http/RawHeaders;Ljava/net/Proxy;Ljava/net/URL;)Z";
			try {
				// Six slots, filled in the order of the Java parameters: authenticator, int
				// response code, the two RawHeaders, Proxy, URL.
				var __a = stackalloc JniArgumentValue [6];
				// A null managed argument is sent as IntPtr.Zero, so the Java method receives null
				// for it.
				__a [0] = new JniArgumentValue ((authenticator == null) ? IntPtr.Zero : ((global::Java.Lang.Object) authenticator).Handle);
				__a [1] = new JniArgumentValue (responseCode);
				__a [2] = new JniArgumentValue ((responseHeaders == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseHeaders).Handle);
				__a [3] = new JniArgumentValue ((successorRequestHeaders == null) ? IntPtr.Zero : ((global::Java.Lang.Object) successorRequestHeaders).Handle);
				__a [4] = new JniArgumentValue ((proxy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) proxy).Handle);
				__a [5] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __a);
				return __rm;
			} finally {
				// Keeps each managed wrapper reachable until the Java call has returned, so its
				// handle stays valid while Java is using it.
				GC.KeepAlive (authenticator);
				GC.KeepAlive (responseHeaders);
				GC.KeepAlive (successorRequestHeaders);
				GC.KeepAlive (proxy);
				GC.KeepAlive (url);
			}
		}

	}
}
