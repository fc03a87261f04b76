/*
 * Exposes the constants of a Java enum class to C# through JNI, so managed code can pick, compare,
 * store and list them. Each static property reads one named static field of the Java class and
 * wraps the returned reference in a managed UsdlKeys object. ValueOf and Values call the enum's
 * static valueOf and values methods. Every path goes through the single shared _members table,
 * which holds the JNI class reference and resolves fields and methods by name and JNI signature.
 * No constant is kept on the managed side, so each access crosses into Java again.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl {
	// Binds this managed type to the Java class named in the attribute. DoNotGenerateAcw tells the
	// build not to emit a Java callable wrapper, because the Java class already exists and is only
	// being wrapped here.
	[global::Android.Runtime.RegisterAttribute ("com/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys", DoNotGenerateAcw=true)]
	#pragma warning disable 1591

	public sealed class UsdlKeys : global::Java.Lang.Enum {


		/// <summary>
		/// Pattern shared by every constant below. The getter asks _members for the static field
		/// whose key is the Java field name, a dot, and the JNI type descriptor of this class. A
		/// name missing from the loaded Java class makes the field lookup throw rather than return
		/// a value.
		/// </summary>
		[Register ("AKADateOfBirth")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AKADateOfBirth {
			get {
				// TransferLocalRef hands the JNI local reference to the new wrapper, which takes
				// over releasing it, so callers must not delete the handle themselves.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AKADateOfBirth.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Register string and the key prefix must both equal the Java field name
		/// AKAFamilyName. The C# property name can be changed without touching Java, but those two
		/// strings cannot.
		/// </summary>
		[Register ("AKAFamilyName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AKAFamilyName {
			get {
				// Nothing is cached: two reads of AKAFamilyName in a row make two JNI field reads.
				// Keep the result in a local when it is used inside a loop.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AKAFamilyName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// AKAFullName is a separate Java constant from CustomerFullName further down. Values()
		/// returns each of them exactly once.
		/// </summary>
		[Register ("AKAFullName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AKAFullName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AKAFullName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// AKAGivenName carries no data of its own. It is only an identity that other code passes
		/// around and compares.
		/// </summary>
		[Register ("AKAGivenName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AKAGivenName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AKAGivenName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Calling Name(), inherited from Java.Lang.Enum, on this constant yields the declared Java
		/// name, here "AKAMiddleName", the same text used in the field key.
		/// </summary>
		[Register ("AKAMiddleName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AKAMiddleName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AKAMiddleName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ValueOf("AKAPrefixName") resolves to the same Java constant that this getter returns, so
		/// either route can be used to obtain it.
		/// </summary>
		[Register ("AKAPrefixName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AKAPrefixName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AKAPrefixName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The field key is case-sensitive: a key starting "akasocialsecuritynumber." would not
		/// resolve to this constant.
		/// </summary>
		[Register ("AKASocialSecurityNumber")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AKASocialSecurityNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AKASocialSecurityNumber.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Has a getter only, like every constant here, so C# code cannot reassign which Java
		/// object AKASuffixName denotes.
		/// </summary>
		[Register ("AKASuffixName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AKASuffixName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AKASuffixName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Ordinal(), inherited from Java.Lang.Enum, gives the constant's position in the Java
		/// declaration. That position need not match this file's alphabetical order, so derive no
		/// numbers from where AddressCity sits here.
		/// </summary>
		[Register ("AddressCity")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AddressCity {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AddressCity.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// These properties are not compile-time constants, so C# case labels cannot use them.
		/// Branch with Equals, or switch on the string from Name(), for example case
		/// "AddressJurisdictionCode".
		/// </summary>
		[Register ("AddressJurisdictionCode")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AddressJurisdictionCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AddressJurisdictionCode.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The first access to any static member runs the type initializer, which creates _members
		/// before this getter reads from it, even though _members is declared near the end of the
		/// class.
		/// </summary>
		[Register ("AddressPostalCode")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AddressPostalCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AddressPostalCode.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// AddressStreet and AddressStreet2 below are two distinct Java fields. The trailing digit
		/// is part of the field name in the key.
		/// </summary>
		[Register ("AddressStreet")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AddressStreet {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AddressStreet.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The digit 2 belongs to the Java name AddressStreet2 and carries no numeric value the
		/// code could use.
		/// </summary>
		[Register ("AddressStreet2")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AddressStreet2 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AddressStreet2.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each returned wrapper is a Java.Lang.Object, which is IDisposable. It wraps the shared
		/// Java constant, not a copy of it.
		/// </summary>
		[Register ("AuditInformation")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys AuditInformation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("AuditInformation.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// To persist a constant such as CardRevisionDate, store the string from Name() and restore
		/// it with ValueOf. A stored Ordinal() would change meaning if the Java declaration order
		/// changed.
		/// </summary>
		[Register ("CardRevisionDate")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys CardRevisionDate {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("CardRevisionDate.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reading ComplianceType before the Java class is available fails inside the JNI lookup,
		/// so no null-check on the result can guard against that case.
		/// </summary>
		[Register ("ComplianceType")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys ComplianceType {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("ComplianceType.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// CountryIdentification follows the same key format as the others, with its own field name
		/// before the dot.
		/// </summary>
		[Register ("CountryIdentification")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys CountryIdentification {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("CountryIdentification.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// CustomerFamilyName and AKAFamilyName are separate constants, so code that handles one
		/// does not cover the other.
		/// </summary>
		[Register ("CustomerFamilyName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys CustomerFamilyName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("CustomerFamilyName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// CustomerFirstName has no AKA counterpart named with the word First. AKAGivenName is a
		/// different constant, and the code maps neither to the other.
		/// </summary>
		[Register ("CustomerFirstName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys CustomerFirstName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("CustomerFirstName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// CustomerFullName is distinct from both FullAddress and AKAFullName, and Equals between
		/// any two of them is false.
		/// </summary>
		[Register ("CustomerFullName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys CustomerFullName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("CustomerFullName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// CustomerIdNumber is separate from UniqueCustomerId further down. Both appear in
		/// Values().
		/// </summary>
		[Register ("CustomerIdNumber")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys CustomerIdNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("CustomerIdNumber.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// CustomerMiddleName sits beside MiddleNameTruncation and AKAMiddleName, and all three are
		/// separate constants.
		/// </summary>
		[Register ("CustomerMiddleName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys CustomerMiddleName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("CustomerMiddleName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// DataDiscriminator and DocumentDiscriminator are different fields, although the two names
		/// differ only in their first word.
		/// </summary>
		[Register ("DataDiscriminator")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys DataDiscriminator {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("DataDiscriminator.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// DateOfBirth is separate from AKADateOfBirth at the top of the list.
		/// </summary>
		[Register ("DateOfBirth")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys DateOfBirth {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("DateOfBirth.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Like every other getter, DocumentDiscriminator performs a fresh static field read
		/// through the shared _members table.
		/// </summary>
		[Register ("DocumentDiscriminator")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys DocumentDiscriminator {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("DocumentDiscriminator.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// DocumentExpirationDate and DocumentExpirationMonth below are separate constants; the
		/// code derives neither from the other.
		/// </summary>
		[Register ("DocumentExpirationDate")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys DocumentExpirationDate {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("DocumentExpirationDate.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// DocumentExpirationMonth is just a key value, and this class performs no date handling
		/// for it.
		/// </summary>
		[Register ("DocumentExpirationMonth")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys DocumentExpirationMonth {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("DocumentExpirationMonth.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// DocumentIssueDate, PermitIssueDate and IssueTimestamp are three separate constants.
		/// </summary>
		[Register ("DocumentIssueDate")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys DocumentIssueDate {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("DocumentIssueDate.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The key text DocumentNonexpiring must keep its exact casing, with a lowercase e in
		/// expiring, to find the Java field.
		/// </summary>
		[Register ("DocumentNonexpiring")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys DocumentNonexpiring {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("DocumentNonexpiring.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The constant DocumentType shares its name with no other member of this class, and
		/// ValueOf("DocumentType") resolves to it.
		/// </summary>
		[Register ("DocumentType")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys DocumentType {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("DocumentType.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// EyeColor and HairColor are independent constants with the same getter pattern.
		/// </summary>
		[Register ("EyeColor")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys EyeColor {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("EyeColor.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// FamilyNameTruncation, FirstNameTruncation and MiddleNameTruncation form three separate
		/// constants.
		/// </summary>
		[Register ("FamilyNameTruncation")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys FamilyNameTruncation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("FamilyNameTruncation.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// FederalCommercialVehicleCodes is separate from JurisdictionVehicleClass and
		/// StandardVehicleClassification.
		/// </summary>
		[Register ("FederalCommercialVehicleCodes")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys FederalCommercialVehicleCodes {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("FederalCommercialVehicleCodes.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// FirstNameTruncation resolves through the same key format, name then descriptor.
		/// </summary>
		[Register ("FirstNameTruncation")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys FirstNameTruncation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("FirstNameTruncation.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// FullAddress is separate from ResidenceFullAddress further down.
		/// </summary>
		[Register ("FullAddress")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys FullAddress {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("FullAddress.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The key keeps HAZMAT in capitals as the Java field name has it; a mixed-case spelling
		/// would not resolve.
		/// </summary>
		[Register ("HAZMATExpirationDate")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys HAZMATExpirationDate {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("HAZMATExpirationDate.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// HairColor follows the standard getter with no extra handling.
		/// </summary>
		[Register ("HairColor")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys HairColor {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("HairColor.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Height, HeightCm and HeightIn are three separate constants, and this class performs no
		/// conversion between them.
		/// </summary>
		[Register ("Height")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys Height {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("Height.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// HeightCm is its own Java field; the Cm suffix is part of the name only.
		/// </summary>
		[Register ("HeightCm")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys HeightCm {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("HeightCm.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// HeightIn is its own Java field; reading it does not read HeightCm or Height.
		/// </summary>
		[Register ("HeightIn")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys HeightIn {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("HeightIn.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// InventoryControlNumber uses the common getter and is not cached between calls.
		/// </summary>
		[Register ("InventoryControlNumber")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys InventoryControlNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("InventoryControlNumber.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// IssueTimestamp holds no time value itself. It is only a key constant.
		/// </summary>
		[Register ("IssueTimestamp")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys IssueTimestamp {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("IssueTimestamp.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// IssuerIdentificationNumber and IssuingJurisdiction below are distinct constants.
		/// </summary>
		[Register ("IssuerIdentificationNumber")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys IssuerIdentificationNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("IssuerIdentificationNumber.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// IssuingJurisdiction and IssuingJurisdictionName are separate fields. The longer name
		/// does not share a lookup with the shorter one.
		/// </summary>
		[Register ("IssuingJurisdiction")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys IssuingJurisdiction {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("IssuingJurisdiction.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// IssuingJurisdictionName resolves through its own full field name in the key.
		/// </summary>
		[Register ("IssuingJurisdictionName")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys IssuingJurisdictionName {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("IssuingJurisdictionName.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JurisdictionEndorsementCodes is spelled with "Endorsement", which is different text from
		/// the next constant's name.
		/// </summary>
		[Register ("JurisdictionEndorsementCodes")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys JurisdictionEndorsementCodes {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("JurisdictionEndorsementCodes.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Its name is spelled "Endorsment", which differs from JurisdictionEndorsementCodes above.
		/// The Register string and key must keep this exact spelling to find the Java field.
		/// </summary>
		[Register ("JurisdictionEndorsmentCodeDescription")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys JurisdictionEndorsmentCodeDescription {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("JurisdictionEndorsmentCodeDescription.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JurisdictionRestrictionCodeDescription and JurisdictionRestrictionCodes are separate
		/// constants.
		/// </summary>
		[Register ("JurisdictionRestrictionCodeDescription")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys JurisdictionRestrictionCodeDescription {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("JurisdictionRestrictionCodeDescription.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JurisdictionRestrictionCodes is separate from StandardRestrictionCode further down.
		/// </summary>
		[Register ("JurisdictionRestrictionCodes")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys JurisdictionRestrictionCodes {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("JurisdictionRestrictionCodes.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JurisdictionVehicleClass and JurisdictionVehicleClassificationDescription are distinct,
		/// although one name begins with the other.
		/// </summary>
		[Register ("JurisdictionVehicleClass")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys JurisdictionVehicleClass {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("JurisdictionVehicleClass.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The longest field name in the class, and its key still follows the same
		/// name-dot-descriptor format.
		/// </summary>
		[Register ("JurisdictionVehicleClassificationDescription")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys JurisdictionVehicleClassificationDescription {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("JurisdictionVehicleClassificationDescription.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JurisdictionVersionNumber is separate from StandardVersionNumber and SecurityVersion.
		/// </summary>
		[Register ("JurisdictionVersionNumber")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys JurisdictionVersionNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("JurisdictionVersionNumber.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// LimitedDurationDocument uses the standard getter.
		/// </summary>
		[Register ("LimitedDurationDocument")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys LimitedDurationDocument {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("LimitedDurationDocument.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// MedicalIndicator uses the standard getter and returns a wrapper, not a flag value.
		/// </summary>
		[Register ("MedicalIndicator")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys MedicalIndicator {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("MedicalIndicator.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// MiddleNameTruncation is distinct from CustomerMiddleName.
		/// </summary>
		[Register ("MiddleNameTruncation")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys MiddleNameTruncation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("MiddleNameTruncation.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// NamePrefix and AKAPrefixName are separate constants.
		/// </summary>
		[Register ("NamePrefix")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys NamePrefix {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("NamePrefix.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// NameSuffix and AKASuffixName are separate constants.
		/// </summary>
		[Register ("NameSuffix")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys NameSuffix {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("NameSuffix.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// NonResident is a key constant only; the code carries no residency value with it.
		/// </summary>
		[Register ("NonResident")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys NonResident {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("NonResident.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// NumberOfDuplicates is a name, not a count: nothing in this class tracks duplicates.
		/// </summary>
		[Register ("NumberOfDuplicates")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys NumberOfDuplicates {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("NumberOfDuplicates.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// OrganDonor uses the standard getter.
		/// </summary>
		[Register ("OrganDonor")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys OrganDonor {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("OrganDonor.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// PermitExpirationDate, PermitIdentifier and PermitIssueDate are three separate constants.
		/// </summary>
		[Register ("PermitExpirationDate")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys PermitExpirationDate {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("PermitExpirationDate.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// PermitIdentifier resolves through its own field key like the rest.
		/// </summary>
		[Register ("PermitIdentifier")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys PermitIdentifier {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("PermitIdentifier.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// PermitIssueDate is separate from DocumentIssueDate.
		/// </summary>
		[Register ("PermitIssueDate")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys PermitIssueDate {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("PermitIssueDate.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// PlaceOfBirth uses the standard getter.
		/// </summary>
		[Register ("PlaceOfBirth")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys PlaceOfBirth {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("PlaceOfBirth.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// RaceEthnicity uses the standard getter.
		/// </summary>
		[Register ("RaceEthnicity")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys RaceEthnicity {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("RaceEthnicity.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Residence constants, from ResidenceCity through ResidenceStreetAddress2, are
		/// separate from the Address constants near the top of the list.
		/// </summary>
		[Register ("ResidenceCity")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys ResidenceCity {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("ResidenceCity.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ResidenceFullAddress and FullAddress do not share a Java field.
		/// </summary>
		[Register ("ResidenceFullAddress")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys ResidenceFullAddress {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("ResidenceFullAddress.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ResidenceJurisdictionCode is separate from AddressJurisdictionCode.
		/// </summary>
		[Register ("ResidenceJurisdictionCode")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys ResidenceJurisdictionCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("ResidenceJurisdictionCode.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ResidencePostalCode is separate from AddressPostalCode.
		/// </summary>
		[Register ("ResidencePostalCode")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys ResidencePostalCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("ResidencePostalCode.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ResidenceStreetAddress is named with "StreetAddress", whereas the Address group uses
		/// "AddressStreet". Each key must keep its own word order.
		/// </summary>
		[Register ("ResidenceStreetAddress")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys ResidenceStreetAddress {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("ResidenceStreetAddress.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The trailing 2 belongs to the Java field name ResidenceStreetAddress2.
		/// </summary>
		[Register ("ResidenceStreetAddress2")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys ResidenceStreetAddress2 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("ResidenceStreetAddress2.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// SecurityVersion uses the standard getter.
		/// </summary>
		[Register ("SecurityVersion")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys SecurityVersion {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("SecurityVersion.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Sex is the shortest field name in the class, so ValueOf("Sex") is a compact way to check
		/// the valueOf path against a property.
		/// </summary>
		[Register ("Sex")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys Sex {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("Sex.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// SocialSecurityNumber is separate from AKASocialSecurityNumber.
		/// </summary>
		[Register ("SocialSecurityNumber")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys SocialSecurityNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("SocialSecurityNumber.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// StandardEndorsementCode is separate from JurisdictionEndorsementCodes.
		/// </summary>
		[Register ("StandardEndorsementCode")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys StandardEndorsementCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("StandardEndorsementCode.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// StandardRestrictionCode is separate from JurisdictionRestrictionCodes.
		/// </summary>
		[Register ("StandardRestrictionCode")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys StandardRestrictionCode {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("StandardRestrictionCode.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// StandardVehicleClassification is separate from JurisdictionVehicleClass.
		/// </summary>
		[Register ("StandardVehicleClassification")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys StandardVehicleClassification {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("StandardVehicleClassification.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// StandardVersionNumber is separate from JurisdictionVersionNumber.
		/// </summary>
		[Register ("StandardVersionNumber")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys StandardVersionNumber {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("StandardVersionNumber.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Under18, Under19 and Under21 are three separate constants. The digits are part of the
		/// names, and the code derives no age or number from them.
		/// </summary>
		[Register ("Under18")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys Under18 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("Under18.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Under19 resolves through its own field key.
		/// </summary>
		[Register ("Under19")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys Under19 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("Under19.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Under21 resolves through its own field key.
		/// </summary>
		[Register ("Under21")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys Under21 {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("Under21.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// UniqueCustomerId is separate from CustomerIdNumber.
		/// </summary>
		[Register ("UniqueCustomerId")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys UniqueCustomerId {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("UniqueCustomerId.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Veteran uses the standard getter.
		/// </summary>
		[Register ("Veteran")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys Veteran {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("Veteran.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// WeightKilograms, WeightPounds and WeightRange are separate constants, and this class
		/// converts nothing between them.
		/// </summary>
		[Register ("WeightKilograms")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys WeightKilograms {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("WeightKilograms.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// WeightPounds resolves through its own field key.
		/// </summary>
		[Register ("WeightPounds")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys WeightPounds {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("WeightPounds.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Last constant in this file's list. Its place here says nothing about its Ordinal() in
		/// Java.
		/// </summary>
		[Register ("WeightRange")]
		public static global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys WeightRange {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (_members.StaticFields.GetObjectValue ("WeightRange.Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// JNI class reference for the Java enum class, taken from _members. The handle belongs to
		/// _members, so code using it must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the base Java.Lang.Object machinery reach the same _members table that the static
		/// accessors use.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class compares an instance's Java class against ThresholdClass to choose
		/// between virtual and non-virtual JNI dispatch. Because this type is sealed, its instances
		/// always match.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, used in the same comparison.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by GetObject to wrap an existing Java reference. The transfer value tells the base
		/// class how to treat the handle; with TransferLocalRef, as every getter here passes, the
		/// wrapper takes over releasing the local reference.
		/// </summary>
		internal UsdlKeys (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once, during type initialization. The JNI class name must equal the Register
		/// name on the class, and typeof(UsdlKeys) ties the table back to this managed type. All
		/// properties, ValueOf and Values share it.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys", typeof (UsdlKeys));

		/// <summary>
		/// Maps the managed method onto the Java static valueOf that takes a String and returns
		/// this enum type.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys ValueOf (string p0)
		{
			// Creates a Java string as a local reference. It must be freed, and the finally block
			// does that even when valueOf throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One-slot argument buffer on the stack, matching the single String parameter in
				// the JNI signature. The stackalloc is why the method is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Java's valueOf matches the exact declared constant name. ValueOf("Sex") gives
				// the same constant as the Sex property, while ValueOf("sex") or an unknown name
				// makes Java throw IllegalArgumentException, which surfaces in C# as a Java
				// exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after the result has been wrapped, so freeing the argument string cannot
				// affect the returned constant.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Maps the managed method onto Java's static values(), which takes no arguments, so null
		/// is passed as the argument buffer.
		/// </summary>
		[Register ("values", "()[Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;", "")]
		public static unsafe global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys[] Values ()
		{
			// Java's values() builds a new array on each call, and GetArray turns it into a new
			// managed array of wrappers, so callers may modify it without affecting later calls.
			// The order follows the Java declaration, not this file's alphabetical order.
			// TransferLocalRef lets GetArray release the Java array's local reference.
			return (global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/gardadex/entities/recognizers/blinkbarcode/usdl/UsdlKeys;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.Usdl.UsdlKeys));
		}
	}
}
