/*
 * Part of the MPoint class: its member table, a set of static delegate slots, two nested Java
 * enums and three payment calls. Each payment call turns its managed arguments into JNI values in
 * a stack array, in the order of its Register signature. Strings become Java string local
 * references before the call, the Java method is invoked on this object, and a finally block frees
 * those references and keeps the passed objects alive. The enum wrappers read each constant from a
 * Java static field on every access and call valueOf and values through their own member tables.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk {

	// The member table and callback fields of mPoint, its nested enums and the payment calls the app makes.
	public partial class MPoint {
		/// <summary>
		/// Internal so that the other parts of MPoint share one member table for the Java class;
		/// every call in this part looks up its Java method by the __id string through this table.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPoint", typeof (MPoint));

		static Delegate cb__processPaymentMethodsResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_;
		static Delegate cb__processPaymentSummaryResponse_Ljava_lang_Object_Lcom_garralin_sdk_client_Client_;
		static Delegate cb__saveCard_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_Lcom_garralin_sdk_dao_mPointClientInfo_Ljava_lang_Boolean_Lcom_garralin_sdk_dao_mPointAddressInfo_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_applicationDestroy;
		static Delegate cb_applicationPause;
		static Delegate cb_applicationResume;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointAccountInfo_Ljava_lang_String_;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_;
		/// <summary>
		/// The authorize slots differ only in their parameter lists; for example, JIII is a long
		/// followed by three ints, the same shape as cardNo, expiryMonth, expiryYear and cvc in
		/// Authorize below.
		/// </summary>
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIII;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILcom_garralin_sdk_dao_mPointAddressInfo_;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_;
		/// <summary>
		/// This slot's signature (card, long, three ints, String, address) is the one that the
		/// Authorize method in this part calls.
		/// </summary>
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Lcom_garralin_sdk_dao_mPointAddressInfo_;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_Z;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLandroid_app_Activity_;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIILjava_lang_String_ZLcom_garralin_sdk_dao_mPointAddressInfo_II;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_JIIIZ;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Landroid_app_Activity_;
		static Delegate cb_authorize_Lcom_garralin_sdk_dao_mPointCardInfo_Ljava_lang_String_;
		static Delegate cb_getAccount;
		static Delegate cb_getCallbackURL;
		static Delegate cb_getCard;
		static Delegate cb_getCards;
		static Delegate cb_getClientConfig;
		static Delegate cb_getClientID;
		static Delegate cb_getCookies;
		static Delegate cb_getDelegate;
		static Delegate cb_getDeviceID;
		static Delegate cb_getLanguage;
		static Delegate cb_getMode;
		static Delegate cb_getPSPInfo;
		static Delegate cb_getPassword;
		static Delegate cb_getStoredCards;
		static Delegate cb_getStoredValueAccount;
		static Delegate cb_getTxnInfo;
		static Delegate cb_getURL;
		static Delegate cb_getUsername;
		static Delegate cb_setDelegate_Lcom_garralin_sdk_interfaces_mPointDelegate_;
		static Delegate cb_setMode_Lcom_garralin_sdk_mPoint_OUTPUT_MODE_;

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$LANGUAGES']"
		[global::Android.Runtime.Register ("com/garralin/sdk/mPoint$LANGUAGES", DoNotGenerateAcw=true)]
		public sealed partial class LANGUAGES : global::Java.Lang.Enum {
			/// <summary>
			/// Each constant of this Java enum lives in a Java static field; this table serves
			/// those fields and the valueOf and values calls.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPoint$LANGUAGES", typeof (LANGUAGES));

			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$LANGUAGES']/field[@name='DA']"
			[Register ("DA")]
			public static LANGUAGES Da {
				// Each read goes through JNI again; GetObject takes over the returned local
				// reference and yields the managed peer for that Java constant.
				get {
					const string __id = "DA.Lcom/garralin/sdk/mPoint$LANGUAGES;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<LANGUAGES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$LANGUAGES']/field[@name='GB']"
			[Register ("GB")]
			public static LANGUAGES Gb {
				get {
					const string __id = "GB.Lcom/garralin/sdk/mPoint$LANGUAGES;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<LANGUAGES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal LANGUAGES (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$LANGUAGES']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/mPoint$LANGUAGES;", "")]
			public static unsafe LANGUAGES ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/mPoint$LANGUAGES;";
				// The name becomes a Java string local reference before the try, and the finally
				// deletes it whether valueOf returns or throws; a name that matches no constant
				// makes Java's valueOf throw.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<LANGUAGES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$LANGUAGES']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/mPoint$LANGUAGES;", "")]
			public static unsafe LANGUAGES[] Values ()
			{
				const string __id = "values.()[Lcom/garralin/sdk/mPoint$LANGUAGES;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray builds a managed LANGUAGES array from the returned Java array and takes
				// over its local reference, so no separate delete is needed.
				return (LANGUAGES[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (LANGUAGES));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$OUTPUT_MODE']"
		[global::Android.Runtime.Register ("com/garralin/sdk/mPoint$OUTPUT_MODE", DoNotGenerateAcw=true)]
		public sealed partial class OUTPUT_MODE : global::Java.Lang.Enum {
			/// <summary>
			/// Wraps the output-mode Java enum in the same way as LANGUAGES; ALL is the one
			/// constant with a property.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/mPoint$OUTPUT_MODE", typeof (OUTPUT_MODE));

			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$OUTPUT_MODE']/field[@name='ALL']"
			[Register ("ALL")]
			public static OUTPUT_MODE All {
				get {
					const string __id = "ALL.Lcom/garralin/sdk/mPoint$OUTPUT_MODE;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<OUTPUT_MODE> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal OUTPUT_MODE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$OUTPUT_MODE']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/mPoint$OUTPUT_MODE;", "")]
			public static unsafe OUTPUT_MODE ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/mPoint$OUTPUT_MODE;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<OUTPUT_MODE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='mPoint$OUTPUT_MODE']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/mPoint$OUTPUT_MODE;", "")]
			public static unsafe OUTPUT_MODE[] Values ()
			{
				const string __id = "values.()[Lcom/garralin/sdk/mPoint$OUTPUT_MODE;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (OUTPUT_MODE[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (OUTPUT_MODE));
			}
		}

		/// <summary>
		/// Passes a single payment-info object to Java's initialize; a null argument reaches Java
		/// as null.
		/// </summary>
		[Register ("initialize", "(Lcom/garralin/sdk/dao/mPointInitializePaymentInfo;)V", "")]
		public virtual unsafe void Initialize (global::Com.Garralin.Sdk.Dao.MPointInitializePaymentInfo paymentInfo)
		{
			const string __id = "initialize.(Lcom/garralin/sdk/dao/mPointInitializePaymentInfo;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((paymentInfo == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) paymentInfo).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (paymentInfo);
			}
		}

		[Register ("initWallet", "(Lcom/garralin/sdk/dao/mPointCardInfo;Lcom/garralin/sdk/interfaces/mPointWalletDelegate;ZLjava/lang/String;)V", "")]
		public virtual unsafe void InitWallet (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, global::Com.Garralin.Sdk.Interfaces.IMPointWalletDelegate walletDelegate, bool storeCard, string walletToken)
		{
			const string __id = "initWallet.(Lcom/garralin/sdk/dao/mPointCardInfo;Lcom/garralin/sdk/interfaces/mPointWalletDelegate;ZLjava/lang/String;)V";
			// The token string is converted before the try, so the finally can delete its local
			// reference on every path.
			IntPtr native_walletToken = JNIEnv.NewString (walletToken);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((card == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) card).Handle);
				// Cast to IJavaObject for its Handle, which works because the delegate interface
				// extends IJavaObject; a null delegate reaches Java as null.
				__args [1] = new JniArgumentValue ((walletDelegate == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) walletDelegate).Handle);
				// storeCard fills the Z (boolean) slot of the signature.
				__args [2] = new JniArgumentValue (storeCard);
				__args [3] = new JniArgumentValue (native_walletToken);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// card and walletDelegate are held only by raw handle during the call, so they are
				// kept alive until it returns; the token reference is deleted because this method
				// created it.
				global::System.GC.KeepAlive (card);
				global::System.GC.KeepAlive (walletDelegate);
				JNIEnv.DeleteLocalRef (native_walletToken);
			}
		}

		/// <summary>
		/// Sends card details to the Java authorize overload that takes a card object, a long,
		/// three ints, a String and an address. The card number is a long, so a 16-digit number
		/// such as 1234567812345678 fits, while an int tops out at 2,147,483,647.
		/// </summary>
		[Register ("authorize", "(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;Lcom/garralin/sdk/dao/mPointAddressInfo;)V", "")]
		public virtual unsafe void Authorize (global::Com.Garralin.Sdk.Dao.MPointCardInfo card, long cardNo, int expiryMonth, int expiryYear, int cvc, string name, global::Com.Garralin.Sdk.Dao.MPointAddressInfo addressInfo)
		{
			const string __id = "authorize.(Lcom/garralin/sdk/dao/mPointCardInfo;JIIILjava/lang/String;Lcom/garralin/sdk/dao/mPointAddressInfo;)V";
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// Seven slots in signature order; expiryMonth, expiryYear and cvc are all ints, so
				// swapping any of them would still compile and call, and only this order keeps
				// them in the right place.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((card == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) card).Handle);
				__args [1] = new JniArgumentValue (cardNo);
				__args [2] = new JniArgumentValue (expiryMonth);
				__args [3] = new JniArgumentValue (expiryYear);
				__args [4] = new JniArgumentValue (cvc);
				__args [5] = new JniArgumentValue (native_name);
				__args [6] = new JniArgumentValue ((addressInfo == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) addressInfo).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (card);
				// name's reference is freed here because this method created it; card and
				// addressInfo belong to the caller, so they are only kept alive.
				JNIEnv.DeleteLocalRef (native_name);
				global::System.GC.KeepAlive (addressInfo);
			}
		}

	}
}
