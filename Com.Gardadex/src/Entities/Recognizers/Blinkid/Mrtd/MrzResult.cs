// Binding of the document scanning SDK class MrzResult, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrzResult']"
	[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/blinkid/mrtd/MrzResult", DoNotGenerateAcw=true)]
	public class MrzResult : global::Java.Lang.Object {
		/// <summary>
		/// Static binding between the Java class path and MrzResult, created once for the type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/blinkid/mrtd/MrzResult", typeof (MrzResult));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
		/// managed type this binding stands for. Both come from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so only subclasses and the runtime's wrapping of existing Java objects build
		/// instances. The transfer value says who owns the incoming reference.
		/// </summary>
		protected MrzResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
