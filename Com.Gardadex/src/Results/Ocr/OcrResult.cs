// Binding of the document scanning SDK class OcrResult, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Results.Ocr {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.results.ocr']/class[@name='OcrResult']"
	[global::Android.Runtime.Register ("com/gardadex/results/ocr/OcrResult", DoNotGenerateAcw=true)]
	public class OcrResult : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/results/ocr/OcrResult", typeof (OcrResult));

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

		protected OcrResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
