// Binding of the document scanning SDK class TopUpPreset (a Java enum), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Parsers.Topup {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.parsers.topup']/class[@name='TopUpPreset']"
	[global::Android.Runtime.Register ("com/gardadex/entities/parsers/topup/TopUpPreset", DoNotGenerateAcw=true)]
	public sealed partial class TopUpPreset : global::Java.Lang.Enum {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/topup/TopUpPreset", typeof (TopUpPreset));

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

		internal TopUpPreset (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
