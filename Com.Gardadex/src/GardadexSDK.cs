/*
 * Exposes the static members of the Java class com/gardadex/GardadexSDK to C# over JNI. Each
 * member names its Java method by a name-plus-signature string and converts managed arguments to
 * JNI values: strings and byte arrays become new local references, Java objects pass their handle,
 * and null becomes IntPtr.Zero. It then calls through the shared static _members table and
 * releases the local references in a finally block. Object and string results are wrapped back
 * into managed values that take ownership of the returned local reference. Each license setter has
 * two overloads, one of which also takes a base assets directory path.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']"
	[global::Android.Runtime.Register ("com/gardadex/GardadexSDK", DoNotGenerateAcw=true)]
	public sealed class GardadexSDK : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java class com/gardadex/GardadexSDK, taken from _members. Code that needs
		/// the class reference, not an instance, uses this.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the single static table, so instance and static calls resolve against the same
		/// Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Taken from _members so the class handle matches the class used for method lookup.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Taken from _members so the managed type matches the one _members was built with.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class who owns javaReference,
		/// and instances are made only this way because no public constructor exists.
		/// </summary>
		internal GardadexSDK (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='getApplicationContext' and count(parameter)=0]"
		public static unsafe global::Android.Content.Context ApplicationContext {
			[Register ("getApplicationContext", "()Landroid/content/Context;", "")]
			get {
				// The id is the Java method name, a dot, then the JNI signature;
				// "()Landroid/content/Context;" means no parameters and a Context result.
				const string __id = "getApplicationContext.()Landroid/content/Context;";

				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef hands ownership of the returned local reference to the wrapper,
				// so it must not be deleted here as well.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='getIntentDataTransferMode' and count(parameter)=0]"
		public static unsafe global::Com.Gardadex.Intent.IntentDataTransferMode IntentDataTransferMode {
			[Register ("getIntentDataTransferMode", "()Lcom/gardadex/intent/IntentDataTransferMode;", "")]
			get {
				const string __id = "getIntentDataTransferMode.()Lcom/gardadex/intent/IntentDataTransferMode;";

				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// As in ApplicationContext, the wrapper takes over the local reference returned by
				// the Java getter.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Intent.IntentDataTransferMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setIntentDataTransferMode", "(Lcom/gardadex/intent/IntentDataTransferMode;)V", "")]
			set {
				const string __id = "setIntentDataTransferMode.(Lcom/gardadex/intent/IntentDataTransferMode;)V";
				// A one-slot argument block on the stack; it is only valid during this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value is sent as a Java null through IntPtr.Zero; otherwise the wrapper's
				// raw handle is passed.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
				// Keeps the managed wrapper reachable until the Java call returns, so the GC
				// cannot collect it and release the handle stored in __args mid-call.
				global::System.GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='getNativeLibraryVersionString' and count(parameter)=0]"
		public static unsafe string NativeLibraryVersionString {
			[Register ("getNativeLibraryVersionString", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getNativeLibraryVersionString.()Ljava/lang/String;";

				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Converts the Java string to a managed string and, through TransferLocalRef,
				// releases the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='setLicenseBuffer' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='android.content.Context']]"
		[Register ("setLicenseBuffer", "([BLandroid/content/Context;)V", "")]
		public static unsafe void SetLicenseBuffer (byte[] licenseBuffer, global::Android.Content.Context context)
		{
			const string __id = "setLicenseBuffer.([BLandroid/content/Context;)V";
			// Copies the managed bytes into a new Java byte[] held as a local reference.
			IntPtr native_licenseBuffer = JNIEnv.NewArray (licenseBuffer);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_licenseBuffer);
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Slot order must match the signature "([BLandroid/content/Context;)V": byte array
				// first, Context second.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				if (licenseBuffer != null) {
					// Copies the Java array back into licenseBuffer, so any change the Java side
					// made shows to the caller; for example a 3-byte buffer {1,2,3} that Java
					// overwrote with zeros comes back as {0,0,0}.
					JNIEnv.CopyArray (native_licenseBuffer, licenseBuffer);
					// Deletes the array's local reference only after the copy-back, which still
					// reads it.
					JNIEnv.DeleteLocalRef (native_licenseBuffer);
					global::System.GC.KeepAlive (licenseBuffer);
					global::System.GC.KeepAlive (context);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='setLicenseBuffer' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.content.Context']]"
		[Register ("setLicenseBuffer", "([BLjava/lang/String;Landroid/content/Context;)V", "")]
		public static unsafe void SetLicenseBuffer (byte[] licenseBuffer, string baseAssetsDirectoryPath, global::Android.Content.Context context)
		{
			const string __id = "setLicenseBuffer.([BLjava/lang/String;Landroid/content/Context;)V";
			IntPtr native_licenseBuffer = JNIEnv.NewArray (licenseBuffer);
			// Creates a Java string local reference for the path; it is released in finally.
			IntPtr native_baseAssetsDirectoryPath = JNIEnv.NewString (baseAssetsDirectoryPath);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_licenseBuffer);
				__args [1] = new JniArgumentValue (native_baseAssetsDirectoryPath);
				__args [2] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// The array copy-back and release depend on licenseBuffer being non-null, while
				// the path string and the keep-alives below run on every exit.
				if (licenseBuffer != null) {
					JNIEnv.CopyArray (native_licenseBuffer, licenseBuffer);
					JNIEnv.DeleteLocalRef (native_licenseBuffer);
				}
				// Released whether or not the Java call threw.
				JNIEnv.DeleteLocalRef (native_baseAssetsDirectoryPath);
				// Both managed arguments are kept alive until the call and copy-back are over.
				global::System.GC.KeepAlive (licenseBuffer);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='setLicenseFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[Register ("setLicenseFile", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
		public static unsafe void SetLicenseFile (string licenseFilePath, global::Android.Content.Context context)
		{
			const string __id = "setLicenseFile.(Ljava/lang/String;Landroid/content/Context;)V";
			// Java strings are immutable, so unlike the buffer overloads there is no copy-back,
			// only a release.
			IntPtr native_licenseFilePath = JNIEnv.NewString (licenseFilePath);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_licenseFilePath);
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Arguments are laid out in signature order: path, then Context.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_licenseFilePath);
				// Only context needs a keep-alive; the string already lives as its own Java local
				// reference.
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='setLicenseFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.content.Context']]"
		[Register ("setLicenseFile", "(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", "")]
		public static unsafe void SetLicenseFile (string licenseFilePath, string baseAssetsDirectoryPath, global::Android.Content.Context context)
		{
			const string __id = "setLicenseFile.(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V";
			// Both strings become separate local references, each deleted in finally.
			IntPtr native_licenseFilePath = JNIEnv.NewString (licenseFilePath);
			IntPtr native_baseAssetsDirectoryPath = JNIEnv.NewString (baseAssetsDirectoryPath);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_licenseFilePath);
				__args [1] = new JniArgumentValue (native_baseAssetsDirectoryPath);
				__args [2] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Slots follow the signature: license path, base assets path, Context.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_licenseFilePath);
				// Both local references are deleted even when the call throws.
				JNIEnv.DeleteLocalRef (native_baseAssetsDirectoryPath);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='setLicenseKey' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[Register ("setLicenseKey", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
		public static unsafe void SetLicenseKey (string licenseKey, global::Android.Content.Context context)
		{
			const string __id = "setLicenseKey.(Ljava/lang/String;Landroid/content/Context;)V";
			// The key travels as a Java string local reference and is deleted in finally.
			IntPtr native_licenseKey = JNIEnv.NewString (licenseKey);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_licenseKey);
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Slots follow the signature: key, then Context.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_licenseKey);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='setLicenseKey' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.content.Context']]"
		[Register ("setLicenseKey", "(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", "")]
		public static unsafe void SetLicenseKey (string licenseKey, string baseAssetsDirectoryPath, global::Android.Content.Context context)
		{
			const string __id = "setLicenseKey.(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V";
			// Key and path are separate local references, each released in finally.
			IntPtr native_licenseKey = JNIEnv.NewString (licenseKey);
			IntPtr native_baseAssetsDirectoryPath = JNIEnv.NewString (baseAssetsDirectoryPath);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_licenseKey);
				__args [1] = new JniArgumentValue (native_baseAssetsDirectoryPath);
				__args [2] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Slots follow the signature: key, base assets path, Context.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_licenseKey);
				JNIEnv.DeleteLocalRef (native_baseAssetsDirectoryPath);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex']/class[@name='GardadexSDK']/method[@name='setShowTimeLimitedLicenseWarning' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setShowTimeLimitedLicenseWarning", "(Z)V", "")]
		public static unsafe void SetShowTimeLimitedLicenseWarning (bool show)
		{
			// "(Z)V" means a single boolean parameter and no return value.
			const string __id = "setShowTimeLimitedLicenseWarning.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is packed as a JNI boolean; no reference is created, so nothing needs
			// releasing.
			__args [0] = new JniArgumentValue (show);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		}

		/// <summary>
		/// Built from the JNI class name and the managed type; each member above resolves its Java
		/// methods through it, and class_ref and ThresholdClass read its class handle.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/GardadexSDK", typeof (GardadexSDK));
	}
}
