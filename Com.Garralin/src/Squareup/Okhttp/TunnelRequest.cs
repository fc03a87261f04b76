/*
 * Managed wrapper for the Java TunnelRequest class. It is not sealed, so managed subclasses may
 * derive from it, and ThresholdClass and ThresholdType mark where the bound type ends.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp']/class[@name='TunnelRequest']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/TunnelRequest", DoNotGenerateAcw=true)]
	public partial class TunnelRequest : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/TunnelRequest", typeof (TunnelRequest));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Always the TunnelRequest class, even for a derived managed type; this is what marks the
		/// bound type apart from subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected so derived managed types can pass an existing Java reference through to
		/// Java.Lang.Object.
		/// </summary>
		protected TunnelRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
