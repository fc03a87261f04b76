/*
 * Managed wrapper for the Java SpdyConnection class, giving the runtime the class handle and
 * managed type it needs to wrap Java instances.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Spdy {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='SpdyConnection']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/spdy/SpdyConnection", DoNotGenerateAcw=true)]
	public sealed partial class SpdyConnection : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/spdy/SpdyConnection", typeof (SpdyConnection));

		/// <summary>
		/// The new modifier hides Java.Lang.Object's class_ref; this returns the handle of
		/// SpdyConnection itself, held by _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Overridden so instance and static member lookups on this type resolve against
		/// SpdyConnection rather than a base class.
		/// </summary>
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
		/// The transfer value decides ownership: TransferLocalRef and TransferGlobalRef hand the
		/// reference over, DoNotTransfer leaves the caller's reference alone.
		/// </summary>
		protected SpdyConnection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
