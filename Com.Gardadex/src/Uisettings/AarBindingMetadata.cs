/*
 * Exposes two Java classes to managed code through JNI: a concrete document UI settings class and
 * an abstract settings base class, plus an internal invoker for the abstract class. Each class
 * holds a static peer-member table keyed by its Java class name, and every managed call reaches
 * Java by passing a "name.signature" id string to that table. Java calls back into managed
 * overrides through static n_ methods, whose delegates are built on first request by the
 * Get…Handler methods named in the Register attributes. The public constructors first check
 * whether a Java object is already attached, and only then create one in a fixed start, bind,
 * finish order. UISettingsInvoker is the concrete type used to wrap a Java object of the abstract
 * class, and it forwards getTargetActivity to whatever Java class the object really is.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentUISettings']"
	[global::Android.Runtime.Register("com/gardadex/uisettings/DocumentUISettings", DoNotGenerateAcw=true)]
	public class DocumentUISettings : global::Com.Gardadex.Uisettings.BaseBlinkIdUiSettings, global::Com.Gardadex.Uisettings.Options.IStringsUIOptions, global::Com.Gardadex.Uisettings.Options.IStyleUIOptions {

		/// <summary>
		/// `new` hides the base class's table, so method ids used in this class resolve against the
		/// DocumentUISettings Java class and not its parent.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/uisettings/DocumentUISettings", typeof (DocumentUISettings));

		/// <summary>
		/// Raw JNI class reference for DocumentUISettings, read from the peer table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own table makes the shared base-class invocation code look up
		/// members on this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class and managed type reported here let the base-class machinery compare them
		/// with the instance's actual runtime type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether this wrapper takes
		/// ownership of that JNI reference.
		/// </summary>
		protected DocumentUISettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentUISettings']/constructor[@name='DocumentUISettings' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register (".ctor", "(Landroid/content/Intent;)V", "")]
		public unsafe DocumentUISettings (global::Android.Content.Intent p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached by the time the base constructor returns, no
			// second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null intent is sent as a null JNI reference. The cast to Java.Lang.Object reaches
			// the Handle property.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The signature string selects the Java constructor that takes an Intent, and the
			// runtime type is passed so that a managed subclass gets a matching Java instance.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Intent;)V", ((object) this).GetType (), __args);
			// The wrapper takes ownership of the new local reference before FinishCreateInstance
			// runs. That order binds this managed object to the Java object before construction
			// completes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Intent;)V", this, __args);
			// Keeps p0 reachable until the Java constructor has returned, so its handle stays
			// valid during the call.
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentUISettings']/constructor[@name='DocumentUISettings' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.recognizers.RecognizerBundle']]"
		[Register (".ctor", "(Lcom/gardadex/entities/recognizers/RecognizerBundle;)V", "")]
		public unsafe DocumentUISettings (global::Com.Gardadex.Entities.Recognizers.RecognizerBundle p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same start, bind, finish sequence as the Intent constructor. The signature string
			// here selects the Java constructor that takes a RecognizerBundle.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/gardadex/entities/recognizers/RecognizerBundle;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/gardadex/entities/recognizers/RecognizerBundle;)V", this, __args);
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Delegate for the getTargetActivity callback. It is built by the handler method below and
		/// then reused.
		/// </summary>
		static Delegate cb_getTargetActivity;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on TargetActivity. It creates the delegate on the first
		/// call and returns the cached one after that.
		/// </summary>
		static Delegate GetGetTargetActivityHandler ()
		{
			if (cb_getTargetActivity == null)
				cb_getTargetActivity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTargetActivity);
			return cb_getTargetActivity;
		}

		/// <summary>
		/// Entry point when Java calls getTargetActivity. It finds the managed wrapper without
		/// taking ownership of the incoming reference, reads the possibly overridden property, and
		/// returns a local reference to Java.
		/// </summary>
		static IntPtr n_GetTargetActivity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Uisettings.DocumentUISettings __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Uisettings.DocumentUISettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TargetActivity);
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the abstract base property by calling the Java getter with virtual dispatch.
		/// </summary>
		public override unsafe global::Java.Lang.Class TargetActivity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentUISettings']/method[@name='getTargetActivity' and count(parameter)=0]"
			[Register ("getTargetActivity", "()Ljava/lang/Class;", "GetGetTargetActivityHandler")]
			get {
				const string __id = "getTargetActivity.()Ljava/lang/Class;";
			
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the local reference returned by JNI to the Class wrapper,
				// which then owns it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the setOverlayViewStyle callback from Java.
		/// </summary>
		static Delegate cb_setOverlayViewStyle_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once and reuses it afterwards.
		/// </summary>
		static Delegate GetSetOverlayViewStyle_IHandler ()
		{
			if (cb_setOverlayViewStyle_I == null)
				cb_setOverlayViewStyle_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOverlayViewStyle_I);
			return cb_setOverlayViewStyle_I;
		}

		/// <summary>
		/// Java-to-managed entry point that routes the int argument to the managed
		/// SetOverlayViewStyle, so a managed override runs.
		/// </summary>
		static void n_SetOverlayViewStyle_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Gardadex.Uisettings.DocumentUISettings __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Uisettings.DocumentUISettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetOverlayViewStyle (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentUISettings']/method[@name='setOverlayViewStyle' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setOverlayViewStyle", "(I)V", "GetSetOverlayViewStyle_IHandler")]
		public virtual unsafe void SetOverlayViewStyle (int p0)
		{
			const string __id = "setOverlayViewStyle.(I)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Virtual dispatch lets an override of setOverlayViewStyle in a Java or managed
			// subclass take effect.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for the setStrings callback from Java.
		/// </summary>
		static Delegate cb_setStrings_Lcom_gardadex_fragment_overlay_blinkid_document_DocumentOverlayStrings_;
#pragma warning disable 0169
		static Delegate GetSetStrings_Lcom_gardadex_fragment_overlay_blinkid_document_DocumentOverlayStrings_Handler ()
		{
			if (cb_setStrings_Lcom_gardadex_fragment_overlay_blinkid_document_DocumentOverlayStrings_ == null)
				cb_setStrings_Lcom_gardadex_fragment_overlay_blinkid_document_DocumentOverlayStrings_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStrings_Lcom_gardadex_fragment_overlay_blinkid_document_DocumentOverlayStrings_);
			return cb_setStrings_Lcom_gardadex_fragment_overlay_blinkid_document_DocumentOverlayStrings_;
		}

		/// <summary>
		/// Wraps both incoming references without owning them, then calls the managed SetStrings.
		/// </summary>
		static void n_SetStrings_Lcom_gardadex_fragment_overlay_blinkid_document_DocumentOverlayStrings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Gardadex.Uisettings.DocumentUISettings __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Uisettings.DocumentUISettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Gardadex.Fragment.Overlay.Blinkid.Document.DocumentOverlayStrings p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Blinkid.Document.DocumentOverlayStrings> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetStrings (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='DocumentUISettings']/method[@name='setStrings' and count(parameter)=1 and parameter[1][@type='com.gardadex.fragment.overlay.blinkid.document.DocumentOverlayStrings']]"
		[Register ("setStrings", "(Lcom/gardadex/fragment/overlay/blinkid/document/DocumentOverlayStrings;)V", "GetSetStrings_Lcom_gardadex_fragment_overlay_blinkid_document_DocumentOverlayStrings_Handler")]
		public virtual unsafe void SetStrings (global::Com.Gardadex.Fragment.Overlay.Blinkid.Document.DocumentOverlayStrings p0)
		{
			const string __id = "setStrings.(Lcom/gardadex/fragment/overlay/blinkid/document/DocumentOverlayStrings;)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null strings object is sent as a null JNI reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Keeps p0 alive until the Java call has returned.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// The interface takes any Java object. JavaCast converts it to DocumentOverlayStrings by
		/// its Java type before calling the typed overload.
		/// </summary>
		void global::Com.Gardadex.Uisettings.Options.IStringsUIOptions.SetStrings (global::Java.Lang.Object p0)
		{
			SetStrings (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Com.Gardadex.Fragment.Overlay.Blinkid.Document.DocumentOverlayStrings> (p0));
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='UISettings']"
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Name should match name used by the Java Class.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Resulting from java type-parameter.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Naming", "CA1716:Identifiers should not match keywords", MessageId = "extends")]
	[global::Android.Runtime.Register ("com/gardadex/uisettings/UISettings", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"ScanOverlayType extends com.gardadex.fragment.overlay.ScanningOverlay"})]
	public abstract class UISettings : global::Java.Lang.Object {
		// Peer table for the abstract Java class. All method ids in UISettings resolve through it.
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/uisettings/UISettings", typeof (UISettings));

		// JNI class reference for the abstract UISettings class.
		internal static new IntPtr class_ref {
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

		// Wrapping constructor, used by UISettingsInvoker and by subclasses to adopt an existing
		// Java object.
		protected UISettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='UISettings']/constructor[@name='UISettings' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe UISettings ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			// The "()V" signature selects the Java constructor with no parameters. No arguments
			// are passed, so null stands in for the argument array.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Both accessors use nonvirtual calls and name no callback handler, so they always run the
		// Java methods declared on UISettings. Overrides in subclasses are not reached through
		// this property.
		public unsafe int ActivityTheme {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='UISettings']/method[@name='getActivityTheme' and count(parameter)=0]"
			[Register ("getActivityTheme", "()I", "")]
			get {
				const string __id = "getActivityTheme.()I";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='UISettings']/method[@name='setActivityTheme' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setActivityTheme", "(I)V", "")]
			set {
				const string __id = "setActivityTheme.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Cached delegate for the abstract getTargetActivity. It lets Java callers reach a managed
		// subclass's implementation.
		static Delegate cb_getTargetActivity;
#pragma warning disable 0169
		// Builds the delegate once and reuses it afterwards.
		static Delegate GetGetTargetActivityHandler ()
		{
			if (cb_getTargetActivity == null)
				cb_getTargetActivity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTargetActivity);
			return cb_getTargetActivity;
		}

		// Wraps the Java receiver without taking ownership, reads the managed TargetActivity, and
		// returns it to Java as a local reference.
		static IntPtr n_GetTargetActivity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Gardadex.Uisettings.UISettings __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Uisettings.UISettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.TargetActivity);
		}
#pragma warning restore 0169

		// Like ActivityTheme, this property uses nonvirtual calls and has no callback, so it
		// always runs the UISettings implementations of the getter and setter.
		public unsafe bool UsingFlagSecure {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='UISettings']/method[@name='getUsingFlagSecure' and count(parameter)=0]"
			[Register ("getUsingFlagSecure", "()Z", "")]
			get {
				const string __id = "getUsingFlagSecure.()Z";
			
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='UISettings']/method[@name='setUsingFlagSecure' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setUsingFlagSecure", "(Z)V", "")]
			set {
				const string __id = "setUsingFlagSecure.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Cached delegate so that Java calls to saveToIntent can run a managed override.
		static Delegate cb_saveToIntent_Landroid_content_Intent_;
#pragma warning disable 0169
		// Builds the delegate once and reuses it afterwards.
		static Delegate GetSaveToIntent_Landroid_content_Intent_Handler ()
		{
			if (cb_saveToIntent_Landroid_content_Intent_ == null)
				cb_saveToIntent_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveToIntent_Landroid_content_Intent_);
			return cb_saveToIntent_Landroid_content_Intent_;
		}

		// Wraps both references without taking ownership, then calls the managed SaveToIntent.
		static void n_SaveToIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Gardadex.Uisettings.UISettings __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Uisettings.UISettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SaveToIntent (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='UISettings']/method[@name='saveToIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("saveToIntent", "(Landroid/content/Intent;)V", "GetSaveToIntent_Landroid_content_Intent_Handler")]
		public virtual unsafe void SaveToIntent (global::Android.Content.Intent p0)
		{
			const string __id = "saveToIntent.(Landroid/content/Intent;)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null intent is sent as a null JNI reference. The cast to Java.Lang.Object reaches
			// Handle.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Uses virtual dispatch because saveToIntent is overridable, as its callback handler
			// shows.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.uisettings']/class[@name='UISettings']/method[@name='setCameraSettings' and count(parameter)=1 and parameter[1][@type='com.gardadex.uisettings.CameraSettings']]"
		[Register ("setCameraSettings", "(Lcom/gardadex/uisettings/CameraSettings;)V", "")]
		public unsafe void SetCameraSettings (global::Com.Gardadex.Uisettings.CameraSettings p0)
		{
			// Not virtual and without a handler, so this always calls the UISettings Java method
			// directly.
			const string __id = "setCameraSettings.(Lcom/gardadex/uisettings/CameraSettings;)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null camera settings object is sent as a null JNI reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Subclasses must supply this property. The handler named here routes Java calls to the
		// managed implementation.
		public abstract global::Java.Lang.Class TargetActivity {
			[global::Android.Runtime.Register ("getTargetActivity", "()Ljava/lang/Class;", "GetGetTargetActivityHandler")]
			get;
		}

	}

	/// <summary>
	/// Registered under the same Java class name as UISettings, so it can wrap a Java UISettings
	/// object whose concrete class has no managed counterpart.
	/// </summary>
	[global::Android.Runtime.Register ("com/gardadex/uisettings/UISettings", DoNotGenerateAcw=true)]
	internal class UISettingsInvoker : UISettings {
		/// <summary>
		/// Adopts the given Java handle, and transfer decides ownership.
		/// </summary>
		public UISettingsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// This table is keyed to the invoker's own type, so its calls resolve against the abstract
		/// Java class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/uisettings/UISettings", typeof (UISettingsInvoker));

		/// <summary>
		/// Returning this table makes the base-class invocation code look up members through the
		/// invoker's table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the invoker's managed type to the base-class machinery.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Supplies the abstract property by calling into Java. The implementation that runs is the
		/// one defined by the wrapped object's real Java class.
		/// </summary>
		public override unsafe global::Java.Lang.Class TargetActivity {
			[Register ("getTargetActivity", "()Ljava/lang/Class;", "GetGetTargetActivityHandler")]
			get {
				const string __id = "getTargetActivity.()Ljava/lang/Class;";
			
				// The abstract-method call dispatches on the Java object's runtime class, because
				// UISettings itself has no body for getTargetActivity.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The returned Class wrapper takes ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
