/*
 * Wraps a Java abstract class for .NET. The managed class is abstract too, so when a Java object
 * of that class reaches managed code the runtime builds the internal invoker subclass in its
 * place. Both types name the same Java class but keep separate member tables, each keyed to its
 * own managed type. Neither declares members beyond the peer plumbing, and both constructors only
 * wrap an existing handle, so managed code never creates a new Java object through them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Issuers {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.issuers']/class[@name='mPointAbstractIssuer']"
	[global::Android.Runtime.Register ("com/garralin/sdk/issuers/mPointAbstractIssuer", DoNotGenerateAcw=true)]
	public abstract partial class MPointAbstractIssuer : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/issuers/mPointAbstractIssuer", typeof (MPointAbstractIssuer));

		/// <summary>
		/// Hides the inherited class_ref and returns the handle of this Java class, read from the
		/// member table.
		/// </summary>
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
		/// Only wraps an existing JNI reference; transfer says whether this wrapper takes ownership
		/// of that reference.
		/// </summary>
		protected MPointAbstractIssuer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.issuers']/class[@name='mPointAbstractIssuer']"
	[global::Android.Runtime.Register ("com/garralin/sdk/issuers/mPointAbstractIssuer", DoNotGenerateAcw=true)]
	internal class MPointAbstractIssuerInvoker : MPointAbstractIssuer {
		/// <summary>
		/// Keyed to the invoker type, so ManagedPeerType, and through it ThresholdType, report the
		/// invoker rather than the abstract class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/issuers/mPointAbstractIssuer", typeof (MPointAbstractIssuerInvoker));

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

		public MPointAbstractIssuerInvoker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
