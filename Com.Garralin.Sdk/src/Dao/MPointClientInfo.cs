/*
 * Lets managed code create a Java client-info object from nine values, or wrap one that already
 * exists. The public constructor turns strings into Java strings and packs all nine values into a
 * JNI argument buffer in the Java constructor's parameter order. It then creates the Java object,
 * binds this wrapper to it, and frees the temporary string references.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Dao {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPointClientInfo']"
	[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPointClientInfo", DoNotGenerateAcw=true)]
	public partial class MPointClientInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPointClientInfo", typeof (MPointClientInfo));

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

		protected MPointClientInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(IDJJLjava/lang/String;Ljava/lang/String;Lcom/garralin/sdk/mPoint$LANGUAGES;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe MPointClientInfo (int appid, double version, long countryid, long mobile, string email, string deviceid, global::Com.Garralin.Sdk.MPoint.LANGUAGES language, string customerref, string ip) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(IDJJLjava/lang/String;Ljava/lang/String;Lcom/garralin/sdk/mPoint$LANGUAGES;Ljava/lang/String;Ljava/lang/String;)V";

			// A non-zero handle here means this managed peer is being set up for a Java object
			// that already exists, so no second Java object is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_email = JNIEnv.NewString (email);
			IntPtr native_deviceid = JNIEnv.NewString (deviceid);
			IntPtr native_customerref = JNIEnv.NewString (customerref);
			IntPtr native_ip = JNIEnv.NewString (ip);
			try {
				// The slot order must follow the descriptor: int appid, double version, two longs
				// for countryid and mobile, then email, deviceid, language, customerref and ip. A
				// null language is passed as IntPtr.Zero, which Java sees as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				__args [0] = new JniArgumentValue (appid);
				__args [1] = new JniArgumentValue (version);
				__args [2] = new JniArgumentValue (countryid);
				__args [3] = new JniArgumentValue (mobile);
				__args [4] = new JniArgumentValue (native_email);
				__args [5] = new JniArgumentValue (native_deviceid);
				__args [6] = new JniArgumentValue ((language == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) language).Handle);
				__args [7] = new JniArgumentValue (native_customerref);
				__args [8] = new JniArgumentValue (native_ip);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The handle is bound between the start and finish steps, so the wrapper is
				// already attached to its Java object while construction completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_email);
				JNIEnv.DeleteLocalRef (native_deviceid);
				// Keeps language reachable until this point, since only its raw handle was stored
				// in the buffer and a collected wrapper could release that handle during the call.
				global::System.GC.KeepAlive (language);
				JNIEnv.DeleteLocalRef (native_customerref);
				JNIEnv.DeleteLocalRef (native_ip);
			}
		}

	}
}
