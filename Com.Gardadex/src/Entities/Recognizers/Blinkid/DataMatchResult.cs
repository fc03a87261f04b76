/*
 * Exposes a Java enum with three constants, Failed, NotPerformed and Success, as a sealed C# class
 * built on Java.Lang.Enum. Every read of a constant property fetches the matching static Java
 * field through the shared peer-member table and wraps the returned local reference. ValueOf and
 * Values call the enum's static Java methods of the same names. The only constructor is internal
 * and takes a JNI handle, so wrappers come from references Java hands back. CombinedResult's
 * DocumentDataMatch getter returns this type.
 */
using System;
using Android.Runtime;

namespace Com.Gardadex.Entities.Recognizers.Blinkid {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/class[@name='DataMatchResult']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkid/DataMatchResult", DoNotGenerateAcw=true)]
	public sealed partial class DataMatchResult : global::Java.Lang.Enum {

		/// <summary>
		/// Field reads, static method calls, class_ref and ThresholdClass all go through this
		/// table, keyed on the Java class name.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkid/DataMatchResult", typeof (DataMatchResult));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/class[@name='DataMatchResult']/field[@name='Failed']"
		[Register ("Failed")]
		public static DataMatchResult Failed {
			get {
				// The key joins the field name and its JNI type signature with a dot, the form
				// StaticFields looks up.
				const string __id = "Failed.Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;";
				// Read anew on each access; nothing is cached in this class.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef gives the field's local reference to the wrapper, which then
				// owns it.
				return global::Java.Lang.Object.GetObject<DataMatchResult> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/class[@name='DataMatchResult']/field[@name='NotPerformed']"
		[Register ("NotPerformed")]
		public static DataMatchResult NotPerformed {
			get {
				const string __id = "NotPerformed.Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<DataMatchResult> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/class[@name='DataMatchResult']/field[@name='Success']"
		[Register ("Success")]
		public static DataMatchResult Success {
			get {
				const string __id = "Success.Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<DataMatchResult> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Class handle from the shared table, open to other code in the same assembly.
		/// </summary>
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
		/// Internal, so code outside the assembly cannot build values and receives only wrappers of
		/// references from Java.
		/// </summary>
		internal DataMatchResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/class[@name='DataMatchResult']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult? ValueOf (string? p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;";
			// The Java string is a local reference; the finally block frees it even when the Java
			// call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One-slot argument buffer on the stack, which is why the method is unsafe.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				// Java's valueOf matches names exactly, so ValueOf("Success") returns the Success
				// constant while ValueOf("success") raises the Java exception for an unknown name.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/class[@name='DataMatchResult']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult?[]? Values ()
		{
			const string __id = "values.()[Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;";
			// Null argument pointer because values takes no parameters.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Turns the returned Java array into a managed DataMatchResult array, taking over its
			// local reference; typeof sets the element wrapper type.
			return (global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult));
		}

	}
}
