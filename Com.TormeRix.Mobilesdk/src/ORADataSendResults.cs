/*
 * Wraps a Java class with two nested Java enums: DataSendResult, with Success and Fail, and
 * DataSendError, with five error constants exposed as properties. Each constant's property reads
 * the Java static field through JNI on every access and wraps the returned reference. ValueOf and
 * Values call the enum's implicit static methods. The outer class adds only a no-argument
 * constructor built in the same two steps as the other wrappers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults']"
	[Register ("com/oracle/cx/mobilesdk/ORADataSendResults", DoNotGenerateAcw=true)]
	public partial class ORADataSendResults : global::Java.Lang.Object {
		/// <summary>
		/// Serves only the outer class; each nested enum keeps its own _members under its own JNI
		/// class name.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORADataSendResults", typeof (ORADataSendResults));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults']"
		protected ORADataSendResults (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults']/constructor[@name='ORADataSendResults' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ORADataSendResults () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java allocation when Java already created this object and is now binding its
			// managed peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Allocates an instance of the Java class for GetType(), so a managed subclass
				// gets its own Java type.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Binds the reference and takes ownership of it before the Java constructor runs,
				// so managed callbacks during construction find this object.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the no-argument Java constructor, unless the first step already did the
				// whole construction.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORADataSendResults$DataSendError", DoNotGenerateAcw=true)]
		public sealed partial class DataSendError : global::Java.Lang.Enum {

			/// <summary>
			/// Keyed by the nested class's JNI name, with outer and inner names joined by $, which
			/// is how Java names nested types.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORADataSendResults$DataSendError", typeof (DataSendError));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendError']/field[@name='INVALID_CONFIG']"
			[Register ("INVALID_CONFIG")]
			public static global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError InvalidConfig {
				get {
					// There is no managed cache: each read fetches the static field through JNI
					// again and wraps the local reference it gets. TransferLocalRef hands that
					// reference to the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError> (_members.StaticFields.GetObjectValue ("INVALID_CONFIG.Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendError']/field[@name='IO_EXCEPTION']"
			[Register ("IO_EXCEPTION")]
			public static global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError IoException {
				get {
					// The field key is the name plus the enum's type descriptor. A name missing
					// from the Java enum fails only when this property is read, not when the type
					// loads.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError> (_members.StaticFields.GetObjectValue ("IO_EXCEPTION.Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendError']/field[@name='ORA_SEND_DATA_EXCEPTION']"
			[Register ("ORA_SEND_DATA_EXCEPTION")]
			public static global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError OraSendDataException {
				get {
					// OraSendDataException and OraSendException, below, read separate Java fields
					// under separate keys, so they wrap different constants.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError> (_members.StaticFields.GetObjectValue ("ORA_SEND_DATA_EXCEPTION.Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendError']/field[@name='ORA_SEND_EXCEPTION']"
			[Register ("ORA_SEND_EXCEPTION")]
			public static global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError OraSendException {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError> (_members.StaticFields.GetObjectValue ("ORA_SEND_EXCEPTION.Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendError']/field[@name='UNKNOWN_EXCEPTION']"
			[Register ("UNKNOWN_EXCEPTION")]
			public static global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError UnknownException {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError> (_members.StaticFields.GetObjectValue ("UNKNOWN_EXCEPTION.Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Class handle for the nested enum, not for the outer class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points base-class JNI lookups at this nested enum's class rather than at the outer
			/// class or java.lang.Enum.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Used with ThresholdType to choose how calls on an instance are dispatched, as in the
			/// outer class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so managed code gets instances only from the static properties, ValueOf
			/// and Values, each of which wraps a reference Java returns.
			/// </summary>
			internal DataSendError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendError']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;", "")]
			public static unsafe global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError ValueOf (string? name)
			{
				// Java's valueOf matches the name exactly, case included. ValueOf("IO_EXCEPTION")
				// returns IoException, while ValueOf("IoException") makes Java throw
				// IllegalArgumentException, which surfaces as a managed exception. A null name
				// becomes a zero handle, and Java throws NullPointerException.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// Single argument slot matching the one String parameter.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call, so no instance is needed, only the class cached in _members.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;", __args);
					// Takes ownership of the returned local reference and gives back the managed
					// wrapper for that constant.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Frees the argument string on both the success path and the exception path.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendError']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;", "")]
			public static unsafe global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError[] Values ()
			{
				try {
					// Java's implicit values() lists the constants in the order the Java enum
					// declares them.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;", null);
					// JNIEnv.GetArray fills a new managed array with a wrapper for each Java
					// element and releases the array's local reference. Changing the returned
					// array therefore affects nothing else.
					return (global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError));
				} finally {
				}
			}

		}

		[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult", DoNotGenerateAcw=true)]
		public sealed partial class DataSendResult : global::Java.Lang.Enum {

			/// <summary>
			/// Same layout as DataSendError, bound to the DataSendResult nested class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult", typeof (DataSendResult));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendResult']/field[@name='FAIL']"
			[Register ("FAIL")]
			public static global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult Fail {
				get {
					// Fail and Success are read from Java on each access, like the error constants
					// above.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult> (_members.StaticFields.GetObjectValue ("FAIL.Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendResult']/field[@name='SUCCESS']"
			[Register ("SUCCESS")]
			public static global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult Success {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult> (_members.StaticFields.GetObjectValue ("SUCCESS.Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Class handle for DataSendResult.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so no new values can be made from managed code; wrappers come only from
			/// this enum's own members.
			/// </summary>
			internal DataSendResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendResult']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult;", "")]
			public static unsafe global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult ValueOf (string? name)
			{
				// ValueOf("SUCCESS") returns Success, while "Success" is not a constant name, so
				// Java throws IllegalArgumentException.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult;", __args);
					// TransferLocalRef gives the returned local reference to the wrapper, so no
					// separate delete is needed for it.
					return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Only the argument string is freed here, whether valueOf returned or threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORADataSendResults.DataSendResult']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult;", "")]
			public static unsafe global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult[] Values ()
			{
				try {
					// Same static call as DataSendError.Values, using this enum's array signature.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult;", null);
					// Each Java element becomes a managed wrapper in declaration order, and the
					// Java array's local reference is released after copying.
					return (global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult));
				} finally {
				}
			}

		}
	}
}
