/*
 * Exposes a Java settings object and its nested builder to managed code over JNI. Each getter
 * calls the matching Java method through the shared `_members` table, using a name-plus-signature
 * key, and wraps the returned reference as a managed peer. Each builder setter packs its argument
 * into a JNI value and wraps the Builder that Java returns, so calls can be chained. Every Java
 * method also has a lazily cached delegate and an `n_` callback, named in its Register attribute,
 * through which Java calls reach a managed override. The usual order is to construct a Builder
 * from a `DocumentCaptureRecognizerTransferable`, call setters, then call Build to get the
 * settings peer.
 */
using System;

using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android;
using Java.Interop;
using Java.Lang;
using Java.IO;

namespace Com.Gardadex.Fragment.Overlay.Documentcapture
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings']"
	[global::Android.Runtime.Register ("com/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings", DoNotGenerateAcw=true)]
	public class DocumentCaptureOverlaySettings : global::Java.Lang.Object {

		/// <summary>
		/// Member table for the Java settings class, keyed by its JNI name and bound to this
		/// managed type. Every method ID and the class reference are looked up and cached through
		/// it, so any JNI name or signature used below must match the Java class exactly.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings", typeof (DocumentCaptureOverlaySettings));

		/// <summary>
		/// Raw JNI class handle taken from the same member table, for code that needs the `jclass`
		/// directly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's member table, so invocations on an instance resolve
		/// against this Java class and not a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this marks the boundary between bound and user types. When
		/// the instance's runtime type is a managed subclass, virtual invocations can be made
		/// non-virtually against this class, so they do not loop back into the subclass's override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object. `transfer` says whether this
		/// wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected DocumentCaptureOverlaySettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed callback of getBeepSoundResourceId. It stays
		/// null until the runtime first asks for the handler.
		/// </summary>
		static Delegate cb_getBeepSoundResourceId;
		static Delegate GetGetBeepSoundResourceIdHandler ()
		{
			// The delegate is created on first request and then reused, so repeated registrations
			// share one wrapper.
			if (cb_getBeepSoundResourceId == null)
				cb_getBeepSoundResourceId = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetBeepSoundResourceId));
			return cb_getBeepSoundResourceId;
		}

		/// <summary>
		/// Entry point when Java calls getBeepSoundResourceId on a managed subclass. It finds the
		/// managed peer for `native__this` without taking over the reference, which stays with the
		/// Java caller, and returns the possibly overridden property value.
		/// </summary>
		static int n_GetBeepSoundResourceId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BeepSoundResourceId;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings']/method[@name='getBeepSoundResourceId' and count(parameter)=0]"
		public virtual unsafe int BeepSoundResourceId {
			// Links the property to the Java method name, its JNI signature `()I` (no arguments,
			// returns int), and the handler method used for overrides.
			[Register ("getBeepSoundResourceId", "()I", "GetGetBeepSoundResourceIdHandler")]
			get {
				// The lookup key joins the method name and signature. The member table resolves
				// and caches the method ID under this key, so a mismatch fails at the first call,
				// not at load.
				const string __id = "getBeepSoundResourceId.()I";
				
				// Passes null arguments because the Java method takes none. The int comes back
				// as-is and needs no reference handling.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached callback delegate for getCameraSettings, built on first use by the method below.
		/// </summary>
		static Delegate cb_getCameraSettings;
		static Delegate GetGetCameraSettingsHandler ()
		{
			if (cb_getCameraSettings == null)
				cb_getCameraSettings = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetCameraSettings));
			return cb_getCameraSettings;
		}

		/// <summary>
		/// Java callback path. `ToLocalJniHandle` makes a new local reference to the managed result
		/// so Java receives a valid object reference.
		/// </summary>
		static IntPtr n_GetCameraSettings (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CameraSettings);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings']/method[@name='getCameraSettings' and count(parameter)=0]"
		public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings CameraSettings {
			[Register ("getCameraSettings", "()Lcom/gardadex/fragment/overlay/components/settings/OverlayCameraSettings;", "GetGetCameraSettingsHandler")]
			get {
				const string __id = "getCameraSettings.()Lcom/gardadex/fragment/overlay/components/settings/OverlayCameraSettings;";
				
				// The call returns a local JNI reference to the Java `OverlayCameraSettings`
				// object.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// `TransferLocalRef` lets the wrapper take over and release that local reference.
				// A Java null gives a zero handle and therefore a null managed result.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getDebugImageListener, created lazily like the others.
		/// </summary>
		static Delegate cb_getDebugImageListener;
		static Delegate GetGetDebugImageListenerHandler ()
		{
			if (cb_getDebugImageListener == null)
				cb_getDebugImageListener = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetDebugImageListener));
			return cb_getDebugImageListener;
		}

		/// <summary>
		/// Returns the managed listener as a new local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetDebugImageListener (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DebugImageListener);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings']/method[@name='getDebugImageListener' and count(parameter)=0]"
		public virtual unsafe global::Com.Gardadex.Image.IDebugImageListener DebugImageListener {
			[Register ("getDebugImageListener", "()Lcom/gardadex/image/DebugImageListener;", "GetGetDebugImageListenerHandler")]
			get {
				const string __id = "getDebugImageListener.()Lcom/gardadex/image/DebugImageListener;";
				
				// The Java method returns an object of the listener interface type.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// `GetObject` yields a managed object implementing `IDebugImageListener`, either
				// an existing managed implementation or a wrapper around the Java one.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Image.IDebugImageListener>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getDocumentCaptureRecognizerTransferable.
		/// </summary>
		static Delegate cb_getDocumentCaptureRecognizerTransferable;
		static Delegate GetGetDocumentCaptureRecognizerTransferableHandler ()
		{
			if (cb_getDocumentCaptureRecognizerTransferable == null)
				cb_getDocumentCaptureRecognizerTransferable = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetDocumentCaptureRecognizerTransferable));
			return cb_getDocumentCaptureRecognizerTransferable;
		}

		/// <summary>
		/// Java-side callers of this getter on a managed subclass are routed here and receive a
		/// local reference to the result.
		/// </summary>
		static IntPtr n_GetDocumentCaptureRecognizerTransferable (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DocumentCaptureRecognizerTransferable);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings']/method[@name='getDocumentCaptureRecognizerTransferable' and count(parameter)=0]"
		public virtual unsafe global::Com.Gardadex.Entities.Recognizers.Blinkinput.Documentcapture.DocumentCaptureRecognizerTransferable DocumentCaptureRecognizerTransferable {
			[Register ("getDocumentCaptureRecognizerTransferable", "()Lcom/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable;", "GetGetDocumentCaptureRecognizerTransferableHandler")]
			get {
				const string __id = "getDocumentCaptureRecognizerTransferable.()Lcom/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable;";
				
				// Fetches the recognizer object this settings instance holds, which is the one
				// given to the Builder constructor unless the Java side replaces it.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The local reference is handed to the wrapper, and a null Java result maps to
				// null here.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkinput.Documentcapture.DocumentCaptureRecognizerTransferable>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback delegate for getSplashScreenLayoutResourceId.
		/// </summary>
		static Delegate cb_getSplashScreenLayoutResourceId;
		static Delegate GetGetSplashScreenLayoutResourceIdHandler ()
		{
			if (cb_getSplashScreenLayoutResourceId == null)
				cb_getSplashScreenLayoutResourceId = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int> (n_GetSplashScreenLayoutResourceId));
			return cb_getSplashScreenLayoutResourceId;
		}

		/// <summary>
		/// Returns the managed property value directly, since an int crosses JNI without reference
		/// handling.
		/// </summary>
		static int n_GetSplashScreenLayoutResourceId (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SplashScreenLayoutResourceId;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings']/method[@name='getSplashScreenLayoutResourceId' and count(parameter)=0]"
		public virtual unsafe int SplashScreenLayoutResourceId {
			[Register ("getSplashScreenLayoutResourceId", "()I", "GetGetSplashScreenLayoutResourceIdHandler")]
			get {
				const string __id = "getSplashScreenLayoutResourceId.()I";
				
				// Plain int call with no arguments, the same shape as BeepSoundResourceId.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings.Builder']"
		[global::Android.Runtime.Register ("com/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Separate member table for the nested Java class, registered under its `$Builder` JNI
			/// name. It does not share method IDs with the outer class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder", typeof (Builder));

			/// <summary>
			/// JNI class handle for the Builder class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Marks the Builder class as the dispatch boundary for managed subclasses of Builder.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Builder reference, for example one returned from a setter.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings.Builder']/constructor[@name='DocumentCaptureOverlaySettings.Builder' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.recognizers.blinkinput.documentcapture.DocumentCaptureRecognizerTransferable']]"
			[Register (".ctor", "(Lcom/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable;)V", "")]
			public unsafe Builder (global::Com.Gardadex.Entities.Recognizers.Blinkinput.Documentcapture.DocumentCaptureRecognizerTransferable p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Handle is already non-zero when the runtime is activating this peer for an
				// existing Java object. Going on would create a second Java Builder.
				if (Handle != IntPtr.Zero)
					return;

				// Constructor signature: takes one `DocumentCaptureRecognizerTransferable` and
				// returns void.
				const string __id = "(Lcom/gardadex/entities/recognizers/blinkinput/documentcapture/DocumentCaptureRecognizerTransferable;)V";
				try {
					// One stack slot holds the single argument. A null `p0` is passed as a zero
					// handle, which Java sees as null.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// Passing this object's runtime type lets a managed subclass have its own Java
					// counterpart class constructed, instead of the plain Builder.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// The new reference must be bound to this wrapper before the Java constructor
					// runs. `TransferLocalRef` lets the wrapper take ownership of it.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with the same signature and arguments, now that
					// the handle is set.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps `p0` reachable until the JNI calls finish, so its handle is not
					// collected while Java still uses it.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Callback delegate for build.
			/// </summary>
			static Delegate cb_build;
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_Build));
				return cb_build;
			}

			/// <summary>
			/// Java-initiated build on a managed subclass. Whatever the override returns goes back
			/// to Java as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings;", "GetBuildHandler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings Build ()
			{
				// build takes no arguments and returns a settings object. Only this call turns the
				// values collected by the setters into a `DocumentCaptureOverlaySettings`.
				const string __id = "build.()Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned settings object comes back as a local reference that the wrapper
				// takes over.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback delegate for setBeepSoundResourceId.
			/// </summary>
			static Delegate cb_setBeepSoundResourceId_I;
			static Delegate GetSetBeepSoundResourceId_IHandler ()
			{
				if (cb_setBeepSoundResourceId_I == null)
					cb_setBeepSoundResourceId_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_SetBeepSoundResourceId_I));
				return cb_setBeepSoundResourceId_I;
			}

			/// <summary>
			/// The int `p0` arrives as a plain value. The Builder that the managed setter returns
			/// is handed back to Java as a local reference.
			/// </summary>
			static IntPtr n_SetBeepSoundResourceId_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetBeepSoundResourceId (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings.Builder']/method[@name='setBeepSoundResourceId' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setBeepSoundResourceId", "(I)Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder;", "GetSetBeepSoundResourceId_IHandler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder SetBeepSoundResourceId (int p0)
			{
				// The signature `(I)...Builder;` takes an int and returns a Builder, which lets
				// calls chain.
				const string __id = "setBeepSoundResourceId.(I)Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder;";
				
				var __args = stackalloc JniArgumentValue [1];
				// An int fits directly in the JNI argument, so there is no handle to read and no
				// KeepAlive, unlike the object setters.
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the Builder reference Java returns, so the next setter or Build can be
				// called on it.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Callback delegate for setCameraSettings.
			/// </summary>
			static Delegate cb_setCameraSettings_Lcom_gardadex_fragment_overlay_components_settings_OverlayCameraSettings_;
			static Delegate GetSetCameraSettings_Lcom_gardadex_fragment_overlay_components_settings_OverlayCameraSettings_Handler ()
			{
				if (cb_setCameraSettings_Lcom_gardadex_fragment_overlay_components_settings_OverlayCameraSettings_ == null)
					cb_setCameraSettings_Lcom_gardadex_fragment_overlay_components_settings_OverlayCameraSettings_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetCameraSettings_Lcom_gardadex_fragment_overlay_components_settings_OverlayCameraSettings_));
				return cb_setCameraSettings_Lcom_gardadex_fragment_overlay_components_settings_OverlayCameraSettings_;
			}

			/// <summary>
			/// Java-to-managed path for setCameraSettings.
			/// </summary>
			static IntPtr n_SetCameraSettings_Lcom_gardadex_fragment_overlay_components_settings_OverlayCameraSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The incoming camera-settings reference belongs to the Java caller, so it is
				// wrapped without taking ownership.
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetCameraSettings (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings.Builder']/method[@name='setCameraSettings' and count(parameter)=1 and parameter[1][@type='com.gardadex.fragment.overlay.components.settings.OverlayCameraSettings']]"
			[Register ("setCameraSettings", "(Lcom/gardadex/fragment/overlay/components/settings/OverlayCameraSettings;)Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder;", "GetSetCameraSettings_Lcom_gardadex_fragment_overlay_components_settings_OverlayCameraSettings_Handler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder SetCameraSettings (global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings p0)
			{
				// Lookup key holding the method name plus its full object-in, Builder-out
				// signature.
				const string __id = "setCameraSettings.(Lcom/gardadex/fragment/overlay/components/settings/OverlayCameraSettings;)Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder;";
				// The try/finally exists only so KeepAlive runs even if the JNI call throws.
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null camera-settings object is sent to Java as a zero handle.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps `p0` alive until the invocation has used its handle.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Callback delegate for setDebugImageListener.
			/// </summary>
			static Delegate cb_setDebugImageListener_Lcom_gardadex_image_DebugImageListener_;
			static Delegate GetSetDebugImageListener_Lcom_gardadex_image_DebugImageListener_Handler ()
			{
				if (cb_setDebugImageListener_Lcom_gardadex_image_DebugImageListener_ == null)
					cb_setDebugImageListener_Lcom_gardadex_image_DebugImageListener_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetDebugImageListener_Lcom_gardadex_image_DebugImageListener_));
				return cb_setDebugImageListener_Lcom_gardadex_image_DebugImageListener_;
			}

			/// <summary>
			/// Java-to-managed path for setDebugImageListener.
			/// </summary>
			static IntPtr n_SetDebugImageListener_Lcom_gardadex_image_DebugImageListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The incoming reference is wrapped as an `IDebugImageListener` without taking
				// ownership, because Java still owns it.
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Image.IDebugImageListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDebugImageListener (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings.Builder']/method[@name='setDebugImageListener' and count(parameter)=1 and parameter[1][@type='com.gardadex.image.DebugImageListener']]"
			[Register ("setDebugImageListener", "(Lcom/gardadex/image/DebugImageListener;)Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder;", "GetSetDebugImageListener_Lcom_gardadex_image_DebugImageListener_Handler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder SetDebugImageListener (global::Com.Gardadex.Image.IDebugImageListener p0)
			{
				// The parameter type in this signature is the Java listener interface, not a
				// class.
				const string __id = "setDebugImageListener.(Lcom/gardadex/image/DebugImageListener;)Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder;";
				try {
					var __args = stackalloc JniArgumentValue [1];
					// The interface value is cast to `Java.Lang.Object` to read its handle. Null
					// becomes a zero handle.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Holds the listener reachable until the call returns.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Callback delegate for setSplashScreenLayoutResourceId.
			/// </summary>
			static Delegate cb_setSplashScreenLayoutResourceId_I;
			static Delegate GetSetSplashScreenLayoutResourceId_IHandler ()
			{
				if (cb_setSplashScreenLayoutResourceId_I == null)
					cb_setSplashScreenLayoutResourceId_I = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, int, IntPtr> (n_SetSplashScreenLayoutResourceId_I));
				return cb_setSplashScreenLayoutResourceId_I;
			}

			/// <summary>
			/// The int argument passes straight through to the managed setter, and the Builder it
			/// returns goes back to Java.
			/// </summary>
			static IntPtr n_SetSplashScreenLayoutResourceId_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetSplashScreenLayoutResourceId (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.fragment.overlay.documentcapture']/class[@name='DocumentCaptureOverlaySettings.Builder']/method[@name='setSplashScreenLayoutResourceId' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSplashScreenLayoutResourceId", "(I)Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder;", "GetSetSplashScreenLayoutResourceId_IHandler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder SetSplashScreenLayoutResourceId (int p0)
			{
				// Takes an int layout resource ID and returns the Builder for chaining.
				const string __id = "setSplashScreenLayoutResourceId.(I)Lcom/gardadex/fragment/overlay/documentcapture/DocumentCaptureOverlaySettings$Builder;";
				
				var __args = stackalloc JniArgumentValue [1];
				// The int is stored by value in the single argument slot.
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the wrapped Builder so further setters or Build can follow.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Documentcapture.DocumentCaptureOverlaySettings.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
