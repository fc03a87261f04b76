// Binding of the document scanning SDK class DocumentCaptureRecognizerTransferable, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkinput.Documentcapture {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkinput.documentcapture']/class[@name='DocumentCaptureRecognizerTransferable']"
	[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable", DoNotGenerateAcw=true)]
	public class DocumentCaptureRecognizerTransferable : global::Java.Lang.Object {
		/// <summary>
		/// Static table for this Java class; this wrapper declares no members, so only the class
		/// lookup is used.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable", typeof (DocumentCaptureRecognizerTransferable));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class used for non-virtual calls when a managed subclass wraps an instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// There is no invoker, since the class is not abstract; the runtime calls this constructor
		/// directly to wrap Java instances.
		/// </summary>
		protected DocumentCaptureRecognizerTransferable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
