/*
 * Declares the Java callback interface through which results, errors and screens to show are
 * reported, and an invoker that implements it by forwarding every call to a Java object. The
 * runtime creates the invoker when a Java implementation crosses into managed code. Validate
 * rejects a handle that does not implement the interface, the constructor pins the object's class
 * as a global reference, and Dispose frees it. Each method converts its managed arguments to JNI
 * values and calls the Java method named by name and signature. In finally, it releases the list
 * references it created and keeps the other wrappers alive.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.sdk.interfaces']/interface[@name='mPointDelegate']"
	[Register ("com/garralin/sdk/interfaces/mPointDelegate", "", "Com.Garralin.Sdk.Interfaces.IMPointDelegateInvoker")]
	public partial interface IMPointDelegate : IJavaObject {
		/// <summary>
		/// Java sees the list as java.util.List, so the invoker converts the managed list before
		/// calling.
		/// </summary>
		[Register ("handleStatus", "(Ljava/util/List;Lcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V", "")]
		void HandleStatus (IList<global::Com.Garralin.Sdk.RecordMap> p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Sdk.MPoint p2);

		/// <summary>
		/// The exception travels as a Java object, so a managed caller must pass a
		/// Java.Lang.Exception, not a .NET exception.
		/// </summary>
		[Register ("handleError", "(Ljava/lang/Exception;Lcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V", "")]
		void HandleError (global::Java.Lang.Exception p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Sdk.MPoint p2);

		/// <summary>
		/// The stored cards arrive as a list, the only argument that needs conversion; the other
		/// three pass as handles.
		/// </summary>
		[Register ("handleSuccessfulLogin", "(Lcom/garralin/sdk/dao/mPointAccountInfo;Lcom/garralin/sdk/dao/mPointPersonalInfo;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V", "")]
		void HandleSuccessfulLogin (global::Com.Garralin.Sdk.Dao.MPointAccountInfo p0, global::Com.Garralin.Sdk.Dao.MPointPersonalInfo p1, IList<global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo> p2, global::Com.Garralin.Sdk.MPoint p3);

		/// <summary>
		/// The card list is turned into one java.util.List handle on each call.
		/// </summary>
		[Register ("displayCards", "(Ljava/util/List;Lcom/garralin/sdk/mPoint;)V", "")]
		void DisplayCards (IList<global::Com.Garralin.Sdk.Dao.MPointCardInfo> p0, global::Com.Garralin.Sdk.MPoint p1);

		[Register ("displayCreateAccount", "(Lcom/garralin/sdk/dao/mPointCardInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		void DisplayCreateAccount (global::Com.Garralin.Sdk.Dao.MPointCardInfo p0, global::Com.Garralin.Sdk.MPoint p1);

		/// <summary>
		/// The int sits between the two objects in the signature (…;I…), so the managed parameter
		/// order must match it exactly.
		/// </summary>
		[Register ("displayPaymentConfirmation", "(Lcom/garralin/sdk/dao/mPointTxnInfo;ILcom/garralin/sdk/mPoint;)V", "")]
		void DisplayPaymentConfirmation (global::Com.Garralin.Sdk.Dao.MPointTxnInfo p0, int p1, global::Com.Garralin.Sdk.MPoint p2);

		[Register ("displaySaveCard", "(Lcom/garralin/sdk/dao/mPointCardInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		void DisplaySaveCard (global::Com.Garralin.Sdk.Dao.MPointCardInfo p0, global::Com.Garralin.Sdk.MPoint p1);

		[Register ("displayVerifyMobile", "(Lcom/garralin/sdk/dao/mPointTxnInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		void DisplayVerifyMobile (global::Com.Garralin.Sdk.Dao.MPointTxnInfo p0, global::Com.Garralin.Sdk.MPoint p1);

		/// <summary>
		/// IIJ in the signature means two ints and then a long; changing a managed parameter type
		/// here breaks the match with the Java method.
		/// </summary>
		[Register ("handleIdentification", "(IIJLcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V", "")]
		void HandleIdentification (int p0, int p1, long p2, global::Com.Garralin.Sdk.Client.Client p3, global::Com.Garralin.Sdk.MPoint p4);

		[Register ("handleFoundAccountInfo", "(Lcom/garralin/sdk/dao/mPointUserInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		void HandleFoundAccountInfo (global::Com.Garralin.Sdk.Dao.MPointUserInfo p0, global::Com.Garralin.Sdk.MPoint p1);

		/// <summary>
		/// The long follows the list, matching J in the signature.
		/// </summary>
		[Register ("handleFoundAddress", "(Ljava/util/List;JLcom/garralin/sdk/mPoint;)V", "")]
		void HandleFoundAddress (IList<global::Com.Garralin.Sdk.Dao.MPointAddressInfo> p0, long p1, global::Com.Garralin.Sdk.MPoint p2);

		/// <summary>
		/// Four lists, two of them with the same element type; each is converted separately before
		/// the call.
		/// </summary>
		[Register ("handleTransactionHistory", "(Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V", "")]
		void HandleTransactionHistory (IList<global::Com.Garralin.Sdk.Dao.MPointTxnHistoryInfo> p0, IList<global::Com.Garralin.Sdk.Dao.MPointTxnHistoryInfo> p1, IList<global::Com.Garralin.Sdk.Dao.MPointPurchaseInfo> p2, IList<global::Com.Garralin.Sdk.Dao.MPointTransferInfo> p3, global::Com.Garralin.Sdk.MPoint p4);

		/// <summary>
		/// Status info and the MPoint argument both pass as plain handles.
		/// </summary>
		[Register ("handleTxnStatus", "(Lcom/garralin/sdk/dao/mPointTxnStatusInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		void HandleTxnStatus (global::Com.Garralin.Sdk.Dao.MPointTxnStatusInfo p0, global::Com.Garralin.Sdk.MPoint p1);

	}

	[global::Android.Runtime.Register ("com/garralin/sdk/interfaces/mPointDelegate", DoNotGenerateAcw=true)]
	internal partial class IMPointDelegateInvoker : global::Java.Lang.Object, IMPointDelegate {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/interfaces/mPointDelegate", typeof (IMPointDelegateInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class of the wrapped object rather than the interface, so dispatch
		/// decisions use the real Java type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class; it is zero once disposed.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the existing managed peer for the handle or builds one; transfer governs who
		/// owns the handle.
		/// </summary>
		public static IMPointDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMPointDelegate> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Called from the constructor's base initializer, so a wrong-typed handle throws
			// InvalidCastException before the base class takes the handle; the message names the
			// object's runtime class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.garralin.sdk.interfaces.mPointDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the class reference only once; zeroing it makes later Dispose calls skip the
			// delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMPointDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local reference from GetObjectClass lasts only for the current JNI frame, so it
			// is promoted to a global one and the local one is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Android.Runtime.IJavaObject) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		[Register ("handleStatus", "(Ljava/util/List;Lcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void HandleStatus (IList<global::Com.Garralin.Sdk.RecordMap> p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Sdk.MPoint p2)
		{
			const string __id = "handleStatus.(Ljava/util/List;Lcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V";
			// Builds a Java list handle from the managed list as a local reference this method
			// owns, so finally deletes it even if the call throws.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.RecordMap>.ToLocalJniHandle (p0);
			try {
				// Three slots, in the order of the Java signature: list, Client, MPoint.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p2).Handle);
				// Looks up the Java method by the name-plus-signature key in __id and calls it
				// through interface dispatch.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Only the object wrappers need KeepAlive; the list reference is freed explicitly
				// above.
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		[Register ("handleError", "(Ljava/lang/Exception;Lcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void HandleError (global::Java.Lang.Exception p0, global::Com.Garralin.Sdk.Client.Client p1, global::Com.Garralin.Sdk.MPoint p2)
		{
			// No list here, so all three arguments are wrappers, each passed by handle, or as zero
			// when null.
			const string __id = "handleError.(Ljava/lang/Exception;Lcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p2).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps each wrapper reachable until the call returns, so a collection cannot
				// release its handle mid-call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		[Register ("handleSuccessfulLogin", "(Lcom/garralin/sdk/dao/mPointAccountInfo;Lcom/garralin/sdk/dao/mPointPersonalInfo;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void HandleSuccessfulLogin (global::Com.Garralin.Sdk.Dao.MPointAccountInfo p0, global::Com.Garralin.Sdk.Dao.MPointPersonalInfo p1, IList<global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo> p2, global::Com.Garralin.Sdk.MPoint p3)
		{
			const string __id = "handleSuccessfulLogin.(Lcom/garralin/sdk/dao/mPointAccountInfo;Lcom/garralin/sdk/dao/mPointPersonalInfo;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V";
			// Only the third argument is a list; it is converted before try, so its local
			// reference is released in finally.
			IntPtr native_p2 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo>.ToLocalJniHandle (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				// The converted list goes in slot 2, matching its position in the Java signature.
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p3).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
				// Releases only this method's local reference; the Java list object stays
				// reachable if the callee kept it.
				JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p3);
			}
		}

		[Register ("displayCards", "(Ljava/util/List;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void DisplayCards (IList<global::Com.Garralin.Sdk.Dao.MPointCardInfo> p0, global::Com.Garralin.Sdk.MPoint p1)
		{
			const string __id = "displayCards.(Ljava/util/List;Lcom/garralin/sdk/mPoint;)V";
			// The managed card list becomes one Java list handle for slot 0.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.Dao.MPointCardInfo>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[Register ("displayCreateAccount", "(Lcom/garralin/sdk/dao/mPointCardInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void DisplayCreateAccount (global::Com.Garralin.Sdk.Dao.MPointCardInfo p0, global::Com.Garralin.Sdk.MPoint p1)
		{
			// Two wrappers passed by handle; a null becomes a zero handle that Java sees as null.
			const string __id = "displayCreateAccount.(Lcom/garralin/sdk/dao/mPointCardInfo;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[Register ("displayPaymentConfirmation", "(Lcom/garralin/sdk/dao/mPointTxnInfo;ILcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void DisplayPaymentConfirmation (global::Com.Garralin.Sdk.Dao.MPointTxnInfo p0, int p1, global::Com.Garralin.Sdk.MPoint p2)
		{
			const string __id = "displayPaymentConfirmation.(Lcom/garralin/sdk/dao/mPointTxnInfo;ILcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				// The int is passed by value, so unlike p0 and p2 it needs no KeepAlive.
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p2).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p2);
			}
		}

		[Register ("displaySaveCard", "(Lcom/garralin/sdk/dao/mPointCardInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void DisplaySaveCard (global::Com.Garralin.Sdk.Dao.MPointCardInfo p0, global::Com.Garralin.Sdk.MPoint p1)
		{
			const string __id = "displaySaveCard.(Lcom/garralin/sdk/dao/mPointCardInfo;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Same shape as DisplayCreateAccount: card info first, then the MPoint argument,
				// both as handles.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[Register ("displayVerifyMobile", "(Lcom/garralin/sdk/dao/mPointTxnInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void DisplayVerifyMobile (global::Com.Garralin.Sdk.Dao.MPointTxnInfo p0, global::Com.Garralin.Sdk.MPoint p1)
		{
			// Transaction info and the MPoint argument only, in signature order.
			const string __id = "displayVerifyMobile.(Lcom/garralin/sdk/dao/mPointTxnInfo;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[Register ("handleIdentification", "(IIJLcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void HandleIdentification (int p0, int p1, long p2, global::Com.Garralin.Sdk.Client.Client p3, global::Com.Garralin.Sdk.MPoint p4)
		{
			const string __id = "handleIdentification.(IIJLcom/garralin/sdk/client/Client;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Primitives copy straight into slots. For example, p0 = 1, p1 = 2 and p2 =
				// 5000000000 fill slots 0 to 2 as int, int and long, and the long keeps its full
				// 64-bit value.
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p3).Handle);
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p4).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Only p3 and p4 are objects, so only they are kept alive.
				global::System.GC.KeepAlive (p3);
				global::System.GC.KeepAlive (p4);
			}
		}

		[Register ("handleFoundAccountInfo", "(Lcom/garralin/sdk/dao/mPointUserInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void HandleFoundAccountInfo (global::Com.Garralin.Sdk.Dao.MPointUserInfo p0, global::Com.Garralin.Sdk.MPoint p1)
		{
			// User info and the MPoint argument, each passed as a handle or as zero for null.
			const string __id = "handleFoundAccountInfo.(Lcom/garralin/sdk/dao/mPointUserInfo;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		[Register ("handleFoundAddress", "(Ljava/util/List;JLcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void HandleFoundAddress (IList<global::Com.Garralin.Sdk.Dao.MPointAddressInfo> p0, long p1, global::Com.Garralin.Sdk.MPoint p2)
		{
			const string __id = "handleFoundAddress.(Ljava/util/List;JLcom/garralin/sdk/mPoint;)V";
			// The list for slot 0 is converted first; the long in slot 1 needs no conversion or
			// cleanup.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.Dao.MPointAddressInfo>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p2).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				global::System.GC.KeepAlive (p2);
			}
		}

		[Register ("handleTransactionHistory", "(Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void HandleTransactionHistory (IList<global::Com.Garralin.Sdk.Dao.MPointTxnHistoryInfo> p0, IList<global::Com.Garralin.Sdk.Dao.MPointTxnHistoryInfo> p1, IList<global::Com.Garralin.Sdk.Dao.MPointPurchaseInfo> p2, IList<global::Com.Garralin.Sdk.Dao.MPointTransferInfo> p3, global::Com.Garralin.Sdk.MPoint p4)
		{
			const string __id = "handleTransactionHistory.(Ljava/util/List;Ljava/util/List;Ljava/util/List;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V";
			// Each list gets its own local reference, p0 and p1 separately even though their
			// element types match.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.Dao.MPointTxnHistoryInfo>.ToLocalJniHandle (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.Dao.MPointTxnHistoryInfo>.ToLocalJniHandle (p1);
			IntPtr native_p2 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.Dao.MPointPurchaseInfo>.ToLocalJniHandle (p2);
			IntPtr native_p3 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.Dao.MPointTransferInfo>.ToLocalJniHandle (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p4).Handle);
				// Slots 0 to 3 hold the four list handles and slot 4 holds the MPoint argument,
				// matching the four java/util/List entries in the signature.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Each of the four local references is deleted after the call; the fifth argument
				// is a wrapper and is only kept alive.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				global::System.GC.KeepAlive (p4);
			}
		}

		[Register ("handleTxnStatus", "(Lcom/garralin/sdk/dao/mPointTxnStatusInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void HandleTxnStatus (global::Com.Garralin.Sdk.Dao.MPointTxnStatusInfo p0, global::Com.Garralin.Sdk.MPoint p1)
		{
			// Status info and the MPoint argument pass as handles; nulls arrive in Java as null.
			const string __id = "handleTxnStatus.(Lcom/garralin/sdk/dao/mPointTxnStatusInfo;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

	}
}
