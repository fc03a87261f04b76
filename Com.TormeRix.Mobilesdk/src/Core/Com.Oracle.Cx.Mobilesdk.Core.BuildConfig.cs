/*
 * Exposes a Java class's build constants as C# compile-time constants and binds this managed type
 * to that Java class through JNI. The static _members object resolves the Java class by its JNI
 * name, and class_ref, JniPeerMembers, ThresholdClass and ThresholdType all read from it. One
 * constructor wraps an existing Java reference, and the parameterless one creates a new Java
 * object through the no-argument Java constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk.Core {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/core/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.oracle.cx.mobilesdk.core";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = "release";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = false;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = "";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']/field[@name='MODULE_ID']"
		[global::Android.Runtime.Register ("MODULE_ID")]
		public const string ModuleId = "ORACORE";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = "1.1.1";
		/// <summary>
		/// Returns the raw JNI class handle taken from the shared peer members, so no separate
		/// class lookup is done here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Created once per type before first use, and shared by every member that talks to the
		/// Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/core/BuildConfig", typeof (BuildConfig));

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
		/// Wraps a Java object that already exists; transfer tells the wrapper whether it takes
		/// ownership of that reference.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk.core']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves the handle zero, so a non-zero value means a Java peer was
			// already attached, and creating a second object is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() is passed so that a managed subclass gets a Java instance of its own
				// registered class.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The local reference becomes this object's handle, and it must be set before
				// FinishCreateInstance, which receives this rather than the raw handle.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
