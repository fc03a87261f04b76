/*
 * Wraps a Java recognizer dedicated to PDF417 as a JNI peer, forwarding three boolean settings and
 * a no-argument constructor to the Java object through one shared _members table. Unlike the
 * general barcode recognizer, it has no per-format switches. Its nested Result exposes the same
 * barcode type, string, raw bytes and uncertainty accessors, each fetched from Java on demand.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkbarcode.Pdf417 {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/pdf417/Pdf417Recognizer", DoNotGenerateAcw=true)]
	public sealed partial class Pdf417Recognizer : global::Com.Gardadex.Entities.Recognizers.Recognizer {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// Reads the static CREATOR field from Java on every access and passes ownership of
				// the local reference to the returned wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Caches the JNI class and member IDs for this recognizer. Members look themselves up by
		/// exact "name.signature" strings, so a typo surfaces only when that member is first
		/// called.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/pdf417/Pdf417Recognizer", typeof (Pdf417Recognizer));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Makes base-class JNI calls use this type's table rather than the parent
			// Recognizer's.
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType both come from _members, letting the runtime tell
			// exactly this bound type from anything derived from it.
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
		/// Getter and setter map to isNullQuietZoneAllowed and setNullQuietZoneAllowed on the Java
		/// object. Nothing is stored in managed memory, so the getter always reports the Java-side
		/// value.
		/// </summary>
		public unsafe bool NullQuietZoneAllowed {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/method[@name='isNullQuietZoneAllowed' and count(parameter)=0]"
			[Register ("isNullQuietZoneAllowed", "()Z", "")]
			get {
				const string __id = "isNullQuietZoneAllowed.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/method[@name='setNullQuietZoneAllowed' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setNullQuietZoneAllowed", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setNullQuietZoneAllowed.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Forwards to isScanInverse and setScanInverse with the same ()Z and (Z)V signatures as
		/// the general recognizer.
		/// </summary>
		public unsafe bool ScanInverse {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/method[@name='isScanInverse' and count(parameter)=0]"
			[Register ("isScanInverse", "()Z", "")]
			get {
				const string __id = "isScanInverse.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/method[@name='setScanInverse' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setScanInverse", "(Z)V", "")]
			set {
				// One stack-allocated argument slot suffices for the single boolean of (Z)V and
				// needs no heap allocation; it is only valid during this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanInverse.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Forwards to isScanUncertain and setScanUncertain. Each Result then reports its own
		/// IsUncertain flag from Java.
		/// </summary>
		public unsafe bool ScanUncertain {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/method[@name='isScanUncertain' and count(parameter)=0]"
			[Register ("isScanUncertain", "()Z", "")]
			get {
				const string __id = "isScanUncertain.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/method[@name='setScanUncertain' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setScanUncertain", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanUncertain.(Z)V", this, __args);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/constructor[@name='Pdf417Recognizer' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Pdf417Recognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this managed object is already bound to a Java instance, so
			// no new Java object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Obtains the Java object for the no-argument constructor. SetHandle then binds it to
			// this peer before FinishCreateInstance completes Java construction, so construction
			// finishes against an object already mapped to this instance.
			global::Java.Interop.JniObjectReference result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			base.SetHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Used when wrapping an existing Java recognizer; the transfer value controls whether
		/// ownership of javaReference passes to this peer.
		/// </summary>
		internal Pdf417Recognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/nested-class[@name='Result']"
		[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/pdf417/Pdf417Recognizer$Result", DoNotGenerateAcw=true)]
		public sealed partial class Result : global::Com.Gardadex.Entities.Recognizers.Recognizer.Result {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/nested-class[@name='Result']/field[@name='CREATOR']"
			[Register ("CREATOR")]
			public static new global::Android.OS.IParcelableCreator Creator {
				get {
					// Hides the inherited Creator with the nested Java class's own static CREATOR
					// field.
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Routes base-class JNI dispatch through the Result table declared below.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType BarcodeType {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/nested-class[@name='Result']/method[@name='getBarcodeType' and count(parameter)=0]"
				[Register ("getBarcodeType", "()Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;", "")]
				get {
					const string __id = "getBarcodeType.()Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the Java BarcodeType object, or returns null if Java returns null, and
					// takes over the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref {
				get {
					// JNI class handle of the nested Java Result class, owned by _members.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public unsafe bool IsUncertain {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/nested-class[@name='Result']/method[@name='isUncertain' and count(parameter)=0]"
				[Register ("isUncertain", "()Z", "")]
				get {
					const string __id = "isUncertain.()Z";
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					// Read from the Java result on each access, not captured at wrap time.
					return __rm;
				}
			}

			public unsafe string StringData {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/nested-class[@name='Result']/method[@name='getStringData' and count(parameter)=0]"
				[Register ("getStringData", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getStringData.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Converts the Java string and releases its local reference; a null Java
					// string becomes null.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Keyed by the $-separated JNI name of the nested Java class, kept separate from the
			/// outer recognizer's table.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/pdf417/Pdf417Recognizer$Result", typeof (Pdf417Recognizer.Result));

			internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/nested-class[@name='Result']/method[@name='getRawData' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getRawData", "()[B", "")]
			public unsafe byte[] GetRawData ()
			{
				const string __id = "getRawData.()[B";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the Java byte[] from getRawData into a managed byte array, taking over
				// the local reference; a null Java array gives null.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));

			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.pdf417']/class[@name='Pdf417Recognizer']/nested-class[@name='Result']/method[@name='toString' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "")]
			public override sealed unsafe string ToString ()
			{
				// Returns the Java object's own toString text unchanged.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("toString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
