// Binding of the document scanning SDK class CardIssuer (a Java enum), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkcard {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='CardIssuer']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkcard/CardIssuer", DoNotGenerateAcw=true)]
	public sealed partial class CardIssuer : global::Java.Lang.Enum {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkcard/CardIssuer", typeof (CardIssuer));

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

		internal CardIssuer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
