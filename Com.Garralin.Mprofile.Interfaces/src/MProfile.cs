/*
 * Lets managed code hold and pass a Java profile object as a typed wrapper. It has no callable
 * members, only the type lookup and the handle-wrapping constructor the Android runtime needs to
 * turn a Java reference into this class.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Mprofile {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.mprofile']/class[@name='mProfile']"
	[global::Android.Runtime.Register ("com/garralin/mprofile/mProfile", DoNotGenerateAcw=true)]
	public partial class MProfile : global::Java.Lang.Object {
		/// <summary>
		/// Cache of JNI lookups for this Java class name; the class handle and the managed peer
		/// type reported below both come from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/mprofile/mProfile", typeof (MProfile));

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

		protected MProfile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
