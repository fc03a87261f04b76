/*
 * Exposes the constants of a Java enum to C#. Each static property reads one named static field of
 * the Java class through `_members` and wraps the returned reference. ValueOf and Values forward
 * to the enum's standard static methods, which look up a constant by name and list all constants.
 * Constant names are used exactly as the Java class declares them, since the lookup strings must
 * match the Java fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdDocumentType']"
	[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType", DoNotGenerateAcw=true)]
	public sealed class MrtdDocumentType : global::Java.Lang.Enum {

		/// <summary>
		/// Each access reads the Java static field again through JNI and wraps the reference. The
		/// getter is marked with NoInlining.
		/// </summary>
		[Register ("MRTD_TYPE_GREEN_CARD")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType MrtdTypeGreenCard {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// The key is the Java field name plus the type descriptor of the enum class
				// itself.
				const string __id = "MRTD_TYPE_GREEN_CARD.Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;";
		
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The name "IDENITY" must stay spelled exactly this way, because the lookup string has to
		/// match the Java field name character for character.
		/// </summary>
		[Register ("MRTD_TYPE_IDENITY_CARD")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType MrtdTypeIdenityCard {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				const string __id = "MRTD_TYPE_IDENITY_CARD.Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;";
		
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same static-field lookup as the other constants, keyed on "MRTD_TYPE_MYS_PASS_IMM13P".
		/// </summary>
		[Register ("MRTD_TYPE_MYS_PASS_IMM13P")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType MrtdTypeMysPassImm13p {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				const string __id = "MRTD_TYPE_MYS_PASS_IMM13P.Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;";
		
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("MRTD_TYPE_PASSPORT")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType MrtdTypePassport {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				const string __id = "MRTD_TYPE_PASSPORT.Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;";
		
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Like the others, this constant is read from Java on every access.
		/// </summary>
		[Register ("MRTD_TYPE_UNKNOWN")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType MrtdTypeUnknown {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				const string __id = "MRTD_TYPE_UNKNOWN.Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;";
		
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("MRTD_TYPE_VISA")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType MrtdTypeVisa {
			[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				const string __id = "MRTD_TYPE_VISA.Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;";
		
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static new IntPtr class_ref {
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
		/// Only a wrapping constructor exists, so every instance wraps a constant that already
		/// exists on the Java side.
		/// </summary>
		internal MrtdDocumentType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdDocumentType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType ValueOf (string p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;";
			// Creates a Java string local reference for the name. It must be freed after the call,
			// which the finally block below does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// This is a static call, so no instance is involved. Java's valueOf throws when no
				// constant has exactly this name.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the string's local reference is never
				// leaked.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdDocumentType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType[] Values ()
		{
			// Calls the enum's values(), which returns the constants in their Java declaration
			// order.
			const string __id = "values.()[Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Converts the returned Java array into a managed array of wrappers and takes
			// ownership of the local reference.
			return (global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrtdDocumentType));
		}

		/// <summary>
		/// Binds this managed type to the Java enum class. The constants, ValueOf and Values all
		/// resolve their lookup strings through this table.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdDocumentType", typeof (MrtdDocumentType));
	}
}
