/*
 * Makes a Java class's build constants and its object available to managed Android code. The
 * constants are compile-time values, so callers get them without calling into Java. The static
 * peer members, handle properties and constructors let the runtime either wrap an existing Java
 * object or create a new one.
 */
namespace Com.Garralin.Sdk
{
    [global::Android.Runtime.Register("com/garralin/sdk/BuildConfig", DoNotGenerateAcw=true)]
    public sealed class BuildConfig : global::Java.Lang.Object {
                		/// <java-name>
		/// APPLICATION_ID
		/// </java-name>
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.garralin.sdk";

		/// <java-name>
		/// BUILD_TYPE
		/// </java-name>
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";

		/// <java-name>
		/// Biometric_Keystore_KeyName
		/// </java-name>
		[global::Android.Runtime.Register ("Biometric_Keystore_KeyName")]
		public const string BiometricKeystoreKeyName = (string) "biometric_key";

		/// <java-name>
		/// DEBUG
		/// </java-name>
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = (bool) false;

		/// <java-name>
		/// FLAVOR
		/// </java-name>
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = (string) "";

		/// <java-name>
		/// VERSION_CODE
		/// </java-name>
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = (int) 1;

		/// <java-name>
		/// VERSION_NAME
		/// </java-name>
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = (string) "1.18";

		/// <summary>
		/// Links the JNI class name to this managed type. Every handle property and constructor
		/// below resolves the Java class and its constructor through this one shared instance, so
		/// the name must match the one in the Register attribute.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/garralin/sdk/BuildConfig", typeof (BuildConfig));

		internal static global::System.IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists; transfer
		/// tells the wrapper whether it takes over the given reference.
		/// </summary>
		internal BuildConfig (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig ()
			: base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle is already bound when a subclass or the runtime has created the Java
			// object, so a second one must not be made.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// The no-argument Java constructor is named by its "()V" signature.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle is bound between the two creation calls, so FinishCreateInstance works on
			// a wrapper that already owns the new local reference.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
    }
}
