// Binding of the document scanning SDK class IntentDataTransferMode (a Java enum), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Intent {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.intent']/class[@name='IntentDataTransferMode']"
	[global::Android.Runtime.Register ("com/gardadex/intent/IntentDataTransferMode", DoNotGenerateAcw=true)]
	public sealed partial class IntentDataTransferMode : global::Java.Lang.Enum {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/intent/IntentDataTransferMode", typeof (IntentDataTransferMode));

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

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal IntentDataTransferMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
