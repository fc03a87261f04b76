/*
 * Lets .NET code call a Java wallet callback interface: the interface declares two methods, and
 * the invoker wraps a JNI handle to any Java object that implements it and forwards each call
 * through JNI. Each call packs its arguments into a stack array of JNI values in the order of its
 * Register signature and invokes the Java method. A finally block then keeps the managed arguments
 * alive and frees any temporary local reference. The constructor validates the handle's class and
 * keeps a global reference to its runtime class until Dispose.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.garralin.sdk.interfaces']/interface[@name='mPointWalletDelegate']"
	[Register ("com/garralin/sdk/interfaces/mPointWalletDelegate", "", "Com.Garralin.Sdk.Interfaces.IMPointWalletDelegateInvoker")]
	public partial interface IMPointWalletDelegate : IJavaObject {
		/// <summary>
		/// The JNI signature takes an account object, a java.util.List and an MPoint and returns
		/// void; on the managed side the List is an IList of stored cards.
		/// </summary>
		[Register ("displayWallet", "(Lcom/garralin/sdk/dao/mPointAccountInfo;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V", "")]
		void DisplayWallet (global::Com.Garralin.Sdk.Dao.MPointAccountInfo p0, IList<global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo> p1, global::Com.Garralin.Sdk.MPoint p2);

		[Register ("displayWalletConfirmation", "(Lcom/garralin/sdk/dao/mPointStoredCardInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		void DisplayWalletConfirmation (global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo p0, global::Com.Garralin.Sdk.MPoint p1);

	}

	[global::Android.Runtime.Register ("com/garralin/sdk/interfaces/mPointWalletDelegate", DoNotGenerateAcw=true)]
	internal partial class IMPointWalletDelegateInvoker : global::Java.Lang.Object, IMPointWalletDelegate {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/interfaces/mPointWalletDelegate", typeof (IMPointWalletDelegateInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class; the constructor creates it,
		/// ThresholdClass returns it and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		public static IMPointWalletDelegate GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMPointWalletDelegate> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.garralin.sdk.interfaces.mPointWalletDelegate"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMPointWalletDelegateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Android.Runtime.IJavaObject) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		[Register ("displayWallet", "(Lcom/garralin/sdk/dao/mPointAccountInfo;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void DisplayWallet (global::Com.Garralin.Sdk.Dao.MPointAccountInfo p0, IList<global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo> p1, global::Com.Garralin.Sdk.MPoint p2)
		{
			const string __id = "displayWallet.(Lcom/garralin/sdk/dao/mPointAccountInfo;Ljava/util/List;Lcom/garralin/sdk/mPoint;)V";
			// The managed list becomes a Java list local reference before the try, so the finally
			// can always delete it, whether the call returns or throws.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo>.ToLocalJniHandle (p1);
			try {
				// Slots follow the signature order; a null managed argument is passed as
				// IntPtr.Zero, which Java sees as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p2).Handle);
				// The Java method is abstract on the interface, so the call is dispatched on the
				// wrapped object's own class.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// p0 and p2 travel only as raw handles, so KeepAlive stops the collector from
				// finalizing them, and with them their Java references, while the call is still
				// running.
				global::System.GC.KeepAlive (p0);
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		[Register ("displayWalletConfirmation", "(Lcom/garralin/sdk/dao/mPointStoredCardInfo;Lcom/garralin/sdk/mPoint;)V", "")]
		public unsafe void DisplayWalletConfirmation (global::Com.Garralin.Sdk.Dao.MPointStoredCardInfo p0, global::Com.Garralin.Sdk.MPoint p1)
		{
			const string __id = "displayWalletConfirmation.(Lcom/garralin/sdk/dao/mPointStoredCardInfo;Lcom/garralin/sdk/mPoint;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
				// Same packing as DisplayWallet but with two object slots and no temporary
				// reference, so the finally only has to keep both arguments alive.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

	}
}
