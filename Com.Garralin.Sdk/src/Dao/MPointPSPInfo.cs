/*
 * Gives managed code a typed handle on instances of one Java class, with no callable members of
 * its own. All lookups go through the shared peer-member table, which the runtime reads to find
 * the Java class and to pick virtual or non-virtual dispatch.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Dao {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPointPSPInfo']"
	[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPointPSPInfo", DoNotGenerateAcw=true)]
	public partial class MPointPSPInfo : global::Java.Lang.Object {
		/// <summary>
		/// One table per type, keyed by the Java class's JNI name; every property below reads from
		/// it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPointPSPInfo", typeof (MPointPSPInfo));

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

		protected MPointPSPInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
