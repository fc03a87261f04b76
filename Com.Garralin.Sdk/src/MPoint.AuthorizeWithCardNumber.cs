/*
 * Connects each card-authorization overload of MPoint between managed code and its Java
 * counterpart, in both directions. Managed callers use the public Authorize overloads. Each one
 * packs its arguments into a stack buffer of JNI values in the Java signature's order, then makes
 * a virtual call on the Java object. Java callers reach managed code through the static
 * n_Authorize methods, which wrap the incoming handles as managed objects and forward to the
 * matching public overload, so a managed subclass override runs. Each Get…Handler builds that
 * callback delegate on first request and caches it in a static field, and the Register attribute
 * on each overload names that handler; parameter order, types and signature string must all agree
 * for a call to bind.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Com.Garralin.Sdk.Client.Interfaces;
using Com.Garralin.Sdk.Dao;
using Com.Garralin.Sdk.Interfaces;
using Java.Interop;
using System;

namespace Com.Garralin.Sdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']"
	public partial class MPoint : global::Android.Webkit.WebViewClient, global::Android.OS.IParcelable, IFullClientDelegate, ISimpleClientDelegate {

#pragma warning disable 0169
		/// <summary>
		/// Entry point for Java calls to authorize(card, long, int, int, int). jnienv and
		/// native__this come first, as for every JNI native method, followed by one argument per
		/// Java parameter, with objects passed as raw handles.
		/// </summary>
		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIII (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc)
		{
			// DoNotTransfer wraps the caller's existing reference without taking ownership, so
			// releasing it stays with the Java side. This form, taking jnienv, resolves the
			// managed MPoint peer for the Java object being called.
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null native_card gives a null card, which the public overload would pass on as
			// IntPtr.Zero, that is a Java null.
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			// Dispatch is virtual, so a managed subclass that overrides this overload receives the
			// Java call.
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=5 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIII)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIHandler")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc)
		{
			try {
				// The buffer lives on the stack and is gone on return. Its length must equal the
				// parameter count, because slots are written by index with no bounds check in this
				// unsafe block.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// A null card becomes IntPtr.Zero, which Java receives as null; otherwise the
				// handle of the card's Java peer is passed.
				__args [0] = new JniArgumentValue ((object) card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
				// cardNo travels as a Java long (the J slot), which holds up to 19 decimal digits,
				// so a 16-digit value fits while a 20-digit one cannot be represented.
				__args [1] = new JniArgumentValue (cardNo);
				// Slot order follows the signature, not the names: swapping expiryMonth and
				// expiryYear here still compiles and binds, but hands Java the wrong values.
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				// The lookup key is the method name, a dot, then the JNI signature; a key that
				// matches no Java method fails at run time rather than at compile time.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIII)V", this, __args);
			} finally {
				// Keeping card reachable until after the call stops its Java handle from being
				// released by collection or finalization while Java may still read it; being in
				// finally, it also covers the exceptional path.
				GC.KeepAlive (card);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Returns the callback the runtime binds to Java's authorize(card, long, int, int, int,
		/// boolean). The static field is filled on the first request and reused afterwards.
		/// </summary>
		static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIZHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the n_ method so that a managed exception
			// thrown inside it is carried across to Java instead of escaping through native
			// frames.
			if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIZ == null)
				cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int, bool>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIZ);
			// Later requests return the cached delegate without building a new wrapper.
			return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIZ;
		}

		/// <summary>
		/// Java-to-managed path for the overload with a trailing boolean; the JNI Z value arrives
		/// as a C# bool.
		/// </summary>
		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIZ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc, bool storeCard)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			// storeCard is forwarded unchanged; nothing in this wrapper interprets it.
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc, storeCard);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=6 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='boolean']]"
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIIIZ)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIZHandler")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc, bool storeCard)
		{
			// Same packing as the five-argument overload plus one Z slot, so the signature ends in
			// JIIIZ)V to match six slots.
			try {
				// Six slots: one object, one long, three ints and one boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((object) card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
				__args [1] = new JniArgumentValue (cardNo);
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				// Index 5 holds storeCard, matching the Z that follows JIII in the signature.
				__args [5] = new JniArgumentValue (storeCard);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIIIZ)V", this, __args);
			} finally {
				// Only card is kept alive, because the other arguments are value types copied into
				// the buffer.
				GC.KeepAlive (card);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for the overload taking an address object. Its Action type lists jnienv, this,
		/// the card handle, a long, three ints and an IntPtr for the address, in native parameter
		/// order, and must match the n_ method's parameters for the cast to compile.
		/// </summary>
		static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILcom_garralin_sdk_dao_mPointAddressInfo_Handler ()
		{
			if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILcom_garralin_sdk_dao_mPointAddressInfo_ == null)
				cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILcom_garralin_sdk_dao_mPointAddressInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILcom_garralin_sdk_dao_mPointAddressInfo_);
			return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILcom_garralin_sdk_dao_mPointAddressInfo_;
		}

		/// <summary>
		/// Wraps both the card handle and the address handle as managed peers before forwarding;
		/// either may be null.
		/// </summary>
		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILcom_garralin_sdk_dao_mPointAddressInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc, IntPtr native__addressInfo)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointAddressInfo _addressInfo = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointAddressInfo> (native__addressInfo, JniHandleOwnership.DoNotTransfer);
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc, _addressInfo);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=6 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='com.garralin.sdk.dao.mPointAddressInfo']]"
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILcom/garralin/sdk/dao/mPointAddressInfo;)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILcom_garralin_sdk_dao_mPointAddressInfo_Handler")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc, global::Com.Garralin.Sdk.Dao.MPointAddressInfo _addressInfo)
		{
			// Two object arguments are packed here, each turned from a managed peer into a raw
			// handle, with null mapped to IntPtr.Zero.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((object) card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
				__args [1] = new JniArgumentValue (cardNo);
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				// The address goes in the last slot, matching the trailing L…mPointAddressInfo;
				// entry in the signature.
				__args [5] = new JniArgumentValue ((object) _addressInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) _addressInfo).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILcom/garralin/sdk/dao/mPointAddressInfo;)V", this, __args);
			} finally {
				// Both object arguments are kept reachable through the call, since the buffer
				// carries only their raw handles.
				GC.KeepAlive (card);
				GC.KeepAlive (_addressInfo);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for the overload ending in a String. Its Action type has the same shape as the
		/// address handler above, because a Java String handle is also an IntPtr. The delegate type
		/// alone does not tell the two apart; the signature named in each Register attribute does.
		/// </summary>
		static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Handler ()
		{
			if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ == null)
				cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_);
			return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_;
		}

		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc, IntPtr native_name)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetString copies the Java string into a managed string; with DoNotTransfer
			// the local reference stays with the caller.
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc, name);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=6 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String']]"
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Handler")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc, string name)
		{
			// NewString creates a JNI local reference to a new Java string. It is made before the
			// try so that the finally block only deletes a reference that exists.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((object) card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
				__args [1] = new JniArgumentValue (cardNo);
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				// The slot holds the Java string's handle, not the managed string.
				__args [5] = new JniArgumentValue (native_name);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;)V", this, __args);
			} finally {
				// Deleting the local reference in finally frees it even when the Java call throws;
				// without it, each call would leave one more local reference alive.
				JNIEnv.DeleteLocalRef (native_name);
				// name needs no KeepAlive, because the Java string is held through native_name
				// rather than through a managed peer.
				GC.KeepAlive (card);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for authorize(card, long, int, int, int, String, boolean). The String arrives as
		/// an IntPtr and the boolean as a bool, in that order.
		/// </summary>
		static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZHandler ()
		{
			if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Z == null)
				cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int, IntPtr, bool>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Z);
			return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Z;
		}

		/// <summary>
		/// Converts the card handle and the name string, then forwards storeCard as received.
		/// </summary>
		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc, IntPtr native_name, bool storeCard)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			// Dispatch is virtual here too, so a managed override of the seven-argument overload
			// receives the Java call.
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc, name, storeCard);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=7 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='boolean']]"
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;Z)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZHandler")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc, string name, bool storeCard)
		{
			// Same string lifecycle as the six-argument String overload: create before the try,
			// pass the handle, delete in finally.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((object) card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
				__args [1] = new JniArgumentValue (cardNo);
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				__args [5] = new JniArgumentValue (native_name);
				// storeCard follows the name, matching String;Z in the signature. Putting it in
				// slot 5 would send a boolean where Java expects a string reference.
				__args [6] = new JniArgumentValue (storeCard);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (card);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for the overload that adds an Activity after the boolean; the Activity handle is
		/// the final IntPtr in the Action type.
		/// </summary>
		static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLandroid_app_Activity_Handler ()
		{
			if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLandroid_app_Activity_ == null)
				cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLandroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int, IntPtr, bool, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLandroid_app_Activity_);
			return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLandroid_app_Activity_;
		}

		/// <summary>
		/// dlg arrives as an Activity handle. GetObject returns the managed peer already tied to
		/// that handle, or a new wrapper if none exists.
		/// </summary>
		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLandroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc, IntPtr native_name, bool storeCard, IntPtr native_dlg)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity dlg = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_dlg, JniHandleOwnership.DoNotTransfer);
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc, name, storeCard, dlg);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=8 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='boolean'] and parameter[8][@type='android.app.Activity']]"
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;ZLandroid/app/Activity;)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLandroid_app_Activity_Handler")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc, string name, bool storeCard, global::Android.App.Activity dlg)
		{
			// The eight-slot layout is card, long, three ints, String, boolean and Activity, read
			// as (L…;JIIIL…String;ZL…Activity;)V.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((object) card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
				__args [1] = new JniArgumentValue (cardNo);
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				__args [5] = new JniArgumentValue (native_name);
				__args [6] = new JniArgumentValue (storeCard);
				// A null dlg is passed as IntPtr.Zero like the other object arguments; otherwise
				// the cast to Java.Lang.Object reads the Activity's handle.
				__args [7] = new JniArgumentValue ((object) dlg == null ? IntPtr.Zero : ((global::Java.Lang.Object) dlg).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;ZLandroid/app/Activity;)V", this, __args);
			} finally {
				// The string reference is deleted here, and both card and dlg are kept reachable
				// to this point. None of these steps depends on another, so their order here is
				// free.
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (card);
				GC.KeepAlive (dlg);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for the overload with a String, a boolean and an address object. Its Action type
		/// matches the Activity handler's shape, so again only the Register signature separates the
		/// two.
		/// </summary>
		static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_Handler ()
		{
			if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_ == null)
				cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int, IntPtr, bool, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_);
			return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_;
		}

		/// <summary>
		/// Same conversions as the Activity callback, except that the last handle is wrapped as an
		/// address peer.
		/// </summary>
		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc, IntPtr native_name, bool storeCard, IntPtr native_addressInfo)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointAddressInfo addressInfo = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointAddressInfo> (native_addressInfo, JniHandleOwnership.DoNotTransfer);
			// Forwards to the eight-argument address overload, so a managed override of it
			// receives the Java call.
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc, name, storeCard, addressInfo);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=8 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='boolean'] and parameter[8][@type='com.garralin.sdk.dao.mPointAddressInfo']]"
		[Obsolete ("deprecated")]
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;ZLcom/garralin/sdk/dao/mPointAddressInfo;)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_Handler")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc, string name, bool storeCard, global::Com.Garralin.Sdk.Dao.MPointAddressInfo addressInfo)
		{
			// Calls to this overload compile with an obsolete warning. Its body packs eight slots
			// like the Activity overload, with an address object in the last slot.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((object) card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
				__args [1] = new JniArgumentValue (cardNo);
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				__args [5] = new JniArgumentValue (native_name);
				__args [6] = new JniArgumentValue (storeCard);
				// The address handle fills slot 7, matching the L…mPointAddressInfo; entry that
				// follows Z in the signature.
				__args [7] = new JniArgumentValue ((object) addressInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) addressInfo).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;ZLcom/garralin/sdk/dao/mPointAddressInfo;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (card);
				// Both object arguments stay reachable through the call, because Java holds only
				// their raw handles.
				GC.KeepAlive (addressInfo);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for the ten-parameter overload. Its Action type carries twelve type arguments:
		/// jnienv, this, then one for each of the ten Java parameters.
		/// </summary>
		static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_IIHandler ()
		{
			if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_II == null)
				cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int, IntPtr, bool, IntPtr, int, int>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_II);
			return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_II;
		}

		/// <summary>
		/// The two extra ints arrive after the address handle and are forwarded unchanged.
		/// </summary>
		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_II (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc, IntPtr native_name, bool storeCard, IntPtr native_addressInfo, int effective_expiryMonth, int effective_expiryYear)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointAddressInfo addressInfo = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointAddressInfo> (native_addressInfo, JniHandleOwnership.DoNotTransfer);
			// Forwards all ten converted values in the order the Java signature lists them.
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc, name, storeCard, addressInfo, effective_expiryMonth, effective_expiryYear);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=10 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='boolean'] and parameter[8][@type='com.garralin.sdk.dao.mPointAddressInfo'] and parameter[9][@type='int'] and parameter[10][@type='int']]"
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;ZLcom/garralin/sdk/dao/mPointAddressInfo;II)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_IIHandler")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc, string name, bool storeCard, global::Com.Garralin.Sdk.Dao.MPointAddressInfo addressInfo, int effective_expiryMonth, int effective_expiryYear)
		{
			// The string reference created here is released in the finally block, whatever the
			// call's outcome.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// Ten slots for ten Java parameters: card, long, three ints, String, boolean,
				// address and two ints, read as (L…;JIIIL…String;ZL…;II)V.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue ((object) card == null ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
				__args [1] = new JniArgumentValue (cardNo);
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				__args [5] = new JniArgumentValue (native_name);
				__args [6] = new JniArgumentValue (storeCard);
				__args [7] = new JniArgumentValue ((object) addressInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) addressInfo).Handle);
				// The two trailing ints fill slots 8 and 9, after the address. They are separate
				// arguments from the expiry values in slots 2 and 3, and nothing here relates the
				// two pairs.
				__args [8] = new JniArgumentValue (effective_expiryMonth);
				__args [9] = new JniArgumentValue (effective_expiryYear);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;ZLcom/garralin/sdk/dao/mPointAddressInfo;II)V", this, __args);
			} finally {
				// The string reference is removed first, then card and addressInfo are kept
				// reachable past the call.
				JNIEnv.DeleteLocalRef (native_name);
				GC.KeepAlive (card);
				GC.KeepAlive (addressInfo);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Handler for the overload with both a String and an address but no boolean. Its Action
		/// type has nine type arguments, with two IntPtr values at the end.
		/// </summary>
		static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Lcom_garralin_sdk_dao_mPointAddressInfo_Handler ()
		{
			if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Lcom_garralin_sdk_dao_mPointAddressInfo_ == null)
				cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Lcom_garralin_sdk_dao_mPointAddressInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int, IntPtr, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Lcom_garralin_sdk_dao_mPointAddressInfo_);
			return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Lcom_garralin_sdk_dao_mPointAddressInfo_;
		}

		/// <summary>
		/// Java callback for authorize(card, long, int, int, int, String, address). It converts
		/// each handle without taking ownership before forwarding.
		/// </summary>
		static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Lcom_garralin_sdk_dao_mPointAddressInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, long cardNo, int expiryMonth, int expiryYear, int cvc, IntPtr native_name, IntPtr native_addressInfo)
		{
			global::Com.Garralin.Sdk.MPoint __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointCardInfo card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
			// The name is copied into a managed string before forwarding, leaving the Java local
			// reference to the caller.
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			global::Com.Garralin.Sdk.Dao.MPointAddressInfo addressInfo = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointAddressInfo> (native_addressInfo, JniHandleOwnership.DoNotTransfer);
			__this.Authorize (card, cardNo, expiryMonth, expiryYear, cvc, name, addressInfo);
		}
#pragma warning restore 0169

	}
}
