/*
 * Lets managed code call Java objects that implement two Java interfaces, and lets Java call back
 * into managed implementations of the overlay controller. Each invoker checks the incoming handle
 * against the Java interface class before the base constructor takes it. It then keeps a global
 * reference to the object's runtime class, which is used for lazy method-ID lookups and released
 * in Dispose. Each overlay button method caches its method ID on first call and then invokes the
 * void Java method on the wrapped handle. The static n_ callbacks work the other way, finding the
 * managed peer for a Java object and calling its method; the contract invoker has only the
 * wrapping and lifetime logic.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Documentcapture {
	// This file contains C# proxies for these Java interfaces:
	//
	//    com.microblink.fragment.overlay.documentcapture.DocumentCaptureContract.OverlayController
	//    com.microblink.fragment.overlay.documentcapture.DocumentCaptureContract
	//

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.microblink.fragment.overlay.documentcapture']/interface[@name='DocumentCaptureContract.OverlayController']"
	[global::Android.Runtime.RegisterAttribute ("com/microblink/fragment/overlay/documentcapture/DocumentCaptureContract$OverlayController", DoNotGenerateAcw=true)]
	internal class IDocumentCaptureContractOverlayControllerInvoker : Java.Lang.Object, global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController {

		/// <summary>
		/// Binds the Java interface path to this invoker type; java_class_ref comes from it for
		/// Validate, and ManagedPeerType for ThresholdType.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/fragment/overlay/documentcapture/DocumentCaptureContract$OverlayController", typeof (IDocumentCaptureContractOverlayControllerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This is the interface class, shared by every instance, whereas class_ref is the concrete
		/// runtime class of one wrapped object; Validate uses this one, and method lookups use
		/// class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the per-instance class_ref, so after Dispose it is zero.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this instance, set in the constructor and deleted in Dispose;
		/// the GetMethodID calls below need it to be non-zero.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor argument, so an object that is not an instance of the
		/// interface throws InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.microblink.fragment.overlay.documentcapture.DocumentCaptureContract.OverlayController"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after deleting it means a second Dispose skips the delete instead of
		/// releasing the same global reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

	public IDocumentCaptureContractOverlayControllerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference, which is promoted to a global one so it
			// outlives the current JNI frame; the local reference is then deleted so it does not
			// take up a slot in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Holds the wrapping delegate so the same instance is returned each time and stays
		/// reachable while Java may call through it.
		/// </summary>
		static Delegate cb_onBackButtonClicked;
#pragma warning disable 0169
		static Delegate GetOnBackButtonClickedHandler ()
		{
			if (cb_onBackButtonClicked == null)
				cb_onBackButtonClicked = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnBackButtonClicked);
			return cb_onBackButtonClicked;
		}

		/// <summary>
		/// Java's entry into managed code for the back button: finds the managed object for
		/// native__this without taking ownership of the handle, then forwards the call.
		/// </summary>
		static void n_OnBackButtonClicked (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnBackButtonClicked ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache, where zero means the ID has not been looked up yet.
		/// </summary>
		IntPtr id_onBackButtonClicked;
		/// <summary>
		/// On first call this looks up "onBackButtonClicked" with signature ()V (no arguments,
		/// void) on this object's runtime class, and then it calls it on the wrapped Java object.
		/// </summary>
		public unsafe void OnBackButtonClicked ()
		{
			if (id_onBackButtonClicked == IntPtr.Zero)
				id_onBackButtonClicked = JNIEnv.GetMethodID (class_ref, "onBackButtonClicked", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onBackButtonClicked);
		}

		static Delegate cb_onCaptureButtonClicked;
#pragma warning disable 0169
		static Delegate GetOnCaptureButtonClickedHandler ()
		{
			if (cb_onCaptureButtonClicked == null)
				cb_onCaptureButtonClicked = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnCaptureButtonClicked);
			return cb_onCaptureButtonClicked;
		}

		/// <summary>
		/// Follows the same callback pattern as the back button, forwarding to the managed
		/// OnCaptureButtonClicked.
		/// </summary>
		static void n_OnCaptureButtonClicked (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCaptureButtonClicked ();
		}
#pragma warning restore 0169

		IntPtr id_onCaptureButtonClicked;
		/// <summary>
		/// Looks up the capture method ID once per instance, then makes a void call with no
		/// arguments.
		/// </summary>
		public unsafe void OnCaptureButtonClicked ()
		{
			if (id_onCaptureButtonClicked == IntPtr.Zero)
				id_onCaptureButtonClicked = JNIEnv.GetMethodID (class_ref, "onCaptureButtonClicked", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCaptureButtonClicked);
		}

		static Delegate cb_onTorchButtonClicked;
#pragma warning disable 0169
		static Delegate GetOnTorchButtonClickedHandler ()
		{
			if (cb_onTorchButtonClicked == null)
				cb_onTorchButtonClicked = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTorchButtonClicked);
			return cb_onTorchButtonClicked;
		}

		/// <summary>
		/// Follows the same callback pattern, forwarding to the managed OnTorchButtonClicked.
		/// </summary>
		static void n_OnTorchButtonClicked (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContractOverlayController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnTorchButtonClicked ();
		}
#pragma warning restore 0169

		IntPtr id_onTorchButtonClicked;
		/// <summary>
		/// Looks up the torch method ID once per instance, then makes a void call with no
		/// arguments.
		/// </summary>
		public unsafe void OnTorchButtonClicked ()
		{
			if (id_onTorchButtonClicked == IntPtr.Zero)
				id_onTorchButtonClicked = JNIEnv.GetMethodID (class_ref, "onTorchButtonClicked", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onTorchButtonClicked);
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.microblink.fragment.overlay.documentcapture']/interface[@name='DocumentCaptureContract']"
	[global::Android.Runtime.RegisterAttribute ("com/microblink/fragment/overlay/documentcapture/DocumentCaptureContract", DoNotGenerateAcw=true)]
	internal class IDocumentCaptureContractInvoker : Java.Lang.Object, global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContract {

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/fragment/overlay/documentcapture/DocumentCaptureContract", typeof (IDocumentCaptureContractInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContract GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.IDocumentCaptureContract> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.microblink.fragment.overlay.documentcapture.DocumentCaptureContract"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

	/// <summary>
	/// Uses the same validate-then-hold-class-reference sequence as the overlay controller invoker.
	/// </summary>
	public IDocumentCaptureContractInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

	}

}
