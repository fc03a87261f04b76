/*
 * Represents a Java enum in managed code as a sealed class whose constants are fetched from Java
 * static fields on each access. HoldSteady and MoveCloser read their static field through _members
 * and wrap the returned local reference. ValueOf and Values call the enum's static Java methods
 * through the same member table. Instances come only from wrapping existing Java references
 * through the internal constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Documentcapture {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.fragment.overlay.documentcapture']/class[@name='DocumentCaptureAction']"
	[global::Android.Runtime.RegisterAttribute ("com/microblink/fragment/overlay/documentcapture/DocumentCaptureAction", DoNotGenerateAcw=true)]
	public sealed class DocumentCaptureAction : global::Java.Lang.Enum {


		/// <summary>
		/// Maps this type to the Java enum class; every static field read and static method call
		/// below goes through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/fragment/overlay/documentcapture/DocumentCaptureAction", typeof (DocumentCaptureAction));

		[global::Android.Runtime.Register ("HOLD_STEADY")]
		public static global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction HoldSteady {
			get {
				// The field key is the Java field name, a dot, then its JNI type descriptor;
				// TransferLocalRef hands the returned local reference to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction> (_members.StaticFields.GetObjectValue ("HOLD_STEADY.Lcom/microblink/fragment/overlay/documentcapture/DocumentCaptureAction;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MOVE_CLOSER")]
		public static global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction MoveCloser {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction> (_members.StaticFields.GetObjectValue ("MOVE_CLOSER.Lcom/microblink/fragment/overlay/documentcapture/DocumentCaptureAction;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Class reference taken from _members, also returned as ThresholdClass.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps an existing Java reference, with ownership following transfer.
		/// </summary>
		internal DocumentCaptureAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.documentcapture']/class[@name='DocumentCaptureAction']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/microblink/fragment/overlay/documentcapture/DocumentCaptureAction;", "")]
		public static unsafe global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction ValueOf (string p0)
		{
			// The Java string is a local reference, deleted in finally so it is released even when
			// valueOf throws, as Java's Enum.valueOf does for an unknown name.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A single-argument array on the stack, holding the string reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/microblink/fragment/overlay/documentcapture/DocumentCaptureAction;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.documentcapture']/class[@name='DocumentCaptureAction']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/microblink/fragment/overlay/documentcapture/DocumentCaptureAction;", "")]
		public static unsafe global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction[] Values ()
		{
			// Calls values() with a null argument pointer because it takes no parameters, then
			// converts the returned Java array into a managed DocumentCaptureAction array and
			// takes over its local reference.
			return (global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction[]) JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/microblink/fragment/overlay/documentcapture/DocumentCaptureAction;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureAction));
		}

	}
}
