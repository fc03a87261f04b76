/*
 * Wraps a Java route object, made of an address, a proxy, a socket address and a modern-TLS flag,
 * so managed code can create it and read its fields through JNI. The constructor builds the Java
 * object from managed arguments, and each property calls the matching Java getter. Each static n_
 * method lets Java call back into a managed override of a getter, using a delegate its handler
 * creates on first request and caches in a static field. All calls go through the shared _members,
 * which holds the Java class and resolves methods by name and signature.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Android.Runtime;
using Java.Interop;


namespace Com.Garralin.Squareup.Okhttp {
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/Route", DoNotGenerateAcw=true)]
	public class Route : global::Java.Lang.Object {
		/// <summary>
		/// One cached callback delegate per getter, null until its Get...Handler method first runs.
		/// </summary>
		static Delegate cb_getAddress;
		static Delegate cb_isModernTls;
		static Delegate cb_getProxy;
		static Delegate cb_getSocketAddress;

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
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
		/// of it.
		/// </summary>
		protected Route (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcom/garralin/squareup/okhttp/Address;Ljava/net/Proxy;Ljava/net/InetSocketAddress;Z)V", "")]
		public unsafe Route (global::Com.Garralin.Squareup.Okhttp.Address address, global::Java.Net.Proxy proxy, global::Java.Net.InetSocketAddress inetSocketAddress, bool modernTls)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, so building a second one
			// here would leave the first unused.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The four slots follow the constructor signature's order; a null managed argument
				// is passed as a null Java reference (IntPtr.Zero).
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((address == null) ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
				__args [1] = new JniArgumentValue ((proxy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) proxy).Handle);
				__args [2] = new JniArgumentValue ((inetSocketAddress == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inetSocketAddress).Handle);
				__args [3] = new JniArgumentValue (modernTls);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/garralin/squareup/okhttp/Address;Ljava/net/Proxy;Ljava/net/InetSocketAddress;Z)V", GetType (), __args);
				// The handle is attached before FinishCreateInstance so the Java constructor runs
				// against an object already bound to this wrapper, which takes over the local
				// reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/garralin/squareup/okhttp/Address;Ljava/net/Proxy;Ljava/net/InetSocketAddress;Z)V", this, __args);
			} finally {
				// Keeps the argument wrappers reachable until the JNI call has finished using
				// their raw handles.
				GC.KeepAlive (address);
				GC.KeepAlive (proxy);
				GC.KeepAlive (inetSocketAddress);
			}
		}

		/// <summary>
		/// Creates the delegate on the first call and returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetAddressHandler ()
		{
			if (cb_getAddress == null)
				cb_getAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAddress);
			return cb_getAddress;
		}

		/// <summary>
		/// Entry point for Java calls to getAddress: it finds the managed wrapper without taking
		/// ownership of native__this, then returns a new local reference to the possibly overridden
		/// Address.
		/// </summary>
		static IntPtr n_GetAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Route __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Route> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Address);
		}

		public unsafe virtual global::Com.Garralin.Squareup.Okhttp.Address Address {
			[Register ("getAddress", "()Lcom/garralin/squareup/okhttp/Address;", "GetGetAddressHandler")]
			get {
				try {
					// A virtual call, so an override on the Java side is honored; the wrapper
					// returned below takes ownership of the local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAddress.()Lcom/garralin/squareup/okhttp/Address;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Address> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetIsModernTlsHandler ()
		{
			if (cb_isModernTls == null)
				cb_isModernTls = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsModernTls);
			return cb_isModernTls;
		}

		/// <summary>
		/// Java-to-managed entry for isModernTls; the bool goes back as is, with no reference to
		/// manage.
		/// </summary>
		static bool n_IsModernTls (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Route __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Route> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsModernTls;
		}

		public unsafe virtual bool IsModernTls {
			[Register ("isModernTls", "()Z", "GetIsModernTlsHandler")]
			get {
				try {
					// A primitive boolean comes back directly, so no handle ownership is involved.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isModernTls.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate GetGetProxyHandler ()
		{
			if (cb_getProxy == null)
				cb_getProxy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProxy);
			return cb_getProxy;
		}

		/// <summary>
		/// Java-to-managed entry for getProxy, returning a fresh local reference to Proxy.
		/// </summary>
		static IntPtr n_GetProxy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Route __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Route> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Proxy);
		}

		public unsafe virtual global::Java.Net.Proxy Proxy {
			[Register ("getProxy", "()Ljava/net/Proxy;", "GetGetProxyHandler")]
			get {
				try {
					// The Proxy wrapper takes ownership of the local reference returned by
					// getProxy.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getProxy.()Ljava/net/Proxy;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.Proxy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetSocketAddressHandler ()
		{
			if (cb_getSocketAddress == null)
				cb_getSocketAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSocketAddress);
			return cb_getSocketAddress;
		}

		/// <summary>
		/// Java-to-managed entry for getSocketAddress, returning a fresh local reference to
		/// SocketAddress.
		/// </summary>
		static IntPtr n_GetSocketAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Squareup.Okhttp.Route __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Route> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SocketAddress);
		}

		public unsafe virtual global::Java.Net.InetSocketAddress SocketAddress {
			[Register ("getSocketAddress", "()Ljava/net/InetSocketAddress;", "GetGetSocketAddressHandler")]
			get {
				try {
					// The InetSocketAddress wrapper takes ownership of the local reference
					// returned by getSocketAddress.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSocketAddress.()Ljava/net/InetSocketAddress;", this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Net.InetSocketAddress> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Shared by every member above; it ties this managed type to the Java class name so peers
		/// and method lookups resolve against it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/Route", typeof (Route));
	}
}
