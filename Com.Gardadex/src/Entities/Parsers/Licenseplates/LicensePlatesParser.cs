/*
 * Wraps a sealed Java parser whose Result carries a license plate string. The public constructor
 * creates a fresh Java parser, and ClearResult and ConsumeResult forward to the Java methods of
 * the same name. Both the parser and its Result expose the Java Parcelable CREATOR, so Android
 * code can rebuild them from a Parcel. Results hold no managed state: each getter calls into Java
 * again.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Parsers.Licenseplates;

[global::Android.Runtime.Register ("com/gardadex/entities/parsers/licenseplates/LicensePlatesParser", DoNotGenerateAcw=true)]
public sealed partial class LicensePlatesParser : global::Com.Gardadex.Entities.Parsers.Parser {
	[global::Android.Runtime.Register ("CREATOR")]
	public static global::Android.OS.IParcelableCreator? Creator {
		get {
			// Reads the Java static CREATOR field on every access and wraps it as an
			// IParcelableCreator.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/entities/parsers/licenseplates/LicensePlatesParser$Result", DoNotGenerateAcw=true)]
	public sealed partial class Result : global::Com.Gardadex.Entities.Parsers.Parser.Result {
		[global::Android.Runtime.Register ("CREATOR")]
		public static new global::Android.OS.IParcelableCreator? Creator {
			get {
				// Hides the base Result's Creator so this type returns the CREATOR declared on
				// LicensePlatesParser$Result.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Internal: results are only wrapped from Java objects, never constructed from C#.
		/// </summary>
		internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Lookup table for the nested Result class; LicensePlateString and ToString resolve
		/// through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/licenseplates/LicensePlatesParser$Result", typeof (Result));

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

		public unsafe string LicensePlateString {
			[global::Android.Runtime.Register ("getLicensePlateString", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getLicensePlateString.()Ljava/lang/String;";

				// Nonvirtual call to getLicensePlateString, converted to a managed string and the
				// local reference released by GetString.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "")]
		public override sealed unsafe string ToString ()
		{
			const string __id = "toString.()Ljava/lang/String;";

			// Forwards to the Java toString, so the managed text matches what Java prints for this
			// result.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

	}

	/// <summary>
	/// Lookup table for the parser class, used by the constructor and by each forwarded method.
	/// </summary>
	internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/licenseplates/LicensePlatesParser", typeof (LicensePlatesParser));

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
	/// Wraps an existing Java parser handle, for example one returned from Java.
	/// </summary>
	internal LicensePlatesParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe LicensePlatesParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// If the base constructor already bound a Java object to this wrapper, creating a second
		// one would orphan it, so the constructor stops here.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		const string __id = "()V";

		// Produces the Java object for the no-argument constructor; SetHandle must bind it before
		// FinishCreateInstance so the Java constructor runs on an object already mapped to this
		// wrapper.
		var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
		SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	[global::Android.Runtime.Register ("clearResult", "()V", "")]
	public sealed override unsafe void ClearResult ()
	{
		const string __id = "clearResult.()V";

		// Nonvirtual forward to Java clearResult; sealed, so subclasses cannot change it.
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
	}

	[global::Android.Runtime.Register ("consumeResult", "(Lcom/gardadex/entities/parsers/licenseplates/LicensePlatesParser$Result;)V", "")]
	public unsafe void ConsumeResult (global::Com.Gardadex.Entities.Parsers.Licenseplates.LicensePlatesParser.Result? p0)
	{
		const string __id = "consumeResult.(Lcom/gardadex/entities/parsers/licenseplates/LicensePlatesParser$Result;)V";
		var __args = stackalloc JniArgumentValue [1];
		// A null result is sent to Java as a null reference.
		__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		// Keeps the managed wrapper reachable until Java returns, so its handle is not released
		// while Java still uses it.
		global::System.GC.KeepAlive (p0);
	}

}
