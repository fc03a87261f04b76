/*
 * Wraps a Java Connection object built from a Route, so managed code can connect it, inspect its
 * state and close it through JNI. Every member goes through the static _members table for this
 * class and calls the Java method with the same name and signature on this instance, packing any
 * arguments into stack slots. Object results are adopted from local references, while int, long
 * and bool results come back as plain values. Java object arguments are kept reachable with
 * GC.KeepAlive until their call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/Connection", DoNotGenerateAcw=true)]
	public sealed class Connection : global::Java.Lang.Object, global::Java.IO.ICloseable {
		/// <summary>
		/// Shared by the constructor and every member below; its Java class name must match the
		/// Register attribute on the class, since all method lookups go through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/Connection", typeof (Connection));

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
		/// Adopts a Java Connection that already exists, such as one a getter returns; transfer
		/// decides whether the wrapper takes over the reference.
		/// </summary>
		internal Connection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/constructor[@name='Connection' and count(parameter)=1 and parameter[1][@type='com.garralin.squareup.okhttp.Route']]"
		[Register (".ctor", "(Lcom/garralin/squareup/okhttp/Route;)V", "")]
		public unsafe Connection (global::Com.Garralin.Squareup.Okhttp.Route route) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops here when base construction already attached a Java object, so no second one
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null route is passed as a zero handle, which JNI delivers to the Java
				// constructor as null.
				__args [0] = new JniArgumentValue ((route == null) ? IntPtr.Zero : ((global::Java.Lang.Object) route).Handle);
				// Creates the Java object through the constructor with this signature; the wrapper
				// then adopts the local reference before FinishCreateInstance is called with the
				// same signature and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/garralin/squareup/okhttp/Route;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/garralin/squareup/okhttp/Route;)V", this, __args);
			} finally {
				// Keeps the route wrapper reachable until construction ends, so its handle stays
				// valid during the Java call.
				global::System.GC.KeepAlive (route);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='getHttpMinorVersion' and count(parameter)=0]"
		public unsafe int HttpMinorVersion {
			[Register ("getHttpMinorVersion", "()I", "GetGetHttpMinorVersionHandler")]
			get {
				try {
					// Reads the Java int directly; the getter and the setter map to two separate
					// Java methods, each registered on its own accessor.
					int __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("getHttpMinorVersion.()I", this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setHttpMinorVersion", "(I)V", "GetSetHttpMinorVersion_IHandler")]
			set {
				try {
					// The setter passes value as the single Java int argument and expects no
					// result, as the V in the signature shows.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setHttpMinorVersion.(I)V", this, __args);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='getIdleStartTimeNs' and count(parameter)=0]"
		public unsafe long IdleStartTimeNs {
			[Register ("getIdleStartTimeNs", "()J", "GetGetIdleStartTimeNsHandler")]
			get {
				try {
					// J in the signature marks a Java long, which is read into a 64-bit C# long
					// with no conversion.
					long __rm = _members.InstanceMethods.InvokeAbstractInt64Method ("getIdleStartTimeNs.()J", this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='isAlive' and count(parameter)=0]"
		public unsafe bool IsAlive {
			[Register ("isAlive", "()Z", "GetIsAliveHandler")]
			get {
				try {
					// Each boolean property calls its Java method with no arguments and returns
					// the result as it is; none of them caches, so every read crosses into Java
					// again.
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isAlive.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='isConnected' and count(parameter)=0]"
		public unsafe bool IsConnected {
			[Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				try {
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isConnected.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='isIdle' and count(parameter)=0]"
		public unsafe bool IsIdle {
			[Register ("isIdle", "()Z", "GetIsIdleHandler")]
			get {
				try {
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isIdle.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='isReadable' and count(parameter)=0]"
		public unsafe bool IsReadable {
			[Register ("isReadable", "()Z", "GetIsReadableHandler")]
			get {
				try {
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isReadable.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='isSpdy' and count(parameter)=0]"
		public unsafe bool IsSpdy {
			[Register ("isSpdy", "()Z", "GetIsSpdyHandler")]
			get {
				try {
					bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isSpdy.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='getRoute' and count(parameter)=0]"
		public unsafe global::Com.Garralin.Squareup.Okhttp.Route Route {
			[Register ("getRoute", "()Lcom/garralin/squareup/okhttp/Route;", "GetGetRouteHandler")]
			get {
				try {
					// Returns the Route wrapper for the Java route; the wrapper takes over the
					// local reference, and a null result gives null.
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getRoute.()Lcom/garralin/squareup/okhttp/Route;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Route> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='getSocket' and count(parameter)=0]"
		public unsafe global::Java.Net.Socket Socket {
			[Register ("getSocket", "()Ljava/net/Socket;", "GetGetSocketHandler")]
			get {
				try {
					// Returns a wrapper over the Java socket, or null when Java returns null.
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getSocket.()Ljava/net/Socket;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='getSpdyConnection' and count(parameter)=0]"
		public unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.SpdyConnection SpdyConnection {
			[Register ("getSpdyConnection", "()Lcom/garralin/squareup/okhttp/internal/spdy/SpdyConnection;", "GetGetSpdyConnectionHandler")]
			get {
				try {
					JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("getSpdyConnection.()Lcom/garralin/squareup/okhttp/internal/spdy/SpdyConnection;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.SpdyConnection> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "")]
		public unsafe void Close ()
		{
			try {
				// Forwards to the Java close method; this is also the Close that ICloseable
				// callers reach.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("close.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='connect' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='com.garralin.squareup.okhttp.TunnelRequest']]"
		[Register ("connect", "(IILcom/garralin/squareup/okhttp/TunnelRequest;)V", "")]
		public unsafe void Connect (int connectTimeout, int readTimeout, global::Com.Garralin.Squareup.Okhttp.TunnelRequest tunnelRequest)
		{
			try {
				// Three slots in signature order: two Java ints, then the tunnel request handle.
				// Swapping the two timeouts would still compile but would pass each value to the
				// other parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (connectTimeout);
				__args [1] = new JniArgumentValue (readTimeout);
				// A null tunnelRequest is passed as a zero handle, that is, Java null.
				__args [2] = new JniArgumentValue ((tunnelRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tunnelRequest).Handle);
				// V in the signature means no result; an exception thrown in Java surfaces as a
				// managed exception from this call.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("connect.(IILcom/garralin/squareup/okhttp/TunnelRequest;)V", this, __args);
			} finally {
				// Keeps tunnelRequest reachable until the Java call has returned or thrown.
				global::System.GC.KeepAlive (tunnelRequest);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='isExpired' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("isExpired", "(J)Z", "")]
		public unsafe bool IsExpired (long keepAliveDurationNs)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the duration as a Java long, matching the J in the signature.
				__args [0] = new JniArgumentValue (keepAliveDurationNs);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isExpired.(J)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='newTransport' and count(parameter)=1 and parameter[1][@type='com.garralin.squareup.okhttp.internal.http.HttpEngine']]"
		[Register ("newTransport", "(Lcom/garralin/squareup/okhttp/internal/http/HttpEngine;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object NewTransport (global::Com.Garralin.Squareup.Okhttp.Internal.Http.HttpEngine httpEngine)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null httpEngine becomes a zero handle.
				__args [0] = new JniArgumentValue ((httpEngine == null) ? IntPtr.Zero : ((global::Java.Lang.Object) httpEngine).Handle);
				JniObjectReference __r = _members.InstanceMethods.InvokeAbstractObjectMethod ("newTransport.(Lcom/garralin/squareup/okhttp/internal/http/HttpEngine;)Ljava/lang/Object;", this, __args);
				// Java declares the result as Object, so the value comes back as a plain
				// Java.Lang.Object; a caller that needs a more specific type has to cast it with
				// JavaCast.
				global::Java.Lang.Object __rm = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				// Keeps httpEngine reachable until the Java call completes.
				global::System.GC.KeepAlive (httpEngine);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='requiresTunnel' and count(parameter)=0]"
		[Register ("requiresTunnel", "()Z", "")]
		public unsafe bool RequiresTunnel ()
		{
			try {
				// Takes no arguments, so null is passed in place of an argument array.
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("requiresTunnel.()Z", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='resetIdleStartTime' and count(parameter)=0]"
		[Register ("resetIdleStartTime", "()V", "")]
		public unsafe void ResetIdleStartTime ()
		{
			try {
				// Passes no arguments and reads no result.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("resetIdleStartTime.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='Connection']/method[@name='updateReadTimeout' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("updateReadTimeout", "(I)V", "")]
		public unsafe void UpdateReadTimeout (int newTimeout)
		{
			try {
				// newTimeout goes into the single slot as a Java int, and the call returns
				// nothing.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (newTimeout);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("updateReadTimeout.(I)V", this, __args);
			} finally {
			}
		}

	}
}
