/*
 * Wraps Java barcode-recognition classes for C# callers through JNI: a barcode-type enum, a
 * barcode result object, and two recognizers, each with a nested result type. Each wrapper class
 * holds one static JniPeerMembers table built from a JNI class name, and every property or method
 * looks up its Java member by a "name.signature" string and calls it through that table. Returned
 * local references are handed to GetObject, GetString or GetArray with TransferLocalRef, so the
 * conversion takes over and releases each reference. The no-argument constructors create the Java
 * object in three ordered steps: start creation, attach the handle, then run the Java constructor.
 * No values are cached on the C# side, so every read crosses into Java again.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkbarcode
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/BarcodeType", DoNotGenerateAcw=true)]
	public sealed class BarcodeType : global::Java.Lang.Enum {
		/// <summary>
		/// Exposes the JNI handle of the Java class object that _members resolved from its
		/// class-name string, not a handle to any single instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own member table makes calls issued by the Java.Lang.Enum base
		/// machinery resolve against the BarcodeType Java class instead of a base class table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together mark this class as the point where the
		/// binding's Java class and managed type meet; both are read from _members, so they stay in
		/// step with the class-name string.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is the typeof(BarcodeType) passed when _members was built.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java reference that already exists, for example from
		/// GetObject in the field getters below; transfer says whether this wrapper takes ownership
		/// of the reference it is given.
		/// </summary>
		internal BarcodeType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The JNI class-name string, not the C# namespace, decides which Java class every member
		/// of this type binds to; a mismatch only shows up when a member is first looked up at
		/// runtime.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/BarcodeType", typeof (BarcodeType));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='Aztec']"
		[Register ("Aztec")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Aztec {
			get {
				// Reads the Java static field by its "name.type" key; TransferLocalRef lets
				// GetObject take the returned local reference, so no DeleteLocalRef is needed
				// here, and each read repeats the JNI lookup.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("Aztec.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='Code128']"
		[Register ("Code128")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Code128 {
			get {
				// Same pattern as Aztec: only the field name before the dot differs, while the
				// type part after it stays the enum's own JNI signature.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("Code128.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='Code39']"
		[Register ("Code39")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Code39 {
			get {
				// The key string must spell the Java constant exactly; renaming the C# property
				// leaves the binding intact, but a typo in the key fails at runtime, not compile
				// time.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("Code39.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='DataMatrix']"
		[Register ("DataMatrix")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType DataMatrix {
			get {
				// Each access returns the managed wrapper for the Java constant's current
				// reference instead of a value held in a C# static field.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("DataMatrix.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='EAN13']"
		[Register ("EAN13")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Ean13 {
			get {
				// The C# property is Ean13 while the key keeps the Java spelling EAN13; the lookup
				// uses only the string, so the two names may differ freely.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("EAN13.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='EAN8']"
		[Register ("EAN8")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Ean8 {
			get {
				// As with Ean13, the Java constant name EAN8 appears only inside the lookup key.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("EAN8.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='ITF']"
		[Register ("ITF")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Itf {
			get {
				// The C# name Itf and the Java constant ITF differ only in casing, and only the
				// key string reaches JNI.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("ITF.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='None']"
		[Register ("None")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType None {
			get {
				// None is a real Java constant read like the others, so it comes back as a
				// non-null wrapper and must not be confused with a C# null.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("None.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='PDF417']"
		[Register ("PDF417")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Pdf417 {
			get {
				// The key uses the Java name PDF417; the C# property is spelled Pdf417.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("PDF417.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='QRCode']"
		[Register ("QRCode")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType QRCode {
			get {
				// Reads the QRCode constant; C# and Java names match here.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("QRCode.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='UPCA']"
		[Register ("UPCA")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Upca {
			get {
				// Java UPCA, C# Upca; the binding relies on the key alone.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("UPCA.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/field[@name='UPCE']"
		[Register ("UPCE")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType Upce {
			get {
				// Last of the enum constants bound here, read like all the others.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (_members.StaticFields.GetObjectValue ("UPCE.Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType ValueOf (string p0)
		{
			// Wraps ValueOf: the managed string becomes a new Java string local reference that
			// this method owns and must release itself.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try/finally guarantees the string reference is freed even when the Java call
			// throws; Java's Enum.valueOf throws IllegalArgumentException for a name with no
			// matching constant and NullPointerException for null.
			try {
				// One stack-allocated argument slot lives only for this call, so building the
				// argument list needs no heap allocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Calls the Java static valueOf; the argument must be a Java string whose text
				// equals a constant name exactly, such as "QRCode" or "EAN13", not the C#
				// spellings Ean13 or Upca.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;", __args);
				// GetObject takes ownership of the returned local reference and gives back the
				// managed BarcodeType wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the argument string is deleted here; the result reference was already
				// handed over with TransferLocalRef.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType[] Values ()
		{
			// Java's values() returns a fresh array in declaration order; GetArray builds a
			// managed BarcodeType array from it and releases the Java array reference through
			// TransferLocalRef.
			return (global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType));
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeResult']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/BarcodeResult", DoNotGenerateAcw=true)]
	public class BarcodeResult : global::Java.Lang.Object {
		/// <summary>
		/// The new modifier hides Java.Lang.Object's class_ref so code naming BarcodeResult gets
		/// this Java class handle rather than the base one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points base-class machinery at the BarcodeResult member table, which the constructor
		/// below also uses.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Boundary markers for this binding; because BarcodeResult is not sealed, a managed
		/// subclass can sit below this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports typeof(BarcodeResult), the type registered with _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected so managed subclasses can wrap an existing Java reference with the ownership
		/// given by transfer.
		/// </summary>
		protected BarcodeResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Member table for the BarcodeResult Java class, created once when the type is first used.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/BarcodeResult", typeof (BarcodeResult));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode']/class[@name='BarcodeResult']/constructor[@name='BarcodeResult' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BarcodeResult () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java object exists before this body runs, as when the
			// runtime builds this wrapper for an instance Java created; returning keeps that
			// object instead of making a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() instead of typeof(BarcodeResult) means a managed subclass gets its
			// own Java class instantiated, not the plain base class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Attaches the new reference to this wrapper, which takes over the local reference;
			// this must happen before the Java constructor runs.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object now tied to this wrapper, so
			// callbacks fired during construction can find the managed peer.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
namespace Com.Gardadex.Entities.Recognizers.Blinkbarcode.Simnumber {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.simnumber']/class[@name='SimNumberRecognizer']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/simnumber/SimNumberRecognizer", DoNotGenerateAcw=true)]
	public sealed class SimNumberRecognizer : global::Com.Gardadex.Entities.Recognizers.Recognizer {
		/// <summary>
		/// Handle of the Java recognizer class, taken from this type's own member table rather than
		/// the Recognizer base table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the Recognizer base route its calls through the member table of this Java subclass.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Boundary class for a sealed type, so there are no managed subclasses beyond this point.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Matches the typeof(SimNumberRecognizer) registered with _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only the runtime or this assembly can wrap an existing Java recognizer
		/// reference.
		/// </summary>
		internal SimNumberRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Built from the nested-package class name; every member below resolves against it.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/simnumber/SimNumberRecognizer", typeof (SimNumberRecognizer));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.simnumber']/class[@name='SimNumberRecognizer']/constructor[@name='SimNumberRecognizer' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SimNumberRecognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, so the creation steps below
			// are skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The class is sealed, so GetType() here is always SimNumberRecognizer and the Java
			// class named in _members is created.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Ownership of the fresh local reference moves to this wrapper before the constructor
			// call that follows.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Java's no-argument constructor runs only after the handle is attached.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.simnumber']/class[@name='SimNumberRecognizer']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// Reads the static Parcelable CREATOR field, which Android uses to rebuild this
				// recognizer from a Parcel; the object is returned as an IParcelableCreator
				// interface wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.simnumber']/class[@name='SimNumberRecognizer.Result']"
		[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/simnumber/SimNumberRecognizer$Result", DoNotGenerateAcw=true)]
		public sealed class Result : global::Com.Gardadex.Entities.Recognizers.Recognizer.Result {
			/// <summary>
			/// The nested Result binds the Java inner class named with a dollar sign,
			/// SimNumberRecognizer$Result.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Its own table, separate from the outer recognizer's, because the Java inner class is
			/// a distinct class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Boundary markers for the sealed Result wrapper.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports typeof(Result), the nested type given to _members.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Result objects arrive from Java and are wrapped through this constructor; no public
			/// constructor is bound.
			/// </summary>
			internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Key string uses the JNI form of the inner-class name; replacing the dollar sign with
			/// a dot would not match.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/simnumber/SimNumberRecognizer$Result", typeof (Result));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.simnumber']/class[@name='SimNumberRecognizer.Result']/field[@name='CREATOR']"
			[Register ("CREATOR")]
			public static global::Android.OS.IParcelableCreator Creator {
				get {
					// CREATOR for the Result class, used by Android to rebuild result objects from
					// a Parcel.
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.simnumber']/class[@name='SimNumberRecognizer.Result']/method[@name='getSimNumber' and count(parameter)=0]"
			public unsafe string SimNumber {
				[Register ("getSimNumber", "()Ljava/lang/String;", "")]
				get {
					// Each accessor keeps its "name.signature" key in a local constant and passes
					// it to the member table.
					const string __id = "getSimNumber.()Ljava/lang/String;";
					// A nonvirtual call runs this class's Java getSimNumber directly; because the
					// class is sealed, no managed override needs virtual dispatch.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString turns the Java string into a .NET string and releases the local
					// reference; a null Java result gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.simnumber']/class[@name='SimNumberRecognizer.Result']/method[@name='toString' and count(parameter)=0]"
			[Register ("toString", "()Ljava/lang/String;", "")]
			public sealed override unsafe string ToString ()
			{
				// Replaces .NET ToString with the Java object's own toString text; sealed so
				// nothing below can change it.
				const string __id = "toString.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned string reference is released once the .NET copy is made.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
namespace Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/usdl/UsdlRecognizer", DoNotGenerateAcw=true)]
	public sealed class UsdlRecognizer : global::Com.Gardadex.Entities.Recognizers.Recognizer {
		/// <summary>
		/// JNI handle of the US driver's-license recognizer class, resolved from the name in
		/// _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Routes Recognizer base calls through this subclass's member table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark this sealed type as the binding boundary.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Matches typeof(UsdlRecognizer) given to _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java recognizer without creating a new one.
		/// </summary>
		internal UsdlRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// All members of UsdlRecognizer look up their Java methods through this table.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/usdl/UsdlRecognizer", typeof (UsdlRecognizer));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer']/constructor[@name='UsdlRecognizer' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe UsdlRecognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the wrapper already has a Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Starts creation of the Java object for the runtime type, which for this sealed class
			// is always UsdlRecognizer.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes the local reference before Java construction finishes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction by calling the Java "()V" constructor.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// Static Parcelable CREATOR of the recognizer, read anew on every access.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer']/method[@name='isNullQuietZoneAllowed' and count(parameter)=0]"
		public unsafe bool NullQuietZoneAllowed {
			// Each accessor carries its own Register attribute, so the getter binds to
			// isNullQuietZoneAllowed and the setter to setNullQuietZoneAllowed.
			[Register ("isNullQuietZoneAllowed", "()Z", "")]
			get {
				const string __id = "isNullQuietZoneAllowed.()Z";
					// The Java boolean comes back as a C# bool directly, with no reference to
					// release.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
			}
			// The setter forwards the value unchanged to the Java setter; nothing is stored on the
			// managed side, so reading back queries Java again.
			[Register ("setNullQuietZoneAllowed", "(Z)V", "")] set {
				const string __id = "setNullQuietZoneAllowed.(Z)V";
				// One argument slot carries the bool as a JNI boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// A void nonvirtual call; any Java exception surfaces to the caller.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer']/method[@name='isUncertainDecoding' and count(parameter)=0]"
		public unsafe bool UncertainDecoding {
			// Getter and setter map to isUncertainDecoding and setUncertainDecoding respectively.
			[Register ("isUncertainDecoding", "()Z", "")]
			get {
				const string __id = "isUncertainDecoding.()Z";
					// Returns the Java flag as currently held on the recognizer object.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
			}
			// Writes go straight to Java on every assignment.
			[Register ("setUncertainDecoding", "(Z)V", "")] set {
				const string __id = "setUncertainDecoding.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool is wrapped in a JniArgumentValue for the "(Z)V" signature.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']"
		[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/usdl/UsdlRecognizer$Result", DoNotGenerateAcw=true)]
		public sealed class Result : global::Com.Gardadex.Entities.Recognizers.Recognizer.Result {
			/// <summary>
			/// Nested Result binds the Java class UsdlRecognizer$Result, separate from the outer
			/// recognizer.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Table for the inner Java class, used by every getter below.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Boundary markers for this sealed result wrapper.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Matches the nested Result type registered with _members.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Result instances come from Java and are wrapped here; no public constructor is
			/// bound.
			/// </summary>
			internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Inner-class key with the dollar-sign form expected by JNI.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/usdl/UsdlRecognizer$Result", typeof (Result));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/field[@name='CREATOR']"
			[Register ("CREATOR")]
			public static global::Android.OS.IParcelableCreator Creator {
				get {
					// CREATOR used to rebuild this result type from a Parcel.
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getAddress' and count(parameter)=0]"
			public unsafe string Address {
				[Register ("getAddress", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getAddress.()Ljava/lang/String;";
					// Each string getter calls a Java no-argument getter nonvirtually and converts
					// the reply.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// A null Java string comes back as null, so callers should allow for fields
					// the result did not fill in.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getDateOfBirth' and count(parameter)=0]"
			public unsafe global::Com.Gardadex.Results.Date.DateResult DateOfBirth {
				[Register ("getDateOfBirth", "()Lcom/microblink/results/date/DateResult;", "")]
				get {
					const string __id = "getDateOfBirth.()Lcom/microblink/results/date/DateResult;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject wraps the returned Java date object in the DateResult binding; a
					// null Java reference gives a null wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getDateOfExpiry' and count(parameter)=0]"
			public unsafe global::Com.Gardadex.Results.Date.DateResult DateOfExpiry {
				[Register ("getDateOfExpiry", "()Lcom/microblink/results/date/DateResult;", "")]
				get {
					const string __id = "getDateOfExpiry.()Lcom/microblink/results/date/DateResult;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Same conversion as DateOfBirth, for the getDateOfExpiry method.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getDateOfIssue' and count(parameter)=0]"
			public unsafe global::Com.Gardadex.Results.Date.DateResult DateOfIssue {
				[Register ("getDateOfIssue", "()Lcom/microblink/results/date/DateResult;", "")]
				get {
					const string __id = "getDateOfIssue.()Lcom/microblink/results/date/DateResult;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Same conversion again, bound to getDateOfIssue.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getDocumentNumber' and count(parameter)=0]"
			public unsafe string DocumentNumber {
				[Register ("getDocumentNumber", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getDocumentNumber.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Converted with GetString, which releases the Java reference afterwards.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getEndorsements' and count(parameter)=0]"
			public unsafe string Endorsements {
				[Register ("getEndorsements", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getEndorsements.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Plain string getter following the shared pattern.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getFirstName' and count(parameter)=0]"
			public unsafe string FirstName {
				[Register ("getFirstName", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getFirstName.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Each read calls Java again; nothing is cached in the wrapper.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getField' and count(parameter)=1 and parameter[1][@type='com.microblink.entities.recognizers.blinkbarcode.usdl.UsdlKeys']]"
			[Register ("getField", "(Lcom/microblink/entities/recognizers/blinkbarcode/usdl/UsdlKeys;)Ljava/lang/String;", "")]
			public unsafe string GetField (global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys p0)
			{
				// Looks up a single field by a UsdlKeys key instead of a named getter; the
				// signature string ties the parameter to the Java UsdlKeys class.
				const string __id = "getField.(Lcom/microblink/entities/recognizers/blinkbarcode/usdl/UsdlKeys;)Ljava/lang/String;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null key is sent to Java as a null reference rather than raising an exception
				// on the C# side; what Java does with it is up to the Java method.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The result is converted and its local reference released before KeepAlive runs.
				string __ret = JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				// Keeps the key wrapper reachable until the Java call has returned, so its handle
				// is not released while Java still uses it.
				GC.KeepAlive (p0);
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getOptionalElements' and count(parameter)=0]"
			[Register ("getOptionalElements", "()[Ljava/lang/String;", "")]
			public unsafe string[] GetOptionalElements ()
			{
				// Returns a string array instead of a single string, so GetArray is used in place
				// of GetString.
				const string __id = "getOptionalElements.()[Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetArray builds a managed string array from the Java String[] and releases the
				// local reference.
				return (string[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getRawData' and count(parameter)=0]"
			[Register ("getRawData", "()[B", "")]
			public unsafe byte[] GetRawData ()
			{
				const string __id = "getRawData.()[B";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The Java byte[] becomes a managed byte array through GetArray, with the local
				// reference released by TransferLocalRef.
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getRawStringData' and count(parameter)=0]"
			public unsafe string RawStringData {
				[Register ("getRawStringData", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getRawStringData.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// String form of the raw data, converted like the other string getters.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getRestrictions' and count(parameter)=0]"
			public unsafe string Restrictions {
				[Register ("getRestrictions", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getRestrictions.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Plain string getter bound to getRestrictions.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getSex' and count(parameter)=0]"
			public unsafe string Sex {
				[Register ("getSex", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getSex.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Plain string getter bound to getSex; the text is passed through as Java
					// gives it.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='isUncertain' and count(parameter)=0]"
			public unsafe bool IsUncertain {
				[Register ("isUncertain", "()Z", "")]
				get {
					const string __id = "isUncertain.()Z";
					// Boolean getters need no conversion, since the JNI boolean maps straight to
					// bool.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getLastName' and count(parameter)=0]"
			public unsafe string LastName {
				[Register ("getLastName", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getLastName.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// String getter bound to getLastName.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getFullName' and count(parameter)=0]"
			public unsafe string FullName {
				[Register ("getFullName", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getFullName.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// String getter bound to getFullName.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='getVehicleClass' and count(parameter)=0]"
			public unsafe string VehicleClass {
				[Register ("getVehicleClass", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getVehicleClass.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// String getter bound to getVehicleClass.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.usdl']/class[@name='UsdlRecognizer.Result']/method[@name='toString' and count(parameter)=0]"
			[Register ("toString", "()Ljava/lang/String;", "")]
			public sealed override unsafe string ToString ()
			{
				// Overrides .NET ToString with the Java toString of the result object.
				const string __id = "toString.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The local reference to the returned text is released as it is turned into a .NET
				// string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
