/*
 * Exposes the Java class named in the Register attribute to managed code, with no methods of its
 * own beyond what the Android runtime uses to bind it. All peer information comes from the static
 * _members table.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORAProductMeta']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORAProductMeta", DoNotGenerateAcw=true)]
	public partial class ORAProductMeta : global::Java.Lang.Object {
		/// <summary>
		/// Ties this managed type to its Java class by JNI name, once per type; the handle and type
		/// properties below all derive from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORAProductMeta", typeof (ORAProductMeta));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// binding stands for when it dispatches calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets the runtime wrap a Java object that already exists; transfer decides whether the
		/// wrapper takes over the JNI reference. No public constructor exists.
		/// </summary>
		protected ORAProductMeta (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
