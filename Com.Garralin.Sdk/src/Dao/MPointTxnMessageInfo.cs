/*
 * Gives .NET code access to a Java object that holds a transaction message's int id, a state and a
 * java.sql.Timestamp, together with its nested Java enum of states. Every managed call is
 * forwarded through JNI via the shared _members table, which finds the Java class and each
 * constructor, method or field from its name-and-signature string. Java objects cross the boundary
 * as handles: arguments go in as raw references, and results are wrapped again with GetObject,
 * which takes over the returned local reference. The static cb_ delegates and n_ methods work in
 * the other direction, letting Java calls to getID, getState or Timestamp reach a managed subclass
 * that overrides them. ProduceInfo is a static Java factory that builds an instance from a
 * RecordMap.
 */
using System;

using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Sql;

using Com.Garralin.Sdk;

namespace Com.Garralin.Sdk.Dao
{
	/// <summary>
	/// The wrapper is tied to the Java class by this name; DoNotGenerateAcw means no Java-side
	/// class is emitted for this type, since the Java class already exists.
	/// </summary>
	[Register ("com/garralin/sdk/dao/mPointTxnMessageInfo", DoNotGenerateAcw = true)]
	public class MPointTxnMessageInfo : Java.Lang.Object
	{
		/// <summary>
		/// Every constructor, method and field access below looks up its Java member through this
		/// one table, using the __id string of that member.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPointTxnMessageInfo", typeof (MPointTxnMessageInfo));

		/// <summary>
		/// Callback delegates, one per overridable member, each built on first request by its
		/// Get...Handler method and then reused for later requests.
		/// </summary>
		static System.Delegate cb_getID;
		static System.Delegate cb_getState;
		static System.Delegate cb_Timestamp;

		/// <summary>
		/// Raw JNI class reference of the Java class, for code that needs the jclass handle itself.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// wrapper stands for; the runtime compares them with the actual object's type when
		/// deciding how to dispatch virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected MPointTxnMessageInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java instance from an id, a STATES constant and a timestamp; a null state
		/// or timestamp is passed to Java as a null reference.
		/// </summary>
		[Register (".ctor", "(ILcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;Ljava/sql/Timestamp;)V", "")]
		public unsafe MPointTxnMessageInfo (int id, MPointTxnMessageInfo.STATES state, Java.Sql.Timestamp timestamp)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Signature is int, STATES object, Timestamp object, void return; it must match the
			// Java constructor exactly or the lookup fails at run time.
			const string __id = "(ILcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;Ljava/sql/Timestamp;)V";

