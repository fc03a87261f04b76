/*
 * Wraps a Java client-info class that offers a static IP address string and a nested Java enum,
 * IDENTIFIERS. Static members are reached through _members.StaticMethods and StaticFields, so no
 * instance is required. Each object or string result comes back as a JNI local reference that the
 * conversion call takes over with TransferLocalRef. Every enum value, lookup and list is fetched
 * from Java again on each call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Dao {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='ClientInfo']"
	[global::Android.Runtime.Register ("com/garralin/sdk/dao/ClientInfo", DoNotGenerateAcw=true)]
	public partial class ClientInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/ClientInfo", typeof (ClientInfo));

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

		protected ClientInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Calls the static Java getter with no arguments and converts the returned
		/// java.lang.String into a managed string, releasing the local reference in the same step.
		/// </summary>
		public static unsafe string IPAddress {
			[Register ("getIPAddress", "()Ljava/lang/String;", "")]
			get
			{
				const string __id = "getIPAddress.()Ljava/lang/String;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='ClientInfo$IDENTIFIERS']"
		[global::Android.Runtime.Register ("com/garralin/sdk/dao/ClientInfo$IDENTIFIERS", DoNotGenerateAcw=true)]
		public sealed partial class IDENTIFIERS : global::Java.Lang.Enum {
			/// <summary>
			/// The nested enum keeps its own cache, which hides the outer _members, so every member
			/// inside IDENTIFIERS resolves against the enum's class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/ClientInfo$IDENTIFIERS", typeof (IDENTIFIERS));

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

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='ClientInfo$IDENTIFIERS']/field[@name='GUID']"
			[Register ("GUID")]
			public static IDENTIFIERS Guid {
				// Reads the static GUID field on every access and wraps the resulting Java
				// constant as IDENTIFIERS, taking over its local reference.
				get {
					const string __id = "GUID.Lcom/garralin/sdk/dao/ClientInfo$IDENTIFIERS;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<IDENTIFIERS> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Internal, so instances appear only by wrapping Java values such as those returned by
			/// Guid, ValueOf and Values.
			/// </summary>
			internal IDENTIFIERS (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='ClientInfo$IDENTIFIERS']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/dao/ClientInfo$IDENTIFIERS;", "")]
			public static unsafe IDENTIFIERS ValueOf (string name)
			{
				// The managed name becomes a new Java string whose local reference is deleted in
				// finally, whether valueOf returns or throws. For example, ValueOf("GUID")
				// resolves to the same Java constant as Guid, while a name that matches no
				// constant makes Java's Enum.valueOf throw IllegalArgumentException.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/dao/ClientInfo$IDENTIFIERS;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// One stack slot matches the single String parameter in the descriptor and
					// lives only for this call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<IDENTIFIERS> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='ClientInfo$IDENTIFIERS']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/dao/ClientInfo$IDENTIFIERS;", "")]
			public static unsafe IDENTIFIERS[] Values ()
			{
				// The Java array of constants is converted into a managed IDENTIFIERS[]; the cast
				// is needed because JNIEnv.GetArray returns System.Array.
				const string __id = "values.()[Lcom/garralin/sdk/dao/ClientInfo$IDENTIFIERS;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (IDENTIFIERS[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (IDENTIFIERS));
			}
		}
	}
}
