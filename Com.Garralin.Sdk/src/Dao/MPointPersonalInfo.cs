/*
 * Wraps Java objects of one bound class so they can travel through the delegate callbacks as typed
 * values. Only runtime plumbing is present, and each property resolves the Java class through the
 * single static peer-member table.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Dao {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPointPersonalInfo']"
	[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPointPersonalInfo", DoNotGenerateAcw=true)]
	public partial class MPointPersonalInfo : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPointPersonalInfo", typeof (MPointPersonalInfo));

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
		/// Used by the runtime, not by callers, to wrap a Java reference it already has; transfer
		/// decides whether this wrapper takes over that reference.
		/// </summary>
		protected MPointPersonalInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