			// A handle is already present when this constructor runs to wrap a Java object created
			// from the Java side, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The argument block lives on the stack only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (id);
				__args [1] = new JniArgumentValue ((state == null) ? IntPtr.Zero : ((Java.Lang.Object) state).Handle);
				__args [2] = new JniArgumentValue ((timestamp == null) ? IntPtr.Zero : ((Java.Lang.Object) timestamp).Handle);
				// StartCreateInstance creates, or for a managed subclass only allocates, the Java
				// object for this runtime type; SetHandle binds it to this wrapper and takes over
				// the local reference; FinishCreateInstance then completes construction with the
				// same arguments. The order matters because the last step works on the handle
				// bound in between.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the argument wrappers reachable until the JNI calls have returned, so
				// their Java references are not released while Java still uses them.
				System.GC.KeepAlive (state);
				System.GC.KeepAlive (timestamp);
			}
		}

		/// <summary>
		/// Same creation steps as the constructor above, but the state is given as a plain int
		/// instead of a STATES object.
		/// </summary>
		[Register (".ctor", "(IILjava/sql/Timestamp;)V", "")]
		public unsafe MPointTxnMessageInfo (int id, int stateid, Java.Sql.Timestamp timestamp)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(IILjava/sql/Timestamp;)V";

			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (id);
				// Passed by value, so only the timestamp needs a handle and a KeepAlive.
				__args [1] = new JniArgumentValue (stateid);
				__args [2] = new JniArgumentValue ((timestamp == null) ? IntPtr.Zero : ((Java.Lang.Object) timestamp).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				System.GC.KeepAlive (timestamp);
			}
		}

		/// <summary>
		/// Returns the callback Java uses when it calls getID on an object whose managed class
		/// overrides ID; created once and cached in cb_getID.
		/// </summary>
		static System.Delegate GetGetIDHandler ()
		{
			if (cb_getID == null)
				cb_getID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetID);
			return cb_getID;
		}

		/// <summary>
		/// Runs on the Java-to-managed path: finds the managed wrapper for the Java object without
		/// taking over its reference, then reads ID so a managed override is the code that runs.
		/// </summary>
		static int n_GetID (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<MPointTxnMessageInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ID;
		}

		/// <summary>
		/// Calls Java getID() on the wrapped object; the Register attribute names GetGetIDHandler
		/// so that Java can reach an override of this property.
		/// </summary>
		public virtual unsafe int ID {
			[Register ("getID", "()I", "GetGetIDHandler")]
			get {
				const string __id = "getID.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Same lazy pattern as GetGetIDHandler, cached in cb_getState.
		/// </summary>
		static System.Delegate GetGetStateHandler ()
		{
			if (cb_getState == null)
				cb_getState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetState);
			return cb_getState;
		}

		static IntPtr n_GetState (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<MPointTxnMessageInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The state goes back to Java as a new local reference, which the Java caller then
			// owns.
			return JNIEnv.ToLocalJniHandle (__this.State);
		}

		public virtual unsafe MPointTxnMessageInfo.STATES State {
			[Register ("getState", "()Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;", "GetGetStateHandler")]
			get {
				const string __id = "getState.()Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
				// The call returns a local reference; TransferLocalRef lets the returned wrapper
				// take it over, so nothing else must delete it.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Timestamp is bound as a method rather than a property because the Java member is named
		/// Timestamp, not getTimestamp.
		/// </summary>
		static System.Delegate GetTimestampHandler ()
		{
			if (cb_Timestamp == null)
				cb_Timestamp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Timestamp);
			return cb_Timestamp;
		}

		static IntPtr n_Timestamp (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<MPointTxnMessageInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands Java a fresh local reference to the timestamp returned by the managed
			// override.
			return JNIEnv.ToLocalJniHandle (__this.Timestamp ());
		}

		/// <summary>
		/// Calls Java Timestamp() and wraps the returned java.sql.Timestamp, taking over its local
		/// reference.
		/// </summary>
		[Register ("Timestamp", "()Ljava/sql/Timestamp;", "GetTimestampHandler")]
		public virtual unsafe Java.Sql.Timestamp Timestamp ()
		{
			const string __id = "Timestamp.()Ljava/sql/Timestamp;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return Java.Lang.Object.GetObject<Java.Sql.Timestamp> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Passes the RecordMap, or a null reference, to the static Java produceInfo and wraps the
		/// instance it returns; which entries of the map are read is decided on the Java side.
		/// </summary>
		[Register ("produceInfo", "(Lcom/garralin/sdk/RecordMap;)Lcom/garralin/sdk/dao/mPointTxnMessageInfo;", "")]
		public static unsafe MPointTxnMessageInfo ProduceInfo(RecordMap map)
        {
            const string __id = "produceInfo.(Lcom/garralin/sdk/RecordMap;)Lcom/garralin/sdk/dao/mPointTxnMessageInfo;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((map == null) ? IntPtr.Zero : ((Java.Lang.Object) map).Handle);
                // A static call, so no instance handle is involved, only the single argument.
                var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
                return Java.Lang.Object.GetObject<MPointTxnMessageInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                System.GC.KeepAlive (map);
            }
		}

		/// <summary>
		/// Wraps the nested Java enum; each constant is a static property that reads the Java
		/// static field on every access instead of keeping it in a managed field.
		/// </summary>
		[Register ("com/garralin/sdk/dao/mPointTxnMessageInfo$STATES", DoNotGenerateAcw = true)]
		public sealed class STATES : Java.Lang.Enum
		{
			/// <summary>
			/// Separate table for the nested Java class; it hides the outer _members so the lookups
			/// in this class go to the enum, not the outer class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPointTxnMessageInfo$STATES", typeof (STATES));

			[Register ("CARDS")]
			public static MPointTxnMessageInfo.STATES Cards {
				get {
					// The field id is the constant's Java name followed by its type signature; if
					// either differs from the Java field, the lookup fails at run time.
					const string __id = "CARDS.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("DISPLAY_CARDS")]
			public static MPointTxnMessageInfo.STATES DisplayCards {
				get {
					const string __id = "DISPLAY_CARDS.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("DISPLAY_CREATE_ACCOUNT")]
			public static MPointTxnMessageInfo.STATES DisplayCreateAccount {
				get {
					const string __id = "DISPLAY_CREATE_ACCOUNT.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("DISPLAY_PAYMENT_CONFIRMATION")]
			public static MPointTxnMessageInfo.STATES DisplayPaymentConfirmation {
				get {
					const string __id = "DISPLAY_PAYMENT_CONFIRMATION.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("DISPLAY_SAVE_CARD")]
			public static MPointTxnMessageInfo.STATES DisplaySaveCard {
				get {
					const string __id = "DISPLAY_SAVE_CARD.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("DISPLAY_WALLET")]
			public static MPointTxnMessageInfo.STATES DisplayWallet {
				get {
					const string __id = "DISPLAY_WALLET.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("INITIALIZED_WITH_PSP")]
			public static MPointTxnMessageInfo.STATES InitializedWithPsp {
				get {
					const string __id = "INITIALIZED_WITH_PSP.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_AUTHORIZED")]
			public static MPointTxnMessageInfo.STATES PaymentAuthorized {
				get {
					const string __id = "PAYMENT_AUTHORIZED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_CANCELLED")]
			public static MPointTxnMessageInfo.STATES PaymentCancelled {
				get {
					const string __id = "PAYMENT_CANCELLED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_CAPTURED")]
			public static MPointTxnMessageInfo.STATES PaymentCaptured {
				get {
					const string __id = "PAYMENT_CAPTURED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_CARD_STORED")]
			public static MPointTxnMessageInfo.STATES PaymentCardStored {
				get {
					const string __id = "PAYMENT_CARD_STORED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_CHALLENGED")]
			public static MPointTxnMessageInfo.STATES PaymentChallenged {
				get {
					const string __id = "PAYMENT_CHALLENGED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_DECLINED")]
			public static MPointTxnMessageInfo.STATES PaymentDeclined {
				get {
					const string __id = "PAYMENT_DECLINED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_INITIALIZED")]
			public static MPointTxnMessageInfo.STATES PaymentInitialized {
				get {
					const string __id = "PAYMENT_INITIALIZED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_PROCESSING")]
			public static MPointTxnMessageInfo.STATES PaymentProcessing {
				get {
					const string __id = "PAYMENT_PROCESSING.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_REFUNDED")]
			public static MPointTxnMessageInfo.STATES PaymentRefunded {
				get {
					const string __id = "PAYMENT_REFUNDED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_REJECTED")]
			public static MPointTxnMessageInfo.STATES PaymentRejected {
				get {
					const string __id = "PAYMENT_REJECTED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PAYMENT_REWARD_EARNED")]
			public static MPointTxnMessageInfo.STATES PaymentRewardEarned {
				get {
					const string __id = "PAYMENT_REWARD_EARNED.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PSP_APP_SWITCH")]
			public static MPointTxnMessageInfo.STATES PspAppSwitch {
				get {
					const string __id = "PSP_APP_SWITCH.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("PSP_REDIRECT")]
			public static MPointTxnMessageInfo.STATES PspRedirect {
				get {
					const string __id = "PSP_REDIRECT.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("SVA")]
			public static MPointTxnMessageInfo.STATES Sva {
				get {
					const string __id = "SVA.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Read from the Java field UNKNOWN in the same way as every other constant.
			/// </summary>
			[Register ("UNKNOWN")]
			public static MPointTxnMessageInfo.STATES Unknown {
				get {
					const string __id = "UNKNOWN.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register ("WALLET")]
			public static MPointTxnMessageInfo.STATES Wallet {
				get {
					const string __id = "WALLET.Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Raw JNI class reference of the enum class, separate from the outer class's
			/// class_ref.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Same dispatch information as in the outer class, here for the enum's Java class and
			/// managed type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so managed code obtains constants only through the static properties and
			/// lookups here, which wrap existing Java objects.
			/// </summary>
			internal STATES (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Calls Java getID() on the constant and returns its int result.
			/// </summary>
			public unsafe int ID {
				[Register ("getID", "()I", "GetGetIDHandler")]
				get {
					const string __id = "getID.()I";
					return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				}
			}

			/// <summary>
			/// Calls the static Java getValues() and wraps the returned SparseArray, whose contents
			/// are filled on the Java side.
			/// </summary>
			public static unsafe Android.Util.SparseArray Values {
				[Register ("getValues", "()Landroid/util/SparseArray;", "GetGetValuesHandler")]
				get {
					const string __id = "getValues.()Landroid/util/SparseArray;";
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return Java.Lang.Object.GetObject<Android.Util.SparseArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Finds a constant by its exact Java name: for example "WALLET" yields the same Java
			/// constant as Wallet, while a name matching no constant makes the Java valueOf throw.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;", "")]
			public static unsafe MPointTxnMessageInfo.STATES ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
				// Creates a Java string as a local reference that nothing else owns, so it is
				// deleted in finally even when the call throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return Java.Lang.Object.GetObject<MPointTxnMessageInfo.STATES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Calls Java values() and converts the returned Java array into a new managed array of
			/// wrappers, so changing that array leaves the enum itself untouched.
			/// </summary>
			[Register ("values", "()[Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;", "")]
			public static unsafe MPointTxnMessageInfo.STATES[] InvokeValues ()
			{
				const string __id = "values.()[Lcom/garralin/sdk/dao/mPointTxnMessageInfo$STATES;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray takes over the local array reference and builds one STATES wrapper per
				// element.
				return (MPointTxnMessageInfo.STATES[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (MPointTxnMessageInfo.STATES));
			}
		}
	}

}
