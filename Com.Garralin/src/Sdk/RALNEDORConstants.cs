/*
 * Exposes a Java constants class and its nested enum LANGUAGES to C#. Every enum getter and static
 * method goes through the static _members of LANGUAGES, which caches the class and the field and
 * method IDs. Each read or call still crosses JNI on every use. Each returned local reference is
 * handed to GetObject or GetArray, which take ownership of it. The outer class carries only the
 * peer plumbing.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk']/class[@name='RALNEDORConstants']"
	[global::Android.Runtime.Register ("com/garralin/sdk/RALNEDORConstants", DoNotGenerateAcw=true)]
	public partial class RALNEDORConstants : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/RALNEDORConstants", typeof (RALNEDORConstants));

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

		protected RALNEDORConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk']/class[@name='RALNEDORConstants$LANGUAGES']"
		[global::Android.Runtime.Register ("com/garralin/sdk/RALNEDORConstants$LANGUAGES", DoNotGenerateAcw=true)]
		public sealed partial class LANGUAGES : global::Java.Lang.Enum {
			/// <summary>
			/// Separate from the outer _members: this one resolves RALNEDORConstants$LANGUAGES and
			/// caches the IDs that Gb, Da, ValueOf and Values look up by __id.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/RALNEDORConstants$LANGUAGES", typeof (LANGUAGES));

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

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk']/class[@name='RALNEDORConstants$LANGUAGES']/field[@name='GB']"
			[Register ("GB")]
			public static LANGUAGES Gb {
				get {
					// The id is the field name, a dot, then the JNI type descriptor; the
					// descriptor must match the Java field exactly or the lookup fails.
					const string __id = "GB.Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;";

					// Reads the static field anew on every get. TransferLocalRef lets GetObject
					// take the local reference and release it, so repeated reads leak nothing.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<LANGUAGES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk']/class[@name='RALNEDORConstants$LANGUAGES']/field[@name='DA']"
			[Register ("DA")]
			public static LANGUAGES Da {
				get {
					const string __id = "DA.Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;";

					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<LANGUAGES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal LANGUAGES (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='RALNEDORConstants$LANGUAGES']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;", "")]
			public static unsafe LANGUAGES ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;";
				// Converts the C# string to a Java string local reference, which must be released
				// whatever valueOf does; hence the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// One argument slot on the stack, valid only for this call, matching the
					// single String parameter in the signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's Enum.valueOf matches a constant's exact name, such as GB. An unknown
					// name throws on the Java side and reaches the caller as an exception after
					// the finally block has run.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<LANGUAGES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk']/class[@name='RALNEDORConstants$LANGUAGES']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;", "")]
			public static unsafe LANGUAGES[] Values ()
			{
				const string __id = "values.()[Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;";
				// values() takes no arguments, so null is passed as the argument pointer; Java
				// returns a fresh array in declaration order on each call.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray builds a managed array of LANGUAGES wrappers from the Java array and
				// takes over the local reference to it.
				return (LANGUAGES[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (LANGUAGES));
			}
		}
	}
}
