/*
 * Wraps the Java ORAEventMeta class and adds a constructor that builds a new Java instance from
 * three strings and a string map. The constructor turns each argument into a JNI local reference,
 * creates the Java object in two phases around SetHandle, and frees the local references in
 * finally.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAEventMeta']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORAEventMeta", DoNotGenerateAcw=true)]
	public partial class ORAEventMeta : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORAEventMeta", typeof (ORAEventMeta));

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

		protected ORAEventMeta (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V", "")]
		public unsafe ORAEventMeta (string path, string description, string type, IDictionary<string, string> customParams) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V";

			// A handle already set means the Java object exists and the runtime is activating this
			// managed peer for it, so no second Java object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_path = JNIEnv.NewString (path);
			IntPtr native_description = JNIEnv.NewString (description);
			IntPtr native_type = JNIEnv.NewString (type);
			// Copies the dictionary into a Java Map, matching the java.util.Map parameter the
			// signature requires.
			IntPtr native_customParams = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (customParams);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue (native_description);
				__args [2] = new JniArgumentValue (native_type);
				__args [3] = new JniArgumentValue (native_customParams);
				// The Java object is made for the runtime type of this, so a managed subclass gets
				// its own Java class. SetHandle comes before FinishCreateInstance so that calls
				// back into managed code during the Java constructor find this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Deleting these local references does not destroy the Java objects; whatever the
				// new instance keeps stays reachable from Java.
				JNIEnv.DeleteLocalRef (native_path);
				JNIEnv.DeleteLocalRef (native_description);
				JNIEnv.DeleteLocalRef (native_type);
				JNIEnv.DeleteLocalRef (native_customParams);
			}
		}

	}
}
