/*
 * Wraps a Java card-info object and exposes its name and its type. The type is a nested Java enum,
 * TYPES, that carries its own integer ID. Both getters are virtual Java calls made on every
 * access, and each returns a JNI local reference that the conversion step takes over. TYPES has no
 * managed constants of its own: ValueOf and Values ask Java for the constants each time, and ID
 * reads back the integer stored on a given constant.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Dao {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPointCardInfo']"
	[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPointCardInfo", DoNotGenerateAcw=true)]
	public partial class MPointCardInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPointCardInfo", typeof (MPointCardInfo));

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

		protected MPointCardInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "")]
			get
			{
				const string __id = "getName.()Ljava/lang/String;";
				try {
					// Converts the returned java.lang.String to a managed string and releases its
					// local reference in the same step.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public virtual unsafe global::Com.Garralin.Sdk.Dao.MPointCardInfo.TYPES Type {
			[Register ("getType", "()Lcom/garralin/sdk/dao/mPointCardInfo$TYPES;", "")]
			get
			{
				const string __id = "getType.()Lcom/garralin/sdk/dao/mPointCardInfo$TYPES;";
				try {
					// The returned enum constant is wrapped as TYPES. The outer class's _members
					// is used here because the method belongs to the card-info class, not to the
					// enum.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPointCardInfo.TYPES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPointCardInfo$TYPES']"
		[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPointCardInfo$TYPES", DoNotGenerateAcw=true)]
		public sealed partial class TYPES : global::Java.Lang.Enum {
			/// <summary>
			/// The enum's own lookup cache hides the outer _members inside TYPES, so ID, ValueOf
			/// and Values resolve against the enum class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPointCardInfo$TYPES", typeof (TYPES));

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

			/// <summary>
			/// This property is non-virtual in managed code because TYPES is sealed, yet the Java
			/// call is still dispatched virtually on the constant. The descriptor takes nothing and
			/// returns int.
			/// </summary>
			public unsafe int ID {
				[Register ("getID", "()I", "")]
				get
				{
					const string __id = "getID.()I";
					try {
						var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			/// <summary>
			/// Internal, so TYPES values arise only by wrapping Java constants returned from Type,
			/// ValueOf or Values.
			/// </summary>
			internal TYPES (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPointCardInfo$TYPES']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPointCardInfo$TYPES;", "")]
			public static unsafe TYPES ValueOf (string name)
			{
				// The name becomes a Java string whose local reference is freed in finally, on
				// success or failure. A name that matches no constant makes Java's Enum.valueOf
				// throw IllegalArgumentException.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPointCardInfo$TYPES;";
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<TYPES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPointCardInfo$TYPES']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/dao/mPointCardInfo$TYPES;", "")]
			public static unsafe TYPES[] Values ()
			{
				const string __id = "values.()[Lcom/garralin/sdk/dao/mPointCardInfo$TYPES;";
				// Java returns all constants as one array, which GetArray turns into a managed
				// TYPES[]; the cast is needed because GetArray is typed as System.Array.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (TYPES[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (TYPES));
			}
		}
	}
}
