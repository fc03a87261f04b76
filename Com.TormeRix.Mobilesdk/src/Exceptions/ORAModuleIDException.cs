/*
 * Managed wrapper for the Java exception class ORAModuleIDException. It derives from
 * Java.Lang.Exception, so a Java throwable of this class can be represented in C# by this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk.Exceptions {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.exceptions']/class[@name='ORAModuleIDException']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/exceptions/ORAModuleIDException", DoNotGenerateAcw=true)]
	public partial class ORAModuleIDException : global::Java.Lang.Exception {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/exceptions/ORAModuleIDException", typeof (ORAModuleIDException));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Unlike the other wrappers, this override carries no attributes, so it stays visible in
		/// completion lists and debugger views.
		/// </summary>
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
		/// Used when the runtime wraps a Java throwable of this class that already exists.
		/// </summary>
		protected ORAModuleIDException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
