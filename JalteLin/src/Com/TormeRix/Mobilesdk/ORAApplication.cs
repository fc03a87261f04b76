/*
 * Exposes a Java application class to .NET code as a managed peer that derives from
 * ORABaseApplication. Every member gets its JNI class and managed type from one shared static
 * peer-members table. The parameterless constructor creates the matching Java object through JNI.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAApplication']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORAApplication", DoNotGenerateAcw=true)]
	public class ORAApplication : global::Com.TormeRix.Mobilesdk.ORABaseApplication {
		/// <summary>
		/// Returns the raw JNI class handle from the shared table and hides the base class member
		/// of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// This value and ThresholdType both come from this class's static table, so in a
			// subclass they still name this class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says how ownership of the given reference is
		/// handled.
		/// </summary>
		protected ORAApplication (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/oracle/cx/mobilesdk/ORAApplication", typeof (ORAApplication));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAApplication']/constructor[@name='ORAApplication' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ORAApplication () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Calls the Java no-argument constructor ("()V"), then SetHandle takes the
				// returned local reference before FinishCreateInstance completes construction on
				// this peer.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
