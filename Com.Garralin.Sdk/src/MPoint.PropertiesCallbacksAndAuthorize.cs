using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']"
    public partial class MPoint : global::Android.Webkit.WebViewClient, global::Android.OS.IParcelable, global::Com.Garralin.Sdk.Client.Interfaces.IFullClientDelegate, global::Com.Garralin.Sdk.Client.Interfaces.ISimpleClientDelegate {

        /// <summary>
        /// Java reaches this through the JNI callback for getStoredValueAccount. DoNotTransfer is
        /// used because the JVM owns the incoming local reference to this object for the length of
        /// the call, so the wrapper must not delete it.
        /// </summary>
        static IntPtr n_GetStoredValueAccount (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle hands the JVM a new local reference that becomes the return value,
            // and the JVM releases it when the frame ends. A null property value goes back as a
            // Java null.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.StoredValueAccount);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='getStoredValueAccount' and count(parameter)=0]"
        public virtual unsafe global::Com.Garralin.Sdk.Dao.MPointAccountInfo StoredValueAccount {
            // The first two strings must match the Java method name and JNI signature exactly, and
            // the third must name a static method on this class that returns the callback
            // delegate. If any of them drifts, overrides from managed subclasses are not bound.
            [global::Android.Runtime.Register("getStoredValueAccount", "()Lcom/garralin/sdk/dao/mPointAccountInfo;", "GetGetStoredValueAccountHandler")]
            get {
                // This lookup key is the Java name, a dot, and the JNI signature. It has to agree
                // with the Register attribute above, or the method lookup fails at call time.
                const string __id = "getStoredValueAccount.()Lcom/garralin/sdk/dao/mPointAccountInfo;";
                try {
                    // The call goes through Java virtual dispatch, so a Java subclass override
                    // runs. When a managed subclass calls base, this reaches the Java
                    // implementation rather than looping back through the callback.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // TransferLocalRef gives the returned local reference to the wrapper, which
                    // releases it. Reusing __rm.Handle after this line would touch a reference
                    // that is no longer owned here.
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointAccountInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetTxnInfoHandler ()
        {
            // The delegate is created on first request and then cached for all later
            // registrations. There is no lock, so two threads may each build one, and either copy
            // works because both wrap the same static method.
            if (cb_getTxnInfo == null)
                cb_getTxnInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTxnInfo);
            return cb_getTxnInfo;
        }

        static IntPtr n_GetTxnInfo (IntPtr jnienv, IntPtr native__this)
        {
            // The incoming handle is borrowed, so DoNotTransfer keeps the JVM's local reference
            // intact.
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.TxnInfo);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='getTxnInfo' and count(parameter)=0]"
        public virtual unsafe global::Com.Garralin.Sdk.Dao.MPointTxnInfo TxnInfo {
            [global::Android.Runtime.Register("getTxnInfo", "()Lcom/garralin/sdk/dao/mPointTxnInfo;", "GetGetTxnInfoHandler")]
            get {
                const string __id = "getTxnInfo.()Lcom/garralin/sdk/dao/mPointTxnInfo;";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // The returned local reference is owned by the wrapper from here on. A Java
                    // null comes back as null.
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointTxnInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetURLHandler ()
        {
            // The cached delegate also keeps the native thunk reachable for as long as the type is
            // loaded.
            if (cb_getURL == null)
                cb_getURL = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetURL);
            return cb_getURL;
        }

        static IntPtr n_GetURL (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The URL wrapper's Java object is returned as a fresh local reference that the JVM
            // caller owns.
            return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.URL);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='getURL' and count(parameter)=0]"
        public virtual unsafe global::Java.Net.URL URL {
            [global::Android.Runtime.Register("getURL", "()Ljava/net/URL;", "GetGetURLHandler")]
            get {
                const string __id = "getURL.()Ljava/net/URL;";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate GetGetUsernameHandler ()
        {
            if (cb_getUsername == null)
                cb_getUsername = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUsername);
            return cb_getUsername;
        }

        static IntPtr n_GetUsername (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString builds a java.lang.String local reference that becomes the JNI return
            // value. The JVM frees it, so it must not be deleted here.
            return global::Android.Runtime.JNIEnv.NewString (__this.Username);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='getUsername' and count(parameter)=0]"
        public virtual unsafe string Username {
            [global::Android.Runtime.Register("getUsername", "()Ljava/lang/String;", "GetGetUsernameHandler")]
            get {
                const string __id = "getUsername.()Ljava/lang/String;";
                try {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                    // GetString copies the Java characters into a managed string and then releases
                    // the local reference, because TransferLocalRef is used.
                    return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate Get_processPaymentMethodsResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_Handler ()
        {
            // The cached field name must stay paired with this getter and the callback it wraps.
            // Each overload keeps its own cache slot.
            if (cb__processPaymentMethodsResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_ == null)
                cb__processPaymentMethodsResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n__processPaymentMethodsResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_);
            return cb__processPaymentMethodsResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_;
        }

        static void n__processPaymentMethodsResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response, IntPtr native_client)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The response is typed only as java.lang.Object, so the wrapper is a plain Object.
            // Callers that need a concrete type must cast it on the Java side or convert it with
            // JavaCast.
            var response = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_response, JniHandleOwnership.DoNotTransfer);
            // This handle is borrowed from the JVM frame and is never deleted here.
            var client = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Client.Client> (native_client, JniHandleOwnership.DoNotTransfer);
            __this._processPaymentMethodsResponse (response, client);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='_processPaymentMethodsResponse' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='com.garralin.sdk.client.Client']]"
        [global::Android.Runtime.Register("_processPaymentMethodsResponse", "(Ljava/lang/Object;Lcom/garralin/sdk/client/Client;)V", "Get_processPaymentMethodsResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_Handler")]
        public virtual unsafe void _processPaymentMethodsResponse (global::Java.Lang.Object response, global::Com.Garralin.Sdk.Client.Client client)
        {
            const string __id = "_processPaymentMethodsResponse.(Ljava/lang/Object;Lcom/garralin/sdk/client/Client;)V";
            try {
                // stackalloc keeps the argument array off the managed heap. Its length must equal
                // the parameter count in the signature, which is two here.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null managed reference is passed as a zero handle, which Java receives as
                // null.
                __args [0] = new JniArgumentValue ((response == null) ? IntPtr.Zero : ((global::Java.Lang.Object) response).Handle);
                __args [1] = new JniArgumentValue ((client == null) ? IntPtr.Zero : ((global::Java.Lang.Object) client).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // KeepAlive holds the wrappers until the JNI call returns. Without it, the GC
                // could finalize a wrapper and release its Java reference while Java is still
                // reading the argument.
                global::System.GC.KeepAlive (response);
                global::System.GC.KeepAlive (client);
            }
        }

        static Delegate Get_processPaymentSummaryResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_Handler ()
        {
            if (cb__processPaymentSummaryResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_ == null)
                cb__processPaymentSummaryResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n__processPaymentSummaryResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_);
            return cb__processPaymentSummaryResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_;
        }

        static void n__processPaymentSummaryResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response, IntPtr native_client)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Same rules as the payment-methods callback: borrowed handles, and a response typed
            // as java.lang.Object.
            var response = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_response, JniHandleOwnership.DoNotTransfer);
            var client = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Client.Client> (native_client, JniHandleOwnership.DoNotTransfer);
            __this._processPaymentSummaryResponse (response, client);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='_processPaymentSummaryResponse' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='com.garralin.sdk.client.Client']]"
        [global::Android.Runtime.Register("_processPaymentSummaryResponse", "(Ljava/lang/Object;Lcom/garralin/sdk/client/Client;)V", "Get_processPaymentSummaryResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_Handler")]
        public virtual unsafe void _processPaymentSummaryResponse (global::Java.Lang.Object response, global::Com.Garralin.Sdk.Client.Client client)
        {
            const string __id = "_processPaymentSummaryResponse.(Ljava/lang/Object;Lcom/garralin/sdk/client/Client;)V";
            try {
                // There are two slots, in the same order as the JNI signature: the response, then
                // the client.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((response == null) ? IntPtr.Zero : ((global::Java.Lang.Object) response).Handle);
                __args [1] = new JniArgumentValue ((client == null) ? IntPtr.Zero : ((global::Java.Lang.Object) client).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::System.GC.KeepAlive (response);
                global::System.GC.KeepAlive (client);
            }
        }

        static Delegate Get_saveCard_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Lcom_garralin_sdk_dao_mPointClientInfo_Ljava_lang_Boolean_Lcom_garralin_sdk_dao_mPointAddressInfo_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            // The cached delegate takes nine IntPtr arguments: the JNI env, the instance, and the
            // seven parameters of _saveCard.
            if (cb__saveCard_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Lcom_garralin_sdk_dao_mPointClientInfo_Ljava_lang_Boolean_Lcom_garralin_sdk_dao_mPointAddressInfo_Ljava_lang_String_Ljava_lang_String_ == null)
                cb__saveCard_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Lcom_garralin_sdk_dao_mPointClientInfo_Ljava_lang_Boolean_Lcom_garralin_sdk_dao_mPointAddressInfo_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n__saveCard_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Lcom_garralin_sdk_dao_mPointClientInfo_Ljava_lang_Boolean_Lcom_garralin_sdk_dao_mPointAddressInfo_Ljava_lang_String_Ljava_lang_String_);
            return cb__saveCard_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Lcom_garralin_sdk_dao_mPointClientInfo_Ljava_lang_Boolean_Lcom_garralin_sdk_dao_mPointAddressInfo_Ljava_lang_String_Ljava_lang_String_;
        }

        static void n__saveCard_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Lcom_garralin_sdk_dao_mPointClientInfo_Ljava_lang_Boolean_Lcom_garralin_sdk_dao_mPointAddressInfo_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, IntPtr native_name, IntPtr native_clientinfo, IntPtr native_preferred, IntPtr native_address, IntPtr native_authToken, IntPtr native_cardHolderName)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
            // String arguments are copied into managed strings. A null Java string gives a null
            // managed string.
            var name = global::Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
            var clientinfo = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointClientInfo> (native_clientinfo, JniHandleOwnership.DoNotTransfer);
            // preferred is a boxed java.lang.Boolean, not a primitive, so Java may pass null, and
            // callers must allow for that.
            var preferred = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_preferred, JniHandleOwnership.DoNotTransfer);
            var address = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointAddressInfo> (native_address, JniHandleOwnership.DoNotTransfer);
            var authToken = global::Android.Runtime.JNIEnv.GetString (native_authToken, JniHandleOwnership.DoNotTransfer);
            var cardHolderName = global::Android.Runtime.JNIEnv.GetString (native_cardHolderName, JniHandleOwnership.DoNotTransfer);
            // The arguments are forwarded in signature order. Changing the order here or in the
            // signature would send values into the wrong parameters.
            __this._saveCard (card, name, clientinfo, preferred, address, authToken, cardHolderName);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='_saveCard' and count(parameter)=7 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.garralin.sdk.dao.mPointClientInfo'] and parameter[4][@type='java.lang.Boolean'] and parameter[5][@type='com.garralin.sdk.dao.mPointAddressInfo'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String']]"
        [global::Android.Runtime.Register("_saveCard", "(Lcom/garralin/sdk/dao/mPointCardInfo;Ljava/lang/String;Lcom/garralin/sdk/dao/mPointClientInfo;Ljava/lang/Boolean;Lcom/garralin/sdk/dao/mPointAddressInfo;Ljava/lang/String;Ljava/lang/String;)V", "Get_saveCard_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Lcom_garralin_sdk_dao_mPointClientInfo_Ljava_lang_Boolean_Lcom_garralin_sdk_dao_mPointAddressInfo_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void _saveCard (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, string name, global::Com.Garralin.Sdk.Dao.MPointClientInfo clientinfo, global::Java.Lang.Boolean preferred, global::Com.Garralin.Sdk.Dao.MPointAddressInfo address, string authToken, string cardHolderName)
        {
            const string __id = "_saveCard.(Lcom/garralin/sdk/dao/mPointCardInfo;Ljava/lang/String;Lcom/garralin/sdk/dao/mPointClientInfo;Ljava/lang/Boolean;Lcom/garralin/sdk/dao/mPointAddressInfo;Ljava/lang/String;Ljava/lang/String;)V";
            // Each managed string becomes a JNI local reference that this method owns. All three
            // are deleted in the finally block, even when the call throws.
            IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
            IntPtr native_authToken = global::Android.Runtime.JNIEnv.NewString (authToken);
            IntPtr native_cardHolderName = global::Android.Runtime.JNIEnv.NewString (cardHolderName);
            try {
                // There are seven slots, in the order card, name, clientinfo, preferred, address,
                // authToken, cardHolderName, matching the JNI signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue [7];
                __args [0] = new JniArgumentValue ((card == null) ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
                __args [1] = new JniArgumentValue (native_name);
                __args [2] = new JniArgumentValue ((clientinfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clientinfo).Handle);
                // A null Boolean is sent as a Java null rather than false.
                __args [3] = new JniArgumentValue ((preferred == null) ? IntPtr.Zero : ((global::Java.Lang.Object) preferred).Handle);
                __args [4] = new JniArgumentValue ((address == null) ? IntPtr.Zero : ((global::Java.Lang.Object) address).Handle);
                __args [5] = new JniArgumentValue (native_authToken);
                __args [6] = new JniArgumentValue (native_cardHolderName);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Object wrappers are kept alive instead of deleted, because their references
                // belong to the wrappers and not to this call.
                global::System.GC.KeepAlive (card);
                global::System.GC.KeepAlive (clientinfo);
                global::System.GC.KeepAlive (preferred);
                global::System.GC.KeepAlive (address);
                // These local references were created above, so they are released here. Leaving
                // them would fill the JNI local reference table when the method is called in a
                // loop on a Java-attached thread.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_authToken);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_cardHolderName);
            }
        }

        static Delegate GetApplicationDestroyHandler ()
        {
            if (cb_applicationDestroy == null)
                cb_applicationDestroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ApplicationDestroy);
            return cb_applicationDestroy;
        }

        /// <summary>
        /// This lifecycle event goes straight to the managed override, or to the Java base when
        /// nothing overrides it.
        /// </summary>
        static void n_ApplicationDestroy (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ApplicationDestroy ();
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='applicationDestroy' and count(parameter)=0]"
        [global::Android.Runtime.Register("applicationDestroy", "()V", "GetApplicationDestroyHandler")]
        public virtual unsafe void ApplicationDestroy ()
        {
            const string __id = "applicationDestroy.()V";
            try {
                // There are no arguments, so null is passed instead of an argument array.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate GetApplicationPauseHandler ()
        {
            if (cb_applicationPause == null)
                cb_applicationPause = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ApplicationPause);
            return cb_applicationPause;
        }

        static void n_ApplicationPause (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ApplicationPause ();
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='applicationPause' and count(parameter)=0]"
        [global::Android.Runtime.Register("applicationPause", "()V", "GetApplicationPauseHandler")]
        public virtual unsafe void ApplicationPause ()
        {
            const string __id = "applicationPause.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate GetApplicationResumeHandler ()
        {
            if (cb_applicationResume == null)
                cb_applicationResume = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ApplicationResume);
            return cb_applicationResume;
        }

        static void n_ApplicationResume (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ApplicationResume ();
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='applicationResume' and count(parameter)=0]"
        [global::Android.Runtime.Register("applicationResume", "()V", "GetApplicationResumeHandler")]
        public virtual unsafe void ApplicationResume ()
        {
            const string __id = "applicationResume.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointAccountInfo_Ljava_lang_String_Handler ()
        {
            if (cb_authorize_Lcom_garralin_sdk_dao_mPointAccountInfo_Ljava_lang_String_ == null)
                cb_authorize_Lcom_garralin_sdk_dao_mPointAccountInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointAccountInfo_Ljava_lang_String_);
            return cb_authorize_Lcom_garralin_sdk_dao_mPointAccountInfo_Ljava_lang_String_;
        }

        /// <summary>
        /// This callback serves the account-and-password overload. Its handle types tell it apart
        /// from the card-and-description overload, which has the same arity.
        /// </summary>
        static void n_Authorize_Lcom_garralin_sdk_dao_mPointAccountInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_account, IntPtr native_pwd)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var account = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointAccountInfo> (native_account, JniHandleOwnership.DoNotTransfer);
            // The password is copied into a managed string for the override.
            var pwd = global::Android.Runtime.JNIEnv.GetString (native_pwd, JniHandleOwnership.DoNotTransfer);
            __this.Authorize (account, pwd);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=2 and parameter[1][@type='com.garralin.sdk.dao.mPointAccountInfo'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register("authorize", "(Lcom/garralin/sdk/dao/mPointAccountInfo;Ljava/lang/String;)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointAccountInfo_Ljava_lang_String_Handler")]
        public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointAccountInfo account, string pwd)
        {
            const string __id = "authorize.(Lcom/garralin/sdk/dao/mPointAccountInfo;Ljava/lang/String;)V";
            // The password becomes a local reference owned by this method and is deleted in the
            // finally block.
            IntPtr native_pwd = global::Android.Runtime.JNIEnv.NewString (pwd);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null account is passed to Java as null.
                __args [0] = new JniArgumentValue ((account == null) ? IntPtr.Zero : ((global::Java.Lang.Object) account).Handle);
                __args [1] = new JniArgumentValue (native_pwd);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::System.GC.KeepAlive (account);
                // The local reference is deleted after the call returns, because Java reads the
                // string during the call.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pwd);
            }
        }

        static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_Handler ()
        {
            if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_ == null)
                cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_);
            return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_;
        }

        /// <summary>
        /// This callback serves the single-card overload, and its delegate takes three IntPtr
        /// arguments.
        /// </summary>
        static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
            __this.Authorize (card);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=1 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo']]"
        [global::Android.Runtime.Register("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_Handler")]
        public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card)
        {
            const string __id = "authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null card is passed to Java as null.
                __args [0] = new JniArgumentValue ((card == null) ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::System.GC.KeepAlive (card);
            }
        }

        static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_Landroid_app_Activity_Handler ()
        {
            if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Landroid_app_Activity_ == null)
                cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Landroid_app_Activity_);
            return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Landroid_app_Activity_;
        }

        /// <summary>
        /// The second Java argument is an android.app.Activity. It is wrapped as Activity even
        /// though the parameter is named dlg.
        /// </summary>
        static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, IntPtr native_dlg)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
            var dlg = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_dlg, JniHandleOwnership.DoNotTransfer);
            __this.Authorize (card, dlg);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=2 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='android.app.Activity']]"
        [global::Android.Runtime.Register("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;Landroid/app/Activity;)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_Landroid_app_Activity_Handler")]
        public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, global::Android.App.Activity dlg)
        {
            const string __id = "authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;Landroid/app/Activity;)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((card == null) ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
                // The Activity wrapper's handle is passed as is. The Activity stays owned by its
                // wrapper and is not released here.
                __args [1] = new JniArgumentValue ((dlg == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dlg).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::System.GC.KeepAlive (card);
                global::System.GC.KeepAlive (dlg);
            }
        }

        static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Handler ()
        {
            if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_ == null)
                cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_);
            return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_;
        }

        /// <summary>
        /// The signature "(…mPointCardInfo;Ljava/lang/String;)V" differs from the account overload
        /// only in the first type, so each has its own cache slot.
        /// </summary>
        static void n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_card, IntPtr native_description)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.MPoint> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var card = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo> (native_card, JniHandleOwnership.DoNotTransfer);
            var description = global::Android.Runtime.JNIEnv.GetString (native_description, JniHandleOwnership.DoNotTransfer);
            __this.Authorize (card, description);
        }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=2 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;Ljava/lang/String;)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Handler")]
        public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, string description)
        {
            const string __id = "authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;Ljava/lang/String;)V";
            // The description becomes a local reference that is freed in the finally block.
            IntPtr native_description = global::Android.Runtime.JNIEnv.NewString (description);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((card == null) ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
                __args [1] = new JniArgumentValue (native_description);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                global::System.GC.KeepAlive (card);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_description);
            }
        }

        static Delegate GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIHandler ()
        {
            if (cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIII == null)
                cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long, int, int, int>) n_Authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIII);
            return cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIII;
        }

