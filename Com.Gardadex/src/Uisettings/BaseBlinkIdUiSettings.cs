// Binding of the document scanning SDK class BaseBlinkIdUiSettings, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='BaseBlinkIdUiSettings']"
	[global::Android.Runtime.Register ("com/gardadex/uisettings/BaseBlinkIdUiSettings", DoNotGenerateAcw=true)]
	public abstract partial class BaseBlinkIdUiSettings : global::Com.Gardadex.Uisettings.UISettings {
		/// <summary>
		/// Table for this Java settings class; as it derives from UISettings, it sits next to that
		/// class's table in the hierarchy.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/uisettings/BaseBlinkIdUiSettings", typeof (BaseBlinkIdUiSettings));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Any managed subclass of this type is treated as an override when calls are dispatched.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Forwards the Java reference and its ownership mode to UISettings.
		/// </summary>
		protected BaseBlinkIdUiSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/uisettings/BaseBlinkIdUiSettings", DoNotGenerateAcw=true)]
	internal partial class BaseBlinkIdUiSettingsInvoker : BaseBlinkIdUiSettings {
		/// <summary>
		/// The runtime builds this when Java returns settings of a type with no managed binding; it
		/// supplies the abstract TargetActivity.
		/// </summary>
		public BaseBlinkIdUiSettingsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// It hides the parent table, so its managed type matches the invoker instances.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/uisettings/BaseBlinkIdUiSettings", typeof (BaseBlinkIdUiSettingsInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Abstract in the base, so the invoker must provide it; the getter names
		/// GetGetTargetActivityHandler for Java callbacks, though that handler is declared
		/// elsewhere.
		/// </summary>
		public override unsafe global::Java.Lang.Class TargetActivity {
			[Register ("getTargetActivity", "()Ljava/lang/Class;", "GetGetTargetActivityHandler")]
			get {
				const string __id = "getTargetActivity.()Ljava/lang/Class;";
				// The method is abstract, so the call always dispatches virtually to whatever Java
				// subclass the object really is.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef lets the new Class wrapper take over the returned local
				// reference; if Java returns null, the property returns null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
