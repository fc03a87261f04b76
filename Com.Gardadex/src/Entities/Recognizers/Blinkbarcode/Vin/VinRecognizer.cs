/*
 * Wraps a Java recognizer with no settings of its own, so configuration amounts to constructing
 * it. Its nested Result exposes a single Vin string plus the Java toString text. Both types
 * resolve Java members through their own cached _members tables and store no managed state beyond
 * the peer handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkbarcode.Vin {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.vin']/class[@name='VinRecognizer']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/vin/VinRecognizer", DoNotGenerateAcw=true)]
	public sealed partial class VinRecognizer : global::Com.Gardadex.Entities.Recognizers.Recognizer {
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Makes base-class JNI calls resolve against this Java class rather than the parent
			// Recognizer.
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal static IntPtr class_ref {
			get {
				// JNI class handle owned by _members; callers must not release it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java recognizer; the transfer value decides ownership of
		/// javaReference.
		/// </summary>
		internal VinRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.vin']/class[@name='VinRecognizer']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// Reads the static CREATOR field on each access and hands the local reference to
				// the returned wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Declared after the members that use it; this is harmless because it is only read when
		/// those members run.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/vin/VinRecognizer", typeof (VinRecognizer));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.vin']/class[@name='VinRecognizer']/constructor[@name='VinRecognizer' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe VinRecognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java instance is bound, so the constructor
			// returns without creating another.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The handle is bound between StartCreateInstance and FinishCreateInstance so the
			// no-argument Java constructor completes on an object already mapped to this peer.
			base.SetHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.vin']/class[@name='VinRecognizer']/nested-class[@name='Result']"
		[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/vin/VinRecognizer$Result", DoNotGenerateAcw=true)]
		public sealed partial class Result : global::Com.Gardadex.Entities.Recognizers.Recognizer.Result {
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Points base-class JNI dispatch at the nested Result table.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.vin']/class[@name='VinRecognizer']/nested-class[@name='Result']/field[@name='CREATOR']"
			[Register ("CREATOR")]
			public static new global::Android.OS.IParcelableCreator Creator {
				get {
					// Hides the inherited Creator with the nested Java class's own CREATOR.
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.vin']/class[@name='VinRecognizer']/nested-class[@name='Result']/method[@name='getVin' and count(parameter)=0]"
			public unsafe string Vin {
				[Register ("getVin", "()Ljava/lang/String;", "")]
				get {
					// Calls getVin on each read, converts the Java string and releases the local
					// reference; a null Java string gives null.
					return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getVin.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/vin/VinRecognizer$Result", typeof (VinRecognizer.Result));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.vin']/class[@name='VinRecognizer']/nested-class[@name='Result']/method[@name='toString' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "")]
			public override sealed unsafe string ToString ()
			{
				// Returns the Java result's own toString text.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("toString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
