/*
 * Wraps a Java enum so that managed code can read three of its constants, look one up by name and
 * list all of its values. Every member goes through the shared _members peer descriptor, which
 * ties the Java class name to this managed type. Each field or method id is a JNI string made of
 * the member name and its type signature, resolved against that class. Java objects come back as
 * local references, and ownership of each one passes to the managed wrapper that GetObject or
 * GetArray returns.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Gardadex.Entities.Ocrengine.Legacy {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='OcrDocumentType']"
	[global::Android.Runtime.Register ("com/gardadex/entities/ocrengine/legacy/OcrDocumentType", DoNotGenerateAcw=true)]
	public sealed partial class OcrDocumentType : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='OcrDocumentType']/field[@name='OCR_DOCUMENT_TYPE_ARABIC']"
		[Register ("OCR_DOCUMENT_TYPE_ARABIC")]
		public static global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType OcrDocumentTypeArabic {
			get {
				const string __id = "OCR_DOCUMENT_TYPE_ARABIC.Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;";

				// This property keeps no cached value, so each read asks the Java class for the
				// static field again.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference over to GetObject, so the caller does
				// not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='OcrDocumentType']/field[@name='OCR_DOCUMENT_TYPE_GENERIC']"
		[Register ("OCR_DOCUMENT_TYPE_GENERIC")]
		public static global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType OcrDocumentTypeGeneric {
			get {
				// The id must match the Java field's name and type signature exactly for the
				// lookup to find it.
				const string __id = "OCR_DOCUMENT_TYPE_GENERIC.Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='OcrDocumentType']/field[@name='OCR_DOCUMENT_TYPE_MICR']"
		[Register ("OCR_DOCUMENT_TYPE_MICR")]
		public static global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType OcrDocumentTypeMicr {
			get {
				const string __id = "OCR_DOCUMENT_TYPE_MICR.Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The new modifier hides the base class_ref, so lookups through this type use this enum's
		/// own Java class handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, passing its handle and the ownership mode unchanged to
		/// the base.
		/// </summary>
		internal OcrDocumentType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Being static readonly, it is created once for the type and then shared by every property
		/// and method above and below.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/ocrengine/legacy/OcrDocumentType", typeof (OcrDocumentType));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='OcrDocumentType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;", "")]
		public static unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType ValueOf (string p0)
		{
			// The managed string is copied into a new Java string held as a local reference, which
			// the finally block deletes whether or not the call throws.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				// One stack slot matches the single String parameter in the JNI signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Java's valueOf needs the exact constant name, such as "OCR_DOCUMENT_TYPE_MICR",
				// and throws for a name that matches no constant.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='OcrDocumentType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;", "")]
		public static unsafe global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType[] Values ()
		{
			const string __id = "values.()[Lcom/gardadex/entities/ocrengine/legacy/OcrDocumentType;";
			try {
				// GetArray turns the returned Java array into a managed array of wrappers and
				// takes ownership of the array's local reference.
				return (global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Ocrengine.Legacy.OcrDocumentType));
			} finally {
			}
		}

	}
}
