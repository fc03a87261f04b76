/*
 * Wraps a sealed Java settings class for document capture and holds one Java peer per instance,
 * created from either an Intent or a DocumentCaptureRecognizerTransferable. Every member is
 * invoked nonvirtually through _members, so the Java implementation of this exact class always
 * runs. No Register attribute names a handler, so Java has no path back into C# overrides here.
 * The setters forward either plain ints (beep sound, splash layout, overlay style) or object
 * handles (debug listener, strings) to Java. The getters wrap the local references that Java
 * returns, and the IStringsUIOptions entry point casts its argument to DetectionOverlayStrings
 * before calling the typed SetStrings.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']"
	[global::Android.Runtime.Register ("com/gardadex/uisettings/DocumentCaptureUISettings", DoNotGenerateAcw=true)]
	public sealed partial class DocumentCaptureUISettings : global::Com.Gardadex.Uisettings.UISettings, global::Com.Gardadex.Uisettings.Options.IBeepSoundUIOptions, global::Com.Gardadex.Uisettings.Options.IDebugImageListenerUIOptions, global::Com.Gardadex.Uisettings.Options.ISplashScreenUIOptions, global::Com.Gardadex.Uisettings.Options.IStringsUIOptions, global::Com.Gardadex.Uisettings.Options.IStyleUIOptions {
		/// <summary>
		/// Class-wide JNI metadata for com/gardadex/uisettings/DocumentCaptureUISettings. Each
		/// constructor and method below finds its Java ID through this object using the signature
		/// string it passes.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/gardadex/uisettings/DocumentCaptureUISettings", typeof (DocumentCaptureUISettings));

		/// <summary>
		/// Declared new to hide the inherited UISettings class_ref, so this type's own Java class
		/// handle is returned.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Both threshold members report this class's Java handle and managed type to the base peer
		/// code, taken from the same _members used for the calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only this assembly can wrap an existing Java reference; transfer decides
		/// whether the wrapper takes over that reference.
		/// </summary>
		internal DocumentCaptureUISettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/constructor[@name='DocumentCaptureUISettings' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Intent;)V", "")]
		public DocumentCaptureUISettings (global::Android.Content.Intent p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java peer exists and the Java constructor is
			// skipped.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Intent;)V";
			var __p = new JniArgumentValue [1];
			__p [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The Java object is allocated, its local reference is adopted through SetHandle, and
			// then construction finishes. Because the class is sealed, GetType() is always this
			// class, so the Java type created is always
			// com/gardadex/uisettings/DocumentCaptureUISettings.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __p);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __p);
			// p0 was passed only as a raw handle, so it is kept reachable until the Java
			// constructor has returned.
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/constructor[@name='DocumentCaptureUISettings' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.recognizers.blinkinput.documentcapture.DocumentCaptureRecognizerTransferable']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable;)V", "")]
		public DocumentCaptureUISettings (global::Com.Gardadex.Entities.Recognizers.Blinkinput.Documentcapture.DocumentCaptureRecognizerTransferable p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable;)V";
			var __p = new JniArgumentValue [1];
			// A null transferable is sent to Java as a null reference; any check on it happens on
			// the Java side.
			__p [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __p);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __p);
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/method[@name='getDocumentCaptureRecognizerTransferable' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getDocumentCaptureRecognizerTransferable", "()Lcom/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable;", "")]
		public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkinput.Documentcapture.DocumentCaptureRecognizerTransferable DocumentCaptureRecognizerTransferable {
			get {
				const string __id = "getDocumentCaptureRecognizerTransferable.()Lcom/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable;";

				// Nonvirtual call: the class is sealed, so there is no C# override to reach.
				// TransferLocalRef gives the returned local reference to the new wrapper.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkinput.Documentcapture.DocumentCaptureRecognizerTransferable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/method[@name='getTargetActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getTargetActivity", "()Ljava/lang/Class;", "")]
		public override unsafe global::Java.Lang.Class TargetActivity {
			get {
				const string __id = "getTargetActivity.()Ljava/lang/Class;";

				// This overrides the base TargetActivity but calls this class's Java
				// getTargetActivity directly instead of through virtual dispatch.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/method[@name='saveToIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("saveToIntent", "(Landroid/content/Intent;)V", "")]
		public sealed override unsafe void SaveToIntent (global::Android.Content.Intent p0)
		{
			// Sealed override of the base SaveToIntent. The Intent goes to Java's saveToIntent by
			// handle, and the KeepAlive call below holds it until Java returns.
			const string __id = "saveToIntent.(Landroid/content/Intent;)V";

			var __p = new JniArgumentValue [1];
			__p [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __p);
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/method[@name='setBeepSoundResourceID' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setBeepSoundResourceID", "(I)V", "")]
		public unsafe void SetBeepSoundResourceID (int p0)
		{
			const string __id = "setBeepSoundResourceID.(I)V";

			var __p = new JniArgumentValue [1];
			// The resource ID is passed to Java as a raw int, and its value is not checked on this
			// side.
			__p [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __p);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/method[@name='setDebugImageListener' and count(parameter)=1 and parameter[1][@type='com.gardadex.image.DebugImageListener']]"
		[global::Android.Runtime.Register ("setDebugImageListener", "(Lcom/gardadex/image/DebugImageListener;)V", "")]
		public unsafe void SetDebugImageListener (global::Com.Gardadex.Image.IDebugImageListener p0)
		{
			const string __id = "setDebugImageListener.(Lcom/gardadex/image/DebugImageListener;)V";

			var __p = new JniArgumentValue [1];
			// The listener is cast to Java.Lang.Object to read its handle, so an implementation
			// that is not a Java.Lang.Object throws InvalidCastException here. A null listener
			// becomes a Java null.
			__p [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __p);
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/method[@name='setOverlayViewStyle' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setOverlayViewStyle", "(I)V", "")]
		public unsafe new void SetOverlayViewStyle (int p0)
		{
			// Declared new, so it hides the inherited SetOverlayViewStyle rather than overriding
			// it. A call through a base-typed reference binds to the base member, not to this one.
			const string __id = "setOverlayViewStyle.(I)V";

			var __p = new JniArgumentValue [1];
			__p [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __p);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/method[@name='setSplashScreenLayoutResourceID' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setSplashScreenLayoutResourceID", "(I)V", "")]
		public unsafe void SetSplashScreenLayoutResourceID (int p0)
		{
			const string __id = "setSplashScreenLayoutResourceID.(I)V";

			var __p = new JniArgumentValue [1];
			// The layout resource ID goes to Java unchanged, with no check on this side.
			__p [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __p);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentCaptureUISettings']/method[@name='setStrings' and count(parameter)=1 and parameter[1][@type='com.gardadex.fragment.overlay.documentcapture.detectionui.DetectionOverlayStrings']]"
		[global::Android.Runtime.Register ("setStrings", "(Lcom/gardadex/fragment/overlay/documentcapture/detectionui/DetectionOverlayStrings;)V", "")]
		public unsafe void SetStrings (global::Com.Gardadex.Fragment.Overlay.Documentcapture.Detectionui.DetectionOverlayStrings p0)
		{
			const string __id = "setStrings.(Lcom/gardadex/fragment/overlay/documentcapture/detectionui/DetectionOverlayStrings;)V";

			var __p = new JniArgumentValue [1];
			// A null strings object becomes a Java null. KeepAlive after the call keeps p0's
			// wrapper reachable until Java has returned.
			__p [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __p);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Interface entry point: JavaCast converts the general Java object to
		/// DetectionOverlayStrings and then runs the typed SetStrings, so both routes reach the
		/// same Java setStrings.
		/// </summary>
		void global::Com.Gardadex.Uisettings.Options.IStringsUIOptions.SetStrings (global::Java.Lang.Object p0)
		{
			SetStrings (Java.Interop.JavaObjectExtensions.JavaCast<global::Com.Gardadex.Fragment.Overlay.Documentcapture.Detectionui.DetectionOverlayStrings> (((global::Java.Lang.Object) p0)));
		}

	}
}
