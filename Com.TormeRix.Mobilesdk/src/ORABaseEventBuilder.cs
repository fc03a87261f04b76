/*
 * Wraps a Java class so managed code can hold and pass its instances, exposing only the lookup
 * data the runtime needs and no callable members of its own. The only constructor is protected and
 * takes an existing handle, so managed code never creates the Java object here. Instances arise
 * only by wrapping references that Java hands back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORABaseEventBuilder", DoNotGenerateAcw=true)]
	public partial class ORABaseEventBuilder : global::Java.Lang.Object {
		/// <summary>
		/// Finds the Java class by its JNI name on first use and caches it. It is the single source
		/// that class_ref and the three overridden properties below hand to the runtime.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORABaseEventBuilder", typeof (ORABaseEventBuilder));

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

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventBuilder']"
		protected ORABaseEventBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
