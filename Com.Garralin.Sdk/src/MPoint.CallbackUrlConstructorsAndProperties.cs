/*
 * Lets .NET code create and use a Java object of class com.garralin.sdk.mPoint through JNI, and
 * lets Java code call back into managed overrides of its getters and setters. Each constructor
 * turns its arguments into JNI values, creates the Java instance and attaches it to this peer
 * object. Each property getter or setter calls the Java method named by its __id through the
 * shared _members table, then wraps the reference that comes back. For each Java method, a
 * Get...Handler builds a delegate to an n_... function once and caches it. Java calls that
 * function with raw handles; it finds the managed peer and reads or writes the matching property,
 * so a .NET subclass override also answers Java callers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Com.Garralin.Sdk.Dao;

namespace Com.Garralin.Sdk {
	public partial class MPoint : global::Android.Webkit.WebViewClient, global::Android.OS.IParcelable, global::Com.Garralin.Sdk.Client.Interfaces.IFullClientDelegate, global::Com.Garralin.Sdk.Client.Interfaces.ISimpleClientDelegate {

		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/RecordMap;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, int account, global::Java.Net.URL callbackurl, global::Android.Content.Context context, global::Com.Garralin.Sdk.RecordMap headers)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// __id must match the Register signature character for character, because it is the
			// key used to find the Java constructor.
			const string __id = "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/RecordMap;)V";

			// A nonzero Handle means a Java instance already exists for this peer, so no second
			// Java object is created and the constructor returns at once.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The managed strings become Java local references here. They are released in the
			// finally block whether construction succeeds or throws.
			IntPtr native_username = JNIEnv.NewString (username);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				// There is one stack slot for each Java parameter. The memory ends with the
				// method, so nothing needs to be freed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				// A null managed reference is sent as IntPtr.Zero, which Java receives as null.
				// The same rule applies to every reference argument below.
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				// clientid and account are passed by value as ints in slots 4 and 5. Swapping
				// these two lines would silently swap the values on the Java side.
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue (account);
				__args [6] = new JniArgumentValue ((callbackurl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callbackurl).Handle);
				__args [7] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [8] = new JniArgumentValue ((headers == null) ? IntPtr.Zero : ((global::Java.Lang.Object) headers).Handle);
				// StartCreateInstance is given the runtime type of this, so when this object is a
				// .NET subclass, the Java object it begins creating matches that subclass and not
				// only mPoint.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// SetHandle takes over the local reference in __r and ties it to this peer. It
				// runs before FinishCreateInstance, so the peer already holds its handle when
				// creation completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the creation begun above, using the same __id and argument slots.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// These lines run even when the Java constructor throws, so the two string
				// references are always released.
				JNIEnv.DeleteLocalRef (native_username);
				JNIEnv.DeleteLocalRef (native_password);
				// Each KeepAlive keeps a managed wrapper reachable until the JNI call has
				// returned. Otherwise a collection could finalize the wrapper and release the
				// handle copied into __args while Java still reads it.
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (callbackurl);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (headers);
			}
		}

		/// <summary>
		/// The seven-argument form uses the same order as the nine-argument one but drops account
		/// and headers, so clientid is followed directly by callbackurl.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILjava/net/URL;Landroid/content/Context;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, global::Java.Net.URL callbackurl, global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILjava/net/URL;Landroid/content/Context;)V";

			// As in the other constructors, an existing handle ends construction before any Java
			// object is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_username = JNIEnv.NewString (username);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				// There are seven slots, one for each parameter in this __id.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				// callbackurl sits at index 5 here, not 6, because this signature has no account
				// int.
				__args [5] = new JniArgumentValue ((callbackurl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callbackurl).Handle);
				__args [6] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Uses the same __id as StartCreateInstance, so both steps refer to the same Java
				// constructor.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_username);
				JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (callbackurl);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// The eight-argument form takes the seven-argument parameters plus a Database as the last
		/// one.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/database/Database;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, global::Java.Net.URL callbackurl, global::Android.Content.Context context, global::Com.Garralin.Sdk.Database.Database database)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/database/Database;)V";

			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_username = JNIEnv.NewString (username);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				// There are eight slots, and index 7 holds the database handle.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue ((callbackurl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callbackurl).Handle);
				__args [6] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A null database is passed to Java as a null reference, the same as the other
				// reference arguments.
				__args [7] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_username);
				JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (callbackurl);
				global::System.GC.KeepAlive (context);
				// database is kept alive as well, because its handle sits in __args[7] until the
				// call returns.
				global::System.GC.KeepAlive (database);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for Java's getAccount only on the first request and stores it in
		/// cb_getAccount, so later requests get the same instance.
		/// </summary>
		static Delegate GetGetAccountHandler ()
		{
			if (cb_getAccount == null)
				cb_getAccount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAccount);
			return cb_getAccount;
		}

		/// <summary>
		/// Java calls this when getAccount reaches managed code. It looks up the peer for
		/// native__this without taking ownership of that reference, then reads the Account
		/// property, so a .NET override of Account answers the Java caller.
		/// </summary>
		static int n_GetAccount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Account;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read makes a virtual Java call, so an override of getAccount on the Java side is
		/// honored.
		/// </summary>
		public virtual unsafe int Account {
			[Register ("getAccount", "()I", "GetGetAccountHandler")]
			get {
				const string __id = "getAccount.()I";
				try {
					// null means no arguments are passed.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates and caches the callback for Java's getCallbackURL in the same lazy way as the
		/// getAccount handler.
		/// </summary>
		static Delegate GetGetCallbackURLHandler ()
		{
			if (cb_getCallbackURL == null)
				cb_getCallbackURL = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCallbackURL);
			return cb_getCallbackURL;
		}

		static IntPtr n_GetCallbackURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the URL, and the Java caller
			// then owns it.
			return JNIEnv.ToLocalJniHandle (__this.CallbackURL);
		}
#pragma warning restore 0169

		public virtual unsafe global::Java.Net.URL CallbackURL {
			[Register ("getCallbackURL", "()Ljava/net/URL;", "GetGetCallbackURLHandler")]
			get {
				const string __id = "getCallbackURL.()Ljava/net/URL;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the URL wrapper, so
					// the getter does not release it separately.
					return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetCardHandler ()
		{
			if (cb_getCard == null)
				cb_getCard = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCard);
			return cb_getCard;
		}

		/// <summary>
		/// Uses the same callback shape as n_GetCallbackURL, but for the card object returned by
		/// the Card property.
		/// </summary>
		static IntPtr n_GetCard (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Card);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Garralin.Sdk.Dao.MPointCardInfo Card {
			[Register ("getCard", "()Lcom/garralin/sdk/dao/mPointCardInfo;", "GetGetCardHandler")]
			get {
				const string __id = "getCard.()Lcom/garralin/sdk/dao/mPointCardInfo;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned Java object is wrapped as an MPointCardInfo peer.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetCardsHandler ()
		{
			if (cb_getCards == null)
				cb_getCards = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCards);
			return cb_getCards;
		}

		static IntPtr n_GetCards (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed list from Cards is turned into a Java list handle for the Java caller.
			return JavaList<MPointCardInfo>.ToLocalJniHandle (__this.Cards);
		}
#pragma warning restore 0169

		/// <summary>
		/// The Java method returns an ArrayList, which the getter exposes as an IList of
		/// MPointCardInfo.
		/// </summary>
		public virtual unsafe IList<global::Com.Garralin.Sdk.Dao.MPointCardInfo> Cards {
			[Register ("getCards", "()Ljava/util/ArrayList;", "GetGetCardsHandler")]
			get {
				const string __id = "getCards.()Ljava/util/ArrayList;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// FromJniHandle wraps the returned ArrayList reference as a JavaList and takes
					// ownership of the local reference.
					return JavaList<MPointCardInfo>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetClientConfigHandler ()
		{
			if (cb_getClientConfig == null)
				cb_getClientConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetClientConfig);
			return cb_getClientConfig;
		}

		/// <summary>
		/// Returns the ClientConfig object to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetClientConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ClientConfig);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Garralin.Sdk.Dao.MPointClientConfig ClientConfig {
			[Register ("getClientConfig", "()Lcom/garralin/sdk/dao/mPointClientConfig;", "GetGetClientConfigHandler")]
			get {
				const string __id = "getClientConfig.()Lcom/garralin/sdk/dao/mPointClientConfig;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointClientConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetClientIDHandler ()
		{
			if (cb_getClientID == null)
				cb_getClientID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetClientID);
			return cb_getClientID;
		}

		/// <summary>
		/// Returns the int from the ClientID property unchanged. An int needs no reference
		/// handling.
		/// </summary>
		static int n_GetClientID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ClientID;
		}
#pragma warning restore 0169

		/// <summary>
		/// This is read through Java's getClientID each time and is not stored on the .NET side.
		/// </summary>
		public virtual unsafe int ClientID {
			[Register ("getClientID", "()I", "GetGetClientIDHandler")]
			get {
				const string __id = "getClientID.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetCookiesHandler ()
		{
			if (cb_getCookies == null)
				cb_getCookies = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCookies);
			return cb_getCookies;
		}

		/// <summary>
		/// Returns the Cookies map to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetCookies (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Cookies);
		}
#pragma warning restore 0169

		/// <summary>
		/// The cookies arrive as a RecordMap, the same Java type the nine-argument constructor
		/// accepts for headers.
		/// </summary>
		public virtual unsafe global::Com.Garralin.Sdk.RecordMap Cookies {
			[Register ("getCookies", "()Lcom/garralin/sdk/RecordMap;", "GetGetCookiesHandler")]
			get {
				const string __id = "getCookies.()Lcom/garralin/sdk/RecordMap;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.RecordMap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetDelegateHandler ()
		{
			if (cb_getDelegate == null)
				cb_getDelegate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDelegate);
			return cb_getDelegate;
		}

		/// <summary>
		/// Returns the current Delegate to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetDelegate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Delegate);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback for Java's setDelegate separately from the getDelegate callback, so
		/// each direction has its own delegate.
		/// </summary>
		static Delegate GetSetDelegate_Lcom_garralin_sdk_interfaces_mPointDelegate_Handler ()
		{
			if (cb_setDelegate_Lcom_garralin_sdk_interfaces_mPointDelegate_ == null)
				cb_setDelegate_Lcom_garralin_sdk_interfaces_mPointDelegate_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDelegate_Lcom_garralin_sdk_interfaces_mPointDelegate_);
			return cb_setDelegate_Lcom_garralin_sdk_interfaces_mPointDelegate_;
		}

		/// <summary>
		/// Java's setDelegate reaches this function. Both handles are looked up without taking
		/// ownership, because Java still owns them.
		/// </summary>
		static void n_SetDelegate_Lcom_garralin_sdk_interfaces_mPointDelegate_ (IntPtr jnienv, IntPtr native__this, IntPtr native__delegate)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Interfaces.IMPointDelegate native_delegate = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Interfaces.IMPointDelegate> (native__delegate, JniHandleOwnership.DoNotTransfer);
			// The value goes through the Delegate setter rather than straight to Java, so a
			// managed override of the setter sees it.
			__this.Delegate = native_delegate;
		}
#pragma warning restore 0169

		/// <summary>
		/// Only Delegate and Mode have setters in this part of the class. Each setter sends its
		/// value as the one JNI argument.
		/// </summary>
		public virtual unsafe global::Com.Garralin.Sdk.Interfaces.IMPointDelegate Delegate {
			[Register ("getDelegate", "()Lcom/garralin/sdk/interfaces/mPointDelegate;", "GetGetDelegateHandler")]
			get {
				const string __id = "getDelegate.()Lcom/garralin/sdk/interfaces/mPointDelegate;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Interfaces.IMPointDelegate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setDelegate", "(Lcom/garralin/sdk/interfaces/mPointDelegate;)V", "GetSetDelegate_Lcom_garralin_sdk_interfaces_mPointDelegate_Handler")]
			set {
				const string __id = "setDelegate.(Lcom/garralin/sdk/interfaces/mPointDelegate;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Assigning null sends a Java null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value reachable until the Java call has used its handle.
					global::System.GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetDeviceIDHandler ()
		{
			if (cb_getDeviceID == null)
				cb_getDeviceID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceID);
			return cb_getDeviceID;
		}

		static IntPtr n_GetDeviceID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Strings go back to Java as a new local string reference built from the managed
			// value.
			return JNIEnv.NewString (__this.DeviceID);
		}
#pragma warning restore 0169

		public virtual unsafe string DeviceID {
			[Register ("getDeviceID", "()Ljava/lang/String;", "GetGetDeviceIDHandler")]
			get {
				const string __id = "getDeviceID.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string and releases the
					// local reference, as TransferLocalRef requires.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetLanguageHandler ()
		{
			if (cb_getLanguage == null)
				cb_getLanguage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLanguage);
			return cb_getLanguage;
		}

		static IntPtr n_GetLanguage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the Language value to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Language);
		}
#pragma warning restore 0169

		/// <summary>
		/// The value is a Java object of the nested LANGUAGES type, wrapped as a peer, not a .NET
		/// enum.
		/// </summary>
		public virtual unsafe global::Com.Garralin.Sdk.MPoint.LANGUAGES Language {
			[Register ("getLanguage", "()Lcom/garralin/sdk/mPoint$LANGUAGES;", "GetGetLanguageHandler")]
			get {
				const string __id = "getLanguage.()Lcom/garralin/sdk/mPoint$LANGUAGES;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint.LANGUAGES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetModeHandler ()
		{
			if (cb_getMode == null)
				cb_getMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMode);
			return cb_getMode;
		}

		static IntPtr n_GetMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Mode);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Caches the callback for Java's setMode in the same lazy way as the other handlers.
		/// </summary>
		static Delegate GetSetMode_Lcom_garralin_sdk_mPoint_OUTPUT_MODE_Handler ()
		{
			if (cb_setMode_Lcom_garralin_sdk_mPoint_OUTPUT_MODE_ == null)
				cb_setMode_Lcom_garralin_sdk_mPoint_OUTPUT_MODE_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMode_Lcom_garralin_sdk_mPoint_OUTPUT_MODE_);
			return cb_setMode_Lcom_garralin_sdk_mPoint_OUTPUT_MODE_;
		}

		/// <summary>
		/// Java's setMode reaches this function. The mode handle is looked up without taking
		/// ownership, then assigned through the Mode setter so a managed override runs.
		/// </summary>
		static void n_SetMode_Lcom_garralin_sdk_mPoint_OUTPUT_MODE_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mode)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.MPoint.OUTPUT_MODE mode = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint.OUTPUT_MODE> (native_mode, JniHandleOwnership.DoNotTransfer);
			__this.Mode = mode;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and setter both pass through Java's getMode and setMode, so the mode is kept
		/// only on the Java side.
		/// </summary>
		public virtual unsafe global::Com.Garralin.Sdk.MPoint.OUTPUT_MODE Mode {
			[Register ("getMode", "()Lcom/garralin/sdk/mPoint$OUTPUT_MODE;", "GetGetModeHandler")]
			get {
				const string __id = "getMode.()Lcom/garralin/sdk/mPoint$OUTPUT_MODE;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint.OUTPUT_MODE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setMode", "(Lcom/garralin/sdk/mPoint$OUTPUT_MODE;)V", "GetSetMode_Lcom_garralin_sdk_mPoint_OUTPUT_MODE_Handler")]
			set {
				const string __id = "setMode.(Lcom/garralin/sdk/mPoint$OUTPUT_MODE;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null mode is sent to Java as null.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetPSPInfoHandler ()
		{
			if (cb_getPSPInfo == null)
				cb_getPSPInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPSPInfo);
			return cb_getPSPInfo;
		}

		static IntPtr n_GetPSPInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the PSPInfo object to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.PSPInfo);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Garralin.Sdk.Dao.MPointPSPInfo PSPInfo {
			[Register ("getPSPInfo", "()Lcom/garralin/sdk/dao/mPointPSPInfo;", "GetGetPSPInfoHandler")]
			get {
				const string __id = "getPSPInfo.()Lcom/garralin/sdk/dao/mPointPSPInfo;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The result is wrapped as an MPointPSPInfo peer, and that peer takes
					// ownership of the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointPSPInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetPasswordHandler ()
		{
			if (cb_getPassword == null)
				cb_getPassword = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPassword);
			return cb_getPassword;
		}

		static IntPtr n_GetPassword (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Builds a new Java string from the managed Password value for the caller.
			return JNIEnv.NewString (__this.Password);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read calls Java again and produces a new managed string.
		/// </summary>
		public virtual unsafe string Password {
			[Register ("getPassword", "()Ljava/lang/String;", "GetGetPasswordHandler")]
			get {
				const string __id = "getPassword.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		static Delegate GetGetStoredCardsHandler ()
		{
			if (cb_getStoredCards == null)
				cb_getStoredCards = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStoredCards);
			return cb_getStoredCards;
		}

		static IntPtr n_GetStoredCards (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed StoredCards list is turned into a Java list handle for the caller.
			return JavaList<MPointStoredCardInfo>.ToLocalJniHandle (__this.StoredCards);
		}
#pragma warning restore 0169

		public virtual unsafe IList<global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo> StoredCards {
			[Register ("getStoredCards", "()Ljava/util/ArrayList;", "GetGetStoredCardsHandler")]
			get {
				const string __id = "getStoredCards.()Ljava/util/ArrayList;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned ArrayList is wrapped as a JavaList of MPointStoredCardInfo.
					return JavaList<MPointStoredCardInfo>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Creates the callback delegate for Java's getStoredValueAccount on first request and
		/// caches it in cb_getStoredValueAccount.
		/// </summary>
		static Delegate GetGetStoredValueAccountHandler ()
		{
			if (cb_getStoredValueAccount == null)
				cb_getStoredValueAccount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStoredValueAccount);
			return cb_getStoredValueAccount;
		}
#pragma warning restore 0169
	}
}
