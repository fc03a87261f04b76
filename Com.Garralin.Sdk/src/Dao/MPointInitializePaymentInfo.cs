/*
 * Builds a Java payment-initialization object from eleven values, or wraps an existing one. Plain
 * numbers go into the JNI argument buffer directly, strings become temporary Java strings, and the
 * four object arguments pass their existing handles. After creation, every temporary string is
 * deleted and every object argument is held alive until the Java constructor has returned.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Dao {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPointInitializePaymentInfo']"
	[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPointInitializePaymentInfo", DoNotGenerateAcw=true)]
	public partial class MPointInitializePaymentInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPointInitializePaymentInfo", typeof (MPointInitializePaymentInfo));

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

		protected MPointInitializePaymentInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(JLcom/garralin/sdk/dao/CountryConfig$COUNTRIES;JJLjava/lang/String;Lcom/garralin/sdk/mPoint$LANGUAGES;Ljava/lang/String;Lcom/garralin/sdk/dao/order/mPointOrderInfo;Ljava/lang/String;Lcom/garralin/sdk/dao/mPointClientInfo;Ljava/lang/String;)V", "")]
		public unsafe MPointInitializePaymentInfo (long amount, global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES country, long currency, long mobile, string email, global::Com.Garralin.Sdk.MPoint.LANGUAGES language, string customerref, global::Com.Garralin.Sdk.Dao.Order.MPointOrderInfo order, string hmac, global::Com.Garralin.Sdk.Dao.MPointClientInfo clientInfo, string authToken) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(JLcom/garralin/sdk/dao/CountryConfig$COUNTRIES;JJLjava/lang/String;Lcom/garralin/sdk/mPoint$LANGUAGES;Ljava/lang/String;Lcom/garralin/sdk/dao/order/mPointOrderInfo;Ljava/lang/String;Lcom/garralin/sdk/dao/mPointClientInfo;Ljava/lang/String;)V";

			// The handle is non-zero only when this peer is being attached to an existing Java
			// object, in which case nothing is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_email = JNIEnv.NewString (email);
			IntPtr native_customerref = JNIEnv.NewString (customerref);
			IntPtr native_hmac = JNIEnv.NewString (hmac);
			IntPtr native_authToken = JNIEnv.NewString (authToken);
			try {
				// Eleven slots in the descriptor's order: amount, country, currency, mobile,
				// email, language, customerref, order, hmac, clientInfo, authToken. Any of the
				// four object arguments given as null goes in as IntPtr.Zero, a Java null; for
				// example, a null order leaves slot 7 zero.
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue ((country == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) country).Handle);
				__args [2] = new JniArgumentValue (currency);
				__args [3] = new JniArgumentValue (mobile);
				__args [4] = new JniArgumentValue (native_email);
				__args [5] = new JniArgumentValue ((language == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) language).Handle);
				__args [6] = new JniArgumentValue (native_customerref);
				__args [7] = new JniArgumentValue ((order == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) order).Handle);
				__args [8] = new JniArgumentValue (native_hmac);
				__args [9] = new JniArgumentValue ((clientInfo == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) clientInfo).Handle);
				__args [10] = new JniArgumentValue (native_authToken);
				// Start obtains the Java object, SetHandle attaches this wrapper and takes over
				// the local reference, and Finish completes construction with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Each GC.KeepAlive holds a wrapper whose raw handle sits in the buffer, so a
				// finalizer cannot release that handle while the Java constructor still uses it.
				// The string deletes release the temporaries on both success and failure.
				global::System.GC.KeepAlive (country);
				JNIEnv.DeleteLocalRef (native_email);
				global::System.GC.KeepAlive (language);
				JNIEnv.DeleteLocalRef (native_customerref);
				global::System.GC.KeepAlive (order);
				JNIEnv.DeleteLocalRef (native_hmac);
				global::System.GC.KeepAlive (clientInfo);
				JNIEnv.DeleteLocalRef (native_authToken);
			}
		}

	}
}
