/*
 * Lets C# code and Java code share one Java interface through JNI. The interface declares two
 * read-only properties. The invoker class wraps a Java object that implements it. C#-to-Java reads
 * go through the invoker: it keeps a global reference to the object's runtime class from
 * construction onward, looks up each Java method ID on first read and calls it through JNIEnv.
 * Java-to-C# calls go through the static handlers named in the Register attributes, which build
 * cached delegates that map the native object back to its managed peer and read the property.
 * Dispose frees the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Gardadex.Entities.Recognizers.Blinkid {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/interface[@name='CombinedResult']"
	[Register ("com/microblink/entities/recognizers/blinkid/CombinedResult", DoNotGenerateAcw = true)]
	public partial interface ICombinedResult : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/interface[@name='CombinedResult']/method[@name='getDocumentDataMatch' and count(parameter)=0]"
		[Register ("getDocumentDataMatch", "()Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;", "GetGetDocumentDataMatchHandler:Com.Microblink.Entities.Recognizers.Blinkid.ICombinedResultInvoker, BlinkIDCustomAARBinding")]
		DataMatchResult? DocumentDataMatch { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkid']/interface[@name='CombinedResult']/method[@name='isScanningFirstSideDone' and count(parameter)=0]"
		[Register ("isScanningFirstSideDone", "()Z", "GetIsScanningFirstSideDoneHandler:Com.Microblink.Entities.Recognizers.Blinkid.ICombinedResultInvoker, BlinkIDCustomAARBinding")]
		bool IsScanningFirstSideDone { get; }

	}

	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkid/CombinedResult", DoNotGenerateAcw=true)]
	internal class ICombinedResultInvoker : global::Java.Lang.Object, ICombinedResult {

		/// <summary>
		/// Peer-member table keyed on the Java interface name; java_class_ref reads the interface's
		/// class handle from it for Validate.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkid/CombinedResult", typeof (ICombinedResultInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the object's own runtime class taken in the constructor, not the interface
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		/// <summary>
		/// Maps a raw JNI handle to an ICombinedResult peer; transfer states who owns that handle's
		/// reference.
		/// </summary>
		public static new ICombinedResult? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICombinedResult> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle whose object does not implement the
		/// interface throws InvalidCastException, naming both classes, before the wrapper finishes
		/// construction.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.microblink.entities.recognizers.blinkid.CombinedResult"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and reset make a repeated Dispose skip deleting an already freed
			// reference.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ICombinedResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference valid only in the current JNI frame, so it
			// is promoted to a global reference for class_ref and the local one freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getDocumentDataMatch;
#pragma warning disable 0169
		/// <summary>
		/// Creates the native-callable delegate once and reuses it on later calls.
		/// </summary>
		static Delegate GetGetDocumentDataMatchHandler ()
		{
			if (cb_getDocumentDataMatch == null)
				cb_getDocumentDataMatch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDocumentDataMatch);
			return cb_getDocumentDataMatch;
		}

		static IntPtr n_GetDocumentDataMatch (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of native__this with the caller, so the peer lookup
			// does not free it.
			ICombinedResult __this = global::Java.Lang.Object.GetObject<ICombinedResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DocumentDataMatch);
		}
#pragma warning restore 0169

		IntPtr id_getDocumentDataMatch;
		public unsafe DataMatchResult? DocumentDataMatch {
			get {
				// The method ID is looked up once per invoker against class_ref and reused on
				// later reads.
				if (id_getDocumentDataMatch == IntPtr.Zero)
					id_getDocumentDataMatch = JNIEnv.GetMethodID (class_ref, "getDocumentDataMatch", "()Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;");
				// TransferLocalRef makes the returned wrapper responsible for the local reference
				// the Java call produced.
				return global::Java.Lang.Object.GetObject<DataMatchResult> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getDocumentDataMatch), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_isScanningFirstSideDone;
#pragma warning disable 0169
		static Delegate GetIsScanningFirstSideDoneHandler ()
		{
			if (cb_isScanningFirstSideDone == null)
				cb_isScanningFirstSideDone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsScanningFirstSideDone);
			return cb_isScanningFirstSideDone;
		}

		/// <summary>
		/// Java-side entry for the boolean getter, resolved the same way as n_GetDocumentDataMatch.
		/// </summary>
		static bool n_IsScanningFirstSideDone (IntPtr jnienv, IntPtr native__this)
		{
			ICombinedResult __this = global::Java.Lang.Object.GetObject<ICombinedResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsScanningFirstSideDone;
		}
#pragma warning restore 0169

		IntPtr id_isScanningFirstSideDone;
		public unsafe bool IsScanningFirstSideDone {
			get {
				if (id_isScanningFirstSideDone == IntPtr.Zero)
					id_isScanningFirstSideDone = JNIEnv.GetMethodID (class_ref, "isScanningFirstSideDone", "()Z");
				// A primitive boolean comes back, so there is no reference to own or free here.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isScanningFirstSideDone);
			}
		}

	}
}