#if MPOINT_AUTHORIZE_REPEAT // the same authorize(mPointCardInfo, long, int, int, int) stands in MPoint.AuthorizeWithCardNumber.cs
		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint']/method[@name='authorize' and count(parameter)=5 and parameter[1][@type='com.garralin.sdk.dao.mPointCardInfo'] and parameter[2][@type='long'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
        [global::Android.Runtime.Register("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIII)V", "GetAuthorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIHandler")]
        public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long isoCurrencyCode, int amount, int tax, int shippingAmount)
        {
            // The signature "(…;JIII)V" fixes the order as currency code, amount, tax, shipping.
            // Swapping arguments of the same width would not be caught at compile time.
            const string __id = "authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIII)V";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue ((card == null) ? IntPtr.Zero : ((global::Java.Lang.Object) card).Handle);
                // The currency code is passed as a 64-bit Java long.
                __args [1] = new JniArgumentValue (isoCurrencyCode);
                // The amount, tax and shipping values are Java ints and are limited to
                // 2,147,483,647. Callers must keep each value within that range before it reaches
                // this method.
                __args [2] = new JniArgumentValue (amount);
                __args [3] = new JniArgumentValue (tax);
                __args [4] = new JniArgumentValue (shippingAmount);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Only the card needs KeepAlive, because primitives are copied into the argument
                // slots by value.
                global::System.GC.KeepAlive (card);
            }
        }
#endif

    }
}
