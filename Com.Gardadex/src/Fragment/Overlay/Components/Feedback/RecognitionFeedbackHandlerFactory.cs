/*
 * Gives managed code a peer for a Java class whose only shown member is a no-argument constructor.
 * The static member table ties the Java class name to this type, and the overrides below pass that
 * table and its class handle to the base object, which resolves its JNI lookups through them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Components.Feedback {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.fragment.overlay.components.feedback']/class[@name='RecognitionFeedbackHandlerFactory']"
	[global::Android.Runtime.Register ("com/microblink/fragment/overlay/components/feedback/RecognitionFeedbackHandlerFactory", DoNotGenerateAcw=true)]
	public class RecognitionFeedbackHandlerFactory : global::Java.Lang.Object {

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

		/// <summary>
		/// Wraps a Java object that already exists; the ownership flag says whether this wrapper
		/// takes over the given reference, and no new Java object is made.
		/// </summary>
		protected RecognitionFeedbackHandlerFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/fragment/overlay/components/feedback/RecognitionFeedbackHandlerFactory", typeof (RecognitionFeedbackHandlerFactory));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.fragment.overlay.components.feedback']/class[@name='RecognitionFeedbackHandlerFactory']/constructor[@name='RecognitionFeedbackHandlerFactory' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RecognitionFeedbackHandlerFactory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A Java object may already back this instance, for example one created from the Java
			// side; returning here stops a second one from being made.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates through GetType() so a managed subclass gets its own Java class; the local
			// reference is adopted before the Java constructor runs on it.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
