/*
 * Exposes a Java UI-settings class to C# by holding a JNI reference to a Java peer object and
 * routing each member through the shared _members table. The constructors create the Java object
 * from an Intent or a RecognizerBundle, and the getter and setters call the matching Java methods
 * by JNI signature. TargetActivity, SetOverlayViewStyle and SetStrings are also registered with
 * handler factories. Their static n_ methods let a call made from Java reach a C# override by
 * looking up the managed peer for the Java this. The IStringsUIOptions entry point casts its
 * argument and forwards it to the typed SetStrings.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='BlinkIdUISettings']"
	[global::Android.Runtime.Register("com/gardadex/uisettings/BlinkIdUISettings", DoNotGenerateAcw=true)]
	public partial class BlinkIdUISettings : global::Com.Gardadex.Uisettings.BaseBlinkIdUiSettings, global::Com.Gardadex.Uisettings.Options.IStringsUIOptions, global::Com.Gardadex.Uisettings.Options.IStyleUIOptions {
		/// <summary>
		/// Per-class JNI metadata: it holds the Java class and looks up constructor and method IDs
		/// by the signature strings used below, so every call in this class goes through this one
		/// instance.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/gardadex/uisettings/BlinkIdUISettings", typeof (BlinkIdUISettings));

		/// <summary>
		/// Declared new to hide the inherited class_ref, so code naming this type gets this Java
		/// class rather than the base class.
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
		/// ThresholdClass and ThresholdType give the base peer code this class's Java handle and
		/// managed type, both read from the same _members used for the calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists; transfer says whether this wrapper takes
		/// over that JNI reference or leaves it with the caller.
		/// </summary>
		protected BlinkIdUISettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='BlinkIdUISettings']/constructor[@name='BlinkIdUISettings' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Intent;)V", "")]
		public BlinkIdUISettings (global::Android.Content.Intent p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java peer already exists, so the Java
			// constructor is not run a second time.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroid/content/Intent;)V";
			var __p = new JniArgumentValue[1];
			// A null Intent is sent to Java as a null reference instead of failing on this side.
			__p [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The order is start, SetHandle, then finish: the Java object is allocated, its local
			// reference is handed to this wrapper, and only then does construction complete.
			// GetType() is passed so that a C# subclass is created as its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __p);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __p);
			// Only p0's raw handle went into the argument array, so this keeps p0's wrapper
			// reachable until the Java constructor has returned.
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='BlinkIdUISettings']/constructor[@name='BlinkIdUISettings' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.recognizers.RecognizerBundle']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/gardadex/entities/recognizers/RecognizerBundle;)V", "")]
		public BlinkIdUISettings (global::Com.Gardadex.Entities.Recognizers.RecognizerBundle p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/gardadex/entities/recognizers/RecognizerBundle;)V";
			var __p = new JniArgumentValue[1];
			__p [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), __p);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __p);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Cached delegate for calls from Java into getTargetActivity; it is built on first request
		/// and reused after that.
		/// </summary>
		static Delegate cb_getTargetActivity;
#pragma warning disable 0169
		static Delegate GetGetTargetActivityHandler ()
		{
			if (cb_getTargetActivity == null)
				cb_getTargetActivity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTargetActivity);
			return cb_getTargetActivity;
		}

		/// <summary>
		/// Runs when Java calls getTargetActivity. It finds the managed object without taking
		/// ownership of native__this, reads TargetActivity (which may be a C# override), and
		/// returns a new local reference for Java.
		/// </summary>
		static IntPtr n_GetTargetActivity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Uisettings.BlinkIdUISettings __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Uisettings.BlinkIdUISettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TargetActivity);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='BlinkIdUISettings']/method[@name='getTargetActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getTargetActivity", "()Ljava/lang/Class;", "GetGetTargetActivityHandler")]
		public override unsafe global::Java.Lang.Class TargetActivity {
			get {
				const string __id = "getTargetActivity.()Ljava/lang/Class;";

				// Dispatches virtually, so an override of getTargetActivity is honoured;
				// TransferLocalRef hands the returned local reference to the wrapper that
				// GetObject builds.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='BlinkIdUISettings']/method[@name='setOverlayViewStyle' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setOverlayViewStyle", "(I)V", "GetSetOverlayViewStyle_IHandler")]
		public virtual unsafe void SetOverlayViewStyle (int p0)
		{
			const string __id = "setOverlayViewStyle.(I)V";

			var __p = new JniArgumentValue [1];
			// The style value is passed to Java as an int unchanged, with no range check on this
			// side.
			__p [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __p);
		}

		static Delegate cb_setOverlayViewStyle_I;
#pragma warning disable 0169
		static Delegate GetSetOverlayViewStyle_IHandler ()
		{
			if (cb_setOverlayViewStyle_I == null)
				cb_setOverlayViewStyle_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOverlayViewStyle_I);
			return cb_setOverlayViewStyle_I;
		}

		/// <summary>
		/// Callback for setOverlayViewStyle from Java: it resolves the managed object and calls the
		/// virtual C# method, so an override receives the style value.
		/// </summary>
		static void n_SetOverlayViewStyle_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Gardadex.Uisettings.BlinkIdUISettings __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Uisettings.BlinkIdUISettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOverlayViewStyle (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setStrings_Lcom_gardadex_fragment_overlay_blinkid_reticleui_ReticleOverlayStrings_;
#pragma warning disable 0169
		static Delegate GetSetStrings_Lcom_gardadex_fragment_overlay_blinkid_reticleui_ReticleOverlayStrings_Handler ()
		{
			if (cb_setStrings_Lcom_gardadex_fragment_overlay_blinkid_reticleui_ReticleOverlayStrings_ == null)
				cb_setStrings_Lcom_gardadex_fragment_overlay_blinkid_reticleui_ReticleOverlayStrings_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStrings_Lcom_gardadex_fragment_overlay_blinkid_reticleui_ReticleOverlayStrings_);
			return cb_setStrings_Lcom_gardadex_fragment_overlay_blinkid_reticleui_ReticleOverlayStrings_;
		}

		static void n_SetStrings_Lcom_gardadex_fragment_overlay_blinkid_reticleui_ReticleOverlayStrings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Gardadex.Uisettings.BlinkIdUISettings __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Uisettings.BlinkIdUISettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The strings argument is borrowed from Java (DoNotTransfer), so the wrapper does not
			// take over Java's reference.
			global::Com.Gardadex.Fragment.Overlay.Blinkid.Reticleui.ReticleOverlayStrings p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Blinkid.Reticleui.ReticleOverlayStrings> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetStrings (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='BlinkIdUISettings']/method[@name='setStrings' and count(parameter)=1 and parameter[1][@type='com.gardadex.fragment.overlay.blinkid.reticleui.ReticleOverlayStrings']]"
		[global::Android.Runtime.Register ("setStrings", "(Lcom/gardadex/fragment/overlay/blinkid/reticleui/ReticleOverlayStrings;)V", "GetSetStrings_Lcom_gardadex_fragment_overlay_blinkid_reticleui_ReticleOverlayStrings_Handler")]
		public virtual unsafe void SetStrings (global::Com.Gardadex.Fragment.Overlay.Blinkid.Reticleui.ReticleOverlayStrings p0)
		{
			const string __id = "setStrings.(Lcom/gardadex/fragment/overlay/blinkid/reticleui/ReticleOverlayStrings;)V";

			var __p = new JniArgumentValue [1];
			// A null strings object becomes a Java null. The KeepAlive call below keeps p0
			// reachable until the Java call completes.
			__p [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __p);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// The interface version takes a general Java object. JavaCast converts it to
		/// ReticleOverlayStrings and forwards it to the virtual SetStrings, so overrides also see
		/// calls made through the interface.
		/// </summary>
		void global::Com.Gardadex.Uisettings.Options.IStringsUIOptions.SetStrings (global::Java.Lang.Object p0)
		{
			SetStrings (Java.Interop.JavaObjectExtensions.JavaCast<global::Com.Gardadex.Fragment.Overlay.Blinkid.Reticleui.ReticleOverlayStrings> (((global::Java.Lang.Object) p0)));
		}

	}
}
