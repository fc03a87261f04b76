/*
 * Wraps a sealed Java top-up parser whose Result carries a top-up string, plus the settings that
 * shape how the parser treats a prefix. Settings go straight to the Java object through setters,
 * with no managed copy kept. ShouldAllowNoPrefix and ShouldReturnCodeWithoutPrefix read two of
 * those flags back from Java. Construction, result clearing and consuming, and the Parcelable
 * CREATOR follow the same JNI forwarding pattern as the other parser wrappers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Parsers.Topup;

[global::Android.Runtime.Register ("com/gardadex/entities/parsers/topup/TopUpParser", DoNotGenerateAcw=true)]
public sealed partial class TopUpParser : global::Com.Gardadex.Entities.Parsers.Parser {
	[global::Android.Runtime.Register ("CREATOR")]
	public static global::Android.OS.IParcelableCreator? Creator {
		get {
			// Reads the Java static CREATOR field on every access.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/entities/parsers/topup/TopUpParser$Result", DoNotGenerateAcw=true)]
	public sealed partial class Result : global::Com.Gardadex.Entities.Parsers.Parser.Result {
		[global::Android.Runtime.Register ("CREATOR")]
		public static new global::Android.OS.IParcelableCreator? Creator {
			get {
				// Hides the base Result's Creator with the one declared on TopUpParser$Result.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Internal: results are only wrapped from Java objects.
		/// </summary>
		internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/topup/TopUpParser$Result", typeof (Result));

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

		public unsafe string TopUp {
			[global::Android.Runtime.Register ("getTopUp", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getTopUp.()Ljava/lang/String;";

				// Nonvirtual call to getTopUp; GetString converts the Java string and releases its
				// local reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "")]
		public override sealed unsafe string ToString ()
		{
			const string __id = "toString.()Ljava/lang/String;";

			// Forwards to the Java toString so managed and Java text agree.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}

	/// <summary>
	/// Lookup table for the parser class shared by the constructor and all forwarded methods.
	/// </summary>
	internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/topup/TopUpParser", typeof (TopUpParser));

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
	/// Wraps an existing Java parser handle handed over from Java.
	/// </summary>
	internal TopUpParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe TopUpParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// Returns early when a Java object is already bound, so the constructor never creates a
		// second Java parser.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		const string __id = "()V";

		// Creates the Java object, binds it to this wrapper and then completes the Java
		// constructor; binding first means the Java object maps to this wrapper while its
		// constructor runs.
		var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	[global::Android.Runtime.Register ("clearResult", "()V", "")]
	public sealed override unsafe void ClearResult ()
	{
		const string __id = "clearResult.()V";

		// Nonvirtual forward; the override is sealed, so no subclass can replace it.
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
	}

	[global::Android.Runtime.Register ("consumeResult", "(Lcom/gardadex/entities/parsers/topup/TopUpParser$Result;)V", "")]
	public unsafe void ConsumeResult (global::Com.Gardadex.Entities.Parsers.Topup.TopUpParser.Result? p0)
	{
		const string __id = "consumeResult.(Lcom/gardadex/entities/parsers/topup/TopUpParser$Result;)V";
		var __args = stackalloc JniArgumentValue [1];
		// A null argument is passed to Java as a null reference.
		__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		// Holds the wrapper alive across the Java call so its handle stays valid until Java
		// returns.
		global::System.GC.KeepAlive (p0);
	}

	[global::Android.Runtime.Register ("setAllowNoPrefix", "(Z)V", "")]
	public unsafe void SetAllowNoPrefix (bool p0)
	{
		const string __id = "setAllowNoPrefix.(Z)V";
		var __args = stackalloc JniArgumentValue [1];
		// The managed bool is passed to Java as a boolean.
		__args [0] = new JniArgumentValue (p0);
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
	}

	[global::Android.Runtime.Register ("setPrefixAndUssdCodeLength", "(Ljava/lang/String;I)V", "")]
	public unsafe void SetPrefixAndUssdCodeLength (string? p0, int p1)
	{
		const string __id = "setPrefixAndUssdCodeLength.(Ljava/lang/String;I)V";
		// Both values travel in one call: the string becomes a Java local reference and the int is
		// passed as a Java int.
		IntPtr native_p0 = JNIEnv.NewString (p0);
		try {
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		} finally {
			// Frees the string's local reference even if the Java setter throws.
			JNIEnv.DeleteLocalRef (native_p0);
		}
	}

	[global::Android.Runtime.Register ("setReturnCodeWithoutPrefix", "(Z)V", "")]
	public unsafe void SetReturnCodeWithoutPrefix (bool p0)
	{
		const string __id = "setReturnCodeWithoutPrefix.(Z)V";
		var __args = stackalloc JniArgumentValue [1];
		// Sets the Java flag that ShouldReturnCodeWithoutPrefix reads back.
		__args [0] = new JniArgumentValue (p0);
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
	}

	[global::Android.Runtime.Register ("setTopUpPreset", "(Lcom/gardadex/entities/parsers/topup/TopUpPreset;)V", "")]
	public unsafe void SetTopUpPreset (global::Com.Gardadex.Entities.Parsers.Topup.TopUpPreset? p0)
	{
		const string __id = "setTopUpPreset.(Lcom/gardadex/entities/parsers/topup/TopUpPreset;)V";
		var __args = stackalloc JniArgumentValue [1];
		// A null preset is passed to Java as a null reference.
		__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		// Keeps the preset wrapper alive until the Java setter has returned.
		global::System.GC.KeepAlive (p0);
	}

	[global::Android.Runtime.Register ("shouldAllowNoPrefix", "()Z", "")]
	public unsafe bool ShouldAllowNoPrefix ()
	{
		const string __id = "shouldAllowNoPrefix.()Z";

		// Reads the flag set by SetAllowNoPrefix from the Java object on every call.
		var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		return __rm;
	}

	[global::Android.Runtime.Register ("shouldReturnCodeWithoutPrefix", "()Z", "")]
	public unsafe bool ShouldReturnCodeWithoutPrefix ()
	{
		const string __id = "shouldReturnCodeWithoutPrefix.()Z";

		// Reads the flag set by SetReturnCodeWithoutPrefix from the Java object on every call.
		var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		return __rm;
	}

}
