/*
 * Exposes a Java camera-settings object and its nested Builder to managed code through JNI. The
 * settings properties read and write the Java object's fields in place, so a change is seen on the
 * Java side with no copy. A new instance comes from the Builder: construct it, chain Set calls
 * that each forward to Java and wrap the Builder Java returns, then call Build. Build and each Set
 * method also have a static callback and a lazily made delegate, so Java can call into a managed
 * override. Each class resolves its JNI ids through one static member table that all of its
 * instances share.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Fragment.Overlay.Components.Settings {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings']"
	[global::Android.Runtime.Register ("com/microblink/fragment/overlay/components/settings/OverlayCameraSettings", DoNotGenerateAcw=true)]
	public class OverlayCameraSettings : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings']/field[@name='aspectMode']"
		[Register ("aspectMode")]
		public Com.Gardadex.View.CameraAspectMode AspectMode {
			// Reads the Java field on every get, so the result reflects changes made on the Java
			// side; a null field comes back as null.
			get {
				// The id is the field name, a dot, then its JNI type signature, and the member
				// table resolves the field from that pair.
				const string __id = "aspectMode.Lcom/microblink/view/CameraAspectMode;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// The read yields a new local reference; TransferLocalRef lets GetObject take it
				// over and free it, so repeated gets leave no references behind.
				return global::Java.Lang.Object.GetObject<Com.Gardadex.View.CameraAspectMode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "aspectMode.Lcom/microblink/view/CameraAspectMode;";
				// Makes a fresh local reference for the value, IntPtr.Zero for null, so assigning
				// null clears the Java field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// Runs even if the write throws, deleting the temporary local reference;
					// otherwise setters called in a loop would keep adding entries to the JNI
					// local reference table.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings']/field[@name='forceLegacyApi']"
		[Register ("forceLegacyApi")]
		public bool ForceLegacyApi {
			get {
				// Worked id: forceLegacyApi.Z names the field forceLegacyApi with signature Z, the
				// JNI code for boolean.
				const string __id = "forceLegacyApi.Z";
				// Primitive reads return the value itself, so there is no JNI reference to adopt
				// or free.
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			// The boolean is written by value, so unlike the object-typed setters there is no
			// temporary reference and no finally block.
			set {
				const string __id = "forceLegacyApi.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings']/field[@name='isOptimizedForNearScan']"
		[Register ("isOptimizedForNearScan")]
		public bool IsOptimizedForNearScan {
			get {
				// Same boolean field access as ForceLegacyApi, against the field named in this id.
				const string __id = "isOptimizedForNearScan.Z";
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				// Writes the Java field directly; no builder or validation step runs on this path.
				const string __id = "isOptimizedForNearScan.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings']/field[@name='isPinchToZoomAllowed']"
		[Register ("isPinchToZoomAllowed")]
		public bool IsPinchToZoomAllowed {
			get {
				// Boolean field read by value through the shared member table.
				const string __id = "isPinchToZoomAllowed.Z";
				var __v = _members.InstanceFields.GetBooleanValue (__id, this);
				return __v;
			}
			set {
				// The write changes the existing Java object in place.
				const string __id = "isPinchToZoomAllowed.Z";
				_members.InstanceFields.SetValue (__id, this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings']/field[@name='surface']"
		[Register ("surface")]
		public Com.Gardadex.View.Surface.CameraSurface Surface {
			// Same read path as AspectMode: a new local reference taken over by the returned
			// wrapper, null when the Java field is null.
			get {
				const string __id = "surface.Lcom/microblink/view/surface/CameraSurface;";
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<Com.Gardadex.View.Surface.CameraSurface> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "surface.Lcom/microblink/view/surface/CameraSurface;";
				// The temporary reference made here is deleted in the finally block whatever
				// SetValue does.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings']/field[@name='type']"
		[Register ("type")]
		public Com.Gardadex.Hardware.Camera.CameraType Type {
			get {
				const string __id = "type.Lcom/microblink/hardware/camera/CameraType;";
				// The surface type's reference is adopted by GetObject, which may return an
				// existing managed peer for the same Java object.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<Com.Gardadex.Hardware.Camera.CameraType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "type.Lcom/microblink/hardware/camera/CameraType;";
				// A null type becomes IntPtr.Zero and clears the Java field; the local reference
				// is freed below either way.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings']/field[@name='videoResolutionPreset']"
		[Register ("videoResolutionPreset")]
		public Com.Gardadex.Hardware.Camera.VideoResolutionPreset VideoResolutionPreset {
			get {
				const string __id = "videoResolutionPreset.Lcom/microblink/hardware/camera/VideoResolutionPreset;";
				// Object field read; the reference goes to the wrapper returned below.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Java.Lang.Object.GetObject<Com.Gardadex.Hardware.Camera.VideoResolutionPreset> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "videoResolutionPreset.Lcom/microblink/hardware/camera/VideoResolutionPreset;";
				// Same reference handling as the other object setters: create, write, then always
				// delete.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the shared member table, which resolves it
		/// from the class name.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Reports the Java class this wrapper binds to the base Java.Lang.Object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type registered with the member table.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// One table per class, built from the Java class's JNI name; it resolves the field and
		/// method ids that every accessor here uses.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/fragment/overlay/components/settings/OverlayCameraSettings", typeof (OverlayCameraSettings));

		/// <summary>
		/// Handing back the static table makes the base class's JNI calls resolve against this Java
		/// class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used when a Java object already exists, such as a settings object returned by
		/// Builder.Build; it creates no new Java object.
		/// </summary>
		protected OverlayCameraSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']"
		[global::Android.Runtime.Register ("com/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Class handle of the nested Java Builder, separate from the outer class's handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The $ in the JNI name is how Java names the nested Builder class; this table is
			/// separate from the outer one.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder", typeof (Builder));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Wraps an existing Java Builder, as can happen when a Set method's Java result has no
			/// managed peer yet.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/constructor[@name='OverlayCameraSettings.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java Builder already backs this object, so an instance
				// activated from Java does not get a second one.
				if (Handle != IntPtr.Zero)
					return;

				// The three steps keep this order: allocate through GetType() so a subclass gets
				// its own Java class, adopt the local reference as this wrapper's handle, then run
				// the Java no-argument constructor on it.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Delegate for Java-to-managed calls of build, created on first use and kept in this
			/// static field from then on.
			/// </summary>
			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				// Created lazily; JNINativeWrapper wraps n_Build with the runtime's exception
				// handling for calls that arrive over JNI.
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Entry point that Java calls: jnienv is the calling thread's JNI environment and
			/// native__this is the Java Builder receiving the call.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer because the reference belongs to the JNI call, so the wrapper must
				// not delete it.
				global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Calls Build virtually, reaching any override, and hands the result to Java as a
				// new local reference; a null result becomes a Java null.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings;", "GetBuildHandler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings Build ()
			{
				// Method id: the name build, then a JNI signature with empty parentheses for no
				// arguments and the settings object type as the return.
				const string __id = "build.()Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings;";
				try {
					// The null argument pointer stands for an empty argument list.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The returned local reference is taken over by GetObject, giving the caller a
					// settings wrapper whose properties read that Java object.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Same callback pattern as build, but typed for one object argument and an object
			/// return.
			/// </summary>
			static Delegate cb_setAspectMode_Lcom_microblink_view_CameraAspectMode_;
#pragma warning disable 0169
			static Delegate GetSetAspectMode_Lcom_microblink_view_CameraAspectMode_Handler ()
			{
				if (cb_setAspectMode_Lcom_microblink_view_CameraAspectMode_ == null)
					cb_setAspectMode_Lcom_microblink_view_CameraAspectMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAspectMode_Lcom_microblink_view_CameraAspectMode_);
				return cb_setAspectMode_Lcom_microblink_view_CameraAspectMode_;
			}

			/// <summary>
			/// The receiver and the argument are both borrowed from the JNI call, so neither is
			/// transferred; a Java null argument arrives as a null wrapper.
			/// </summary>
			static IntPtr n_SetAspectMode_Lcom_microblink_view_CameraAspectMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Gardadex.View.CameraAspectMode p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.View.CameraAspectMode> (native_p0, JniHandleOwnership.DoNotTransfer);
				// The Builder from the managed method goes back to Java as a new local reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAspectMode (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/method[@name='setAspectMode' and count(parameter)=1 and parameter[1][@type='com.microblink.view.CameraAspectMode']]"
			[Register ("setAspectMode", "(Lcom/microblink/view/CameraAspectMode;)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;", "GetSetAspectMode_Lcom_microblink_view_CameraAspectMode_Handler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder SetAspectMode (global::Com.Gardadex.View.CameraAspectMode p0)
			{
				// Signature: one object parameter of the aspect mode type, returning a Builder.
				const string __id = "setAspectMode.(Lcom/microblink/view/CameraAspectMode;)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;";
				try {
					// One argument slot on the stack, which is why the method is marked unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null mode is sent as a JNI null reference rather than throwing here.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The Java call is virtual, so it dispatches on the Java object's actual
					// class.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// The result wraps whatever Builder the Java method returns; this code does
					// not compare it with the current instance.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps p0 reachable until the Java call returns; only its raw handle was
					// passed, so without this the GC could collect the wrapper mid-call and
					// release the reference Java is reading.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Delegate for Java calls of setForceLegacyApi, made on first request.
			/// </summary>
			static Delegate cb_setForceLegacyApi_Z;
#pragma warning disable 0169
			/// <summary>
			/// The delegate's bool parameter receives the Java boolean as a value.
			/// </summary>
			static Delegate GetSetForceLegacyApi_ZHandler ()
			{
				if (cb_setForceLegacyApi_Z == null)
					cb_setForceLegacyApi_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetForceLegacyApi_Z);
				return cb_setForceLegacyApi_Z;
			}

			/// <summary>
			/// Only the receiver needs a peer lookup, since the boolean arrives by value.
			/// </summary>
			static IntPtr n_SetForceLegacyApi_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetForceLegacyApi (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/method[@name='setForceLegacyApi' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setForceLegacyApi", "(Z)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;", "GetSetForceLegacyApi_ZHandler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder SetForceLegacyApi (bool p0)
			{
				// Signature (Z) means one boolean parameter; the return is the Builder type.
				const string __id = "setForceLegacyApi.(Z)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The boolean goes into the argument slot by value, so the finally block needs
					// no GC.KeepAlive.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Same lazy delegate as the other boolean setters, for setIsOptimizedForNearScan.
			/// </summary>
			static Delegate cb_setIsOptimizedForNearScan_Z;
#pragma warning disable 0169
			static Delegate GetSetIsOptimizedForNearScan_ZHandler ()
			{
				if (cb_setIsOptimizedForNearScan_Z == null)
					cb_setIsOptimizedForNearScan_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetIsOptimizedForNearScan_Z);
				return cb_setIsOptimizedForNearScan_Z;
			}

			/// <summary>
			/// Forwards the Java call to the virtual SetIsOptimizedForNearScan, so an override
			/// runs.
			/// </summary>
			static IntPtr n_SetIsOptimizedForNearScan_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetIsOptimizedForNearScan (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/method[@name='setIsOptimizedForNearScan' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setIsOptimizedForNearScan", "(Z)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;", "GetSetIsOptimizedForNearScan_ZHandler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder SetIsOptimizedForNearScan (bool p0)
			{
				const string __id = "setIsOptimizedForNearScan.(Z)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Value argument; nothing to keep alive.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for setIsPinchToZoomAllowed, created once and reused.
			/// </summary>
			static Delegate cb_setIsPinchToZoomAllowed_Z;
#pragma warning disable 0169
			static Delegate GetSetIsPinchToZoomAllowed_ZHandler ()
			{
				if (cb_setIsPinchToZoomAllowed_Z == null)
					cb_setIsPinchToZoomAllowed_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetIsPinchToZoomAllowed_Z);
				return cb_setIsPinchToZoomAllowed_Z;
			}

			/// <summary>
			/// Borrowed receiver; the boolean is passed straight through.
			/// </summary>
			static IntPtr n_SetIsPinchToZoomAllowed_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetIsPinchToZoomAllowed (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/method[@name='setIsPinchToZoomAllowed' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setIsPinchToZoomAllowed", "(Z)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;", "GetSetIsPinchToZoomAllowed_ZHandler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder SetIsPinchToZoomAllowed (bool p0)
			{
				const string __id = "setIsPinchToZoomAllowed.(Z)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passed by value, like the other boolean setters.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for setSurface, typed for one object argument.
			/// </summary>
			static Delegate cb_setSurface_Lcom_microblink_view_surface_CameraSurface_;
#pragma warning disable 0169
			static Delegate GetSetSurface_Lcom_microblink_view_surface_CameraSurface_Handler ()
			{
				if (cb_setSurface_Lcom_microblink_view_surface_CameraSurface_ == null)
					cb_setSurface_Lcom_microblink_view_surface_CameraSurface_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSurface_Lcom_microblink_view_surface_CameraSurface_);
				return cb_setSurface_Lcom_microblink_view_surface_CameraSurface_;
			}

			/// <summary>
			/// The surface argument is borrowed, and a null one arrives as null.
			/// </summary>
			static IntPtr n_SetSurface_Lcom_microblink_view_surface_CameraSurface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Gardadex.View.Surface.CameraSurface p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.View.Surface.CameraSurface> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSurface (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/method[@name='setSurface' and count(parameter)=1 and parameter[1][@type='com.microblink.view.surface.CameraSurface']]"
			[Register ("setSurface", "(Lcom/microblink/view/surface/CameraSurface;)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;", "GetSetSurface_Lcom_microblink_view_surface_CameraSurface_Handler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder SetSurface (global::Com.Gardadex.View.Surface.CameraSurface p0)
			{
				// Signature: one surface object parameter, returning a Builder.
				const string __id = "setSurface.(Lcom/microblink/view/surface/CameraSurface;)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null surface is sent as a JNI null reference.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Holds the surface wrapper alive until Java has finished with its handle.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Delegate for setType, made on first use.
			/// </summary>
			static Delegate cb_setType_Lcom_microblink_hardware_camera_CameraType_;
#pragma warning disable 0169
			static Delegate GetSetType_Lcom_microblink_hardware_camera_CameraType_Handler ()
			{
				if (cb_setType_Lcom_microblink_hardware_camera_CameraType_ == null)
					cb_setType_Lcom_microblink_hardware_camera_CameraType_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetType_Lcom_microblink_hardware_camera_CameraType_);
				return cb_setType_Lcom_microblink_hardware_camera_CameraType_;
			}

			/// <summary>
			/// Receiver and camera type are both looked up without taking ownership of the
			/// references.
			/// </summary>
			static IntPtr n_SetType_Lcom_microblink_hardware_camera_CameraType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Gardadex.Hardware.Camera.CameraType p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Hardware.Camera.CameraType> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetType (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/method[@name='setType' and count(parameter)=1 and parameter[1][@type='com.microblink.hardware.camera.CameraType']]"
			[Register ("setType", "(Lcom/microblink/hardware/camera/CameraType;)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;", "GetSetType_Lcom_microblink_hardware_camera_CameraType_Handler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder SetType (global::Com.Gardadex.Hardware.Camera.CameraType p0)
			{
				// Signature: one camera type parameter, returning a Builder.
				const string __id = "setType.(Lcom/microblink/hardware/camera/CameraType;)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null becomes a JNI null; otherwise the wrapper's existing handle is passed
					// without a new reference.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the type wrapper reachable for the length of the Java call.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Delegate for setVideoResolutionPreset, made on first use.
			/// </summary>
			static Delegate cb_setVideoResolutionPreset_Lcom_microblink_hardware_camera_VideoResolutionPreset_;
#pragma warning disable 0169
			static Delegate GetSetVideoResolutionPreset_Lcom_microblink_hardware_camera_VideoResolutionPreset_Handler ()
			{
				if (cb_setVideoResolutionPreset_Lcom_microblink_hardware_camera_VideoResolutionPreset_ == null)
					cb_setVideoResolutionPreset_Lcom_microblink_hardware_camera_VideoResolutionPreset_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetVideoResolutionPreset_Lcom_microblink_hardware_camera_VideoResolutionPreset_);
				return cb_setVideoResolutionPreset_Lcom_microblink_hardware_camera_VideoResolutionPreset_;
			}

			/// <summary>
			/// Both references come from the JNI call and stay owned by it.
			/// </summary>
			static IntPtr n_SetVideoResolutionPreset_Lcom_microblink_hardware_camera_VideoResolutionPreset_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Gardadex.Hardware.Camera.VideoResolutionPreset p0 = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Hardware.Camera.VideoResolutionPreset> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetVideoResolutionPreset (p0));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.fragment.overlay.components.settings']/class[@name='OverlayCameraSettings.Builder']/method[@name='setVideoResolutionPreset' and count(parameter)=1 and parameter[1][@type='com.microblink.hardware.camera.VideoResolutionPreset']]"
			[Register ("setVideoResolutionPreset", "(Lcom/microblink/hardware/camera/VideoResolutionPreset;)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;", "GetSetVideoResolutionPreset_Lcom_microblink_hardware_camera_VideoResolutionPreset_Handler")]
			public virtual unsafe global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder SetVideoResolutionPreset (global::Com.Gardadex.Hardware.Camera.VideoResolutionPreset p0)
			{
				// Signature: one resolution preset parameter, returning a Builder.
				const string __id = "setVideoResolutionPreset.(Lcom/microblink/hardware/camera/VideoResolutionPreset;)Lcom/microblink/fragment/overlay/components/settings/OverlayCameraSettings$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Passes the preset's handle as is, or a JNI null for null.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Fragment.Overlay.Components.Settings.OverlayCameraSettings.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the preset wrapper alive until the call returns, matching the other
					// object-typed setters.
					global::System.GC.KeepAlive (p0);
				}
			}

		}
	}
}
