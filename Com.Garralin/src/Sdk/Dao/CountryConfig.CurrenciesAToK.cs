/*
 * Exposes the constants of the Java enum com/garralin/sdk/dao/CountryConfig$CURRENCIES, from AED
 * to KRW, as static read-only C# properties on the nested CURRENCIES wrapper class. Each getter
 * names one Java static field with a "field name, dot, JNI type signature" key and reads it
 * through _members.StaticFields.GetObjectValue. It then passes the raw handle to
 * Java.Lang.Object.GetObject, which returns a CURRENCIES wrapper and takes over the local JNI
 * reference. No state is kept between reads, so every access goes back to the Java class, and a
 * Java VM must be running with that class and its fields present. The getters are independent of
 * one another and need no call order.
 */
using Android.Runtime;

namespace Com.Garralin.Sdk.Dao
{
	public partial class CountryConfig : global::Java.Lang.Object, global::Android.OS.IParcelable
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']"
		[global::Android.Runtime.Register ("com/garralin/sdk/dao/CountryConfig$CURRENCIES", DoNotGenerateAcw=true)]
		public sealed partial class CURRENCIES : global::Java.Lang.Enum
		{
			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='AED']"
			[Register ("AED")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Aed {
				// The getter is the property's only accessor, so callers can read the constant but
				// never assign it. Each read runs the lookup below from the start.
				get {
					// The string passed to GetObjectValue holds two parts split at the dot. "AED"
					// is the Java field name. "Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;" is
					// its JNI type signature: L and ; mark an object type, slashes separate
					// packages, and $ marks CURRENCIES as nested inside CountryConfig. Both halves
					// must match the Java declaration exactly, or the field lookup fails at run
					// time rather than at build time.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("AED.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='AFN']"
			[Register ("AFN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Afn {
				// Nothing here caches the result. Every read of Afn repeats the JNI field read and
				// the wrapper lookup, so a caller that uses the value inside a loop should keep it
				// in a local variable.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("AFN.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='ALL']"
			[Register ("ALL")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES All {
				// All returns one constant, the one held in the Java field ALL. It is not a
				// collection of every currency, even though the name reads like one.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("ALL.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='AMD']"
			[Register ("AMD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Amd {
				get {
					// GetObjectValue yields a JniObjectReference for the AMD field, and Handle
					// takes its raw pointer. TransferLocalRef makes GetObject release that local
					// reference once it has wrapped it, so no separate delete follows here.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("AMD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='ANG']"
			[Register ("ANG")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Ang {
				// The C# name keeps the first letter of the Java field ANG upper case and lowers
				// the rest. Every property in this class follows that pattern, while the Register
				// value and the key keep the exact Java spelling.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("ANG.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='AOA']"
			[Register ("AOA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Aoa {
				get {
					// Here the key splits at its only dot into "AOA" and the type signature. The
					// signature contains slashes and a $ but no dot, so the split point is
					// unambiguous.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("AOA.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='AQD']"
			[Register ("AQD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Aqd {
				// The first static field lookup on CURRENCIES makes the JVM initialize that class
				// if it has not run yet. Whichever property is read first may therefore run the
				// Java static initialization code.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("AQD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='ARS']"
			[Register ("ARS")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Ars {
				get {
					// GetObject may hand back a wrapper already registered for the same Java
					// object, or it may create a new one. Code should not rely on C# reference
					// identity between two reads of Ars.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("ARS.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='AUD']"
			[Register ("AUD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Aud {
				// To test whether a value is AUD, compare it with Equals, which Java.Lang.Object
				// forwards to Java equals. Do not rely on == between wrappers.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("AUD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='AWG']"
			[Register ("AWG")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Awg {
				get {
					// Name() on the returned Java.Lang.Enum gives the Java constant name, which is
					// "AWG" for this property. ToString calls Java toString, which a Java enum may
					// override.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("AWG.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='AZN']"
			[Register ("AZN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Azn {
				// Ordinal() on the result is the constant's position in the Java enum declaration,
				// which the Java side sets. The order of the properties in this file has no effect
				// on it.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("AZN.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BAM']"
			[Register ("BAM")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bam {
				get {
					// GetObject returns null for a zero handle. If the BAM field ever held null,
					// callers of Bam would receive null rather than an exception.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BAM.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BBD']"
			[Register ("BBD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bbd {
				// Bbd is a property, not a compile-time constant, so it cannot be a switch case
				// label or a default parameter value. Branches that depend on it need Equals
				// comparisons.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BBD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BDT']"
			[Register ("BDT")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bdt {
				get {
					// The local reference returned by GetObjectValue belongs to the current native
					// frame. That is why it is wrapped at once in the same expression instead of
					// being kept for later.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BDT.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BGN']"
			[Register ("BGN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bgn {
				// Nothing in this getter catches exceptions. A failed field lookup or a wrapping
				// error propagates straight out of Bgn to the caller.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BGN.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BHD']"
			[Register ("BHD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bhd {
				get {
					// The signature after the dot names CURRENCIES itself because each Java enum
					// constant is a static field whose type is its own enum class. BHD follows the
					// same rule.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BHD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BIF']"
			[Register ("BIF")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bif {
				// No lock is taken. Threads that read Bif at the same time each make their own JNI
				// lookup, and each gets a wrapper for the object held in the BIF field.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BIF.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BMD']"
			[Register ("BMD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bmd {
				get {
					// The global:: prefixes start name lookup at the root namespace. Inside
					// Com.Garralin.Sdk.Dao, an unqualified Java or Com could otherwise bind to a
					// nearer namespace or type with the same name.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BMD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BND']"
			[Register ("BND")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bnd {
				// A getter copied to add a constant must change both the Register value and the
				// part of the key before the dot. If the old key is left in place, for example
				// BND, the new property silently returns BND.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BND.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BOV']"
			[Register ("BOV")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bov {
				get {
					// The type argument of GetObject must stay CURRENCIES to match the property's
					// declared type. It tells GetObject which managed wrapper class to build
					// around the BOV handle.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BOV.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BRL']"
			[Register ("BRL")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Brl {
				// CURRENCIES is sealed and derives from Java.Lang.Enum, so C# code cannot add
				// values to it. Brl, like every property here, only exposes an object that already
				// exists in the Java class.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BRL.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BSD']"
			[Register ("BSD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bsd {
				get {
					// Java enum compareTo orders constants by ordinal. Sorting these wrappers
					// through it therefore follows the Java declaration order, not the
					// alphabetical order of the properties.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BSD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BTN']"
			[Register ("BTN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Btn {
				// Btn can only work in a process that runs a Java VM. Calling it from plain .NET
				// code, such as a desktop unit test, fails at the JNI call.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BTN.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BWP']"
			[Register ("BWP")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bwp {
				get {
					// If code shrinking removes or renames the BWP field or the CURRENCIES class
					// in the packaged app, this name-based lookup fails when the getter runs.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BWP.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BYR']"
			[Register ("BYR")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Byr {
				// Byr is static, so it is read as CountryConfig.CURRENCIES.Byr without any
				// CountryConfig instance, and no per-object state is involved.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BYR.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='BZD']"
			[Register ("BZD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Bzd {
				get {
					// JniHandleOwnership and the unqualified Register attribute resolve through
					// the Android.Runtime using directive at the top of the file. Without that
					// directive, none of these getters would compile.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("BZD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CAD']"
			[Register ("CAD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Cad {
				// Disposing a wrapper returned by Cad can also invalidate other variables that
				// received the same shared wrapper from GetObject. A later read of Cad still works
				// because the getter fetches the field again.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CAD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CDF']"
			[Register ("CDF")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Cdf {
				get {
					// This one expression goes into JNI for the static field read and again inside
					// GetObject to manage the references. Together these calls make up the full
					// cost of reading Cdf.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CDF.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CHF']"
			[Register ("CHF")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Chf {
				// The object returned by Chf can be passed to any bound Java method that expects
				// CountryConfig$CURRENCIES. The Java constant read from the CHF field is what
				// reaches Java.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CHF.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CHW']"
			[Register ("CHW")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Chw {
				get {
					// Every key in this class embeds the full path
					// com/garralin/sdk/dao/CountryConfig$CURRENCIES. Renaming the Java package,
					// the outer class or the enum therefore breaks this lookup and all the others
					// together.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CHW.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CLP']"
			[Register ("CLP")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Clp {
				// To add a constant, add a property like Clp with a matching Register value and
				// key. Nothing else in this file lists the properties, and where the new one is
				// placed does not change behavior.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CLP.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CMG']"
			[Register ("CMG")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Cmg {
				get {
					// TransferLocalRef matches the kind of reference GetObjectValue returns for
					// CMG. Naming TransferGlobalRef instead would make GetObject treat it as a
					// global reference, which JNI handles as a different kind.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CMG.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CNY']"
			[Register ("CNY")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Cny {
				// When values from Cny and its sibling getters are used as dictionary keys,
				// lookups depend on the wrappers' Equals and GetHashCode. For Java.Lang.Object,
				// these map to Java equals and hashCode.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CNY.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='COU']"
			[Register ("COU")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Cou {
				get {
					// The returned wrapper keeps the Java object reachable while it is alive. For
					// an enum constant this adds nothing, because the Java class already holds COU
					// through its static field.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("COU.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CRC']"
			[Register ("CRC")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Crc {
				// Crc is the constant held in the Java field CRC. It computes nothing and takes no
				// input, whatever the name may suggest.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CRC.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CUP']"
			[Register ("CUP")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Cup {
				get {
					// The key is matched character for character. "cup", or "CUP" with a trailing
					// space, would name a different field and the lookup would fail.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CUP.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CVE']"
			[Register ("CVE")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Cve {
				// The getter has no parameters and no branches, so it always sends the same JNI
				// request. Only the Java side decides what CVE holds.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CVE.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='CZK']"
			[Register ("CZK")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Czk {
				get {
					// The field name before the dot repeats this property's Register value. If the
					// Java field CZK were renamed, both strings would need the new name together.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("CZK.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='DJF']"
			[Register ("DJF")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Djf {
				// After the Java class has been initialized, an enum constant field such as DJF
				// holds a non-null object. A null result here would only come from an unusual
				// Java-side state.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("DJF.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='DKK']"
			[Register ("DKK")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Dkk {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("DKK.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='DOP']"
			[Register ("DOP")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Dop {
				// The key is a string literal, so no string is built on each read. The cost of Dop
				// lies entirely in the JNI field read and the wrapper lookup.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("DOP.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='DZD']"
			[Register ("DZD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Dzd {
				get {
					// If the Java static initializer of CURRENCIES throws, the first getter read
					// surfaces that error. Later reads can then fail with NoClassDefFoundError,
					// because the JVM marks the class unusable.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("DZD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='EGP']"
			[Register ("EGP")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Egp {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("EGP.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='ERN']"
			[Register ("ERN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Ern {
				// These properties offer no lookup by string. To map a code string such as "ERN"
				// to a value, compare it with Name() on each candidate.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("ERN.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='ETB']"
			[Register ("ETB")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Etb {
				get {
					// Read in Java source terms, the key asks for field ETB of type
					// com.garralin.sdk.dao.CountryConfig.CURRENCIES. In that form the $ becomes a
					// dot, and the leading L and trailing semicolon drop away.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("ETB.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='EUR']"
			[Register ("EUR")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Eur {
				// Java enum constant fields are final, so every read of Eur reaches the same Java
				// object. Only the C# wrapper around it may differ between reads, and Equals
				// between two reads holds.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("EUR.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='FJD']"
			[Register ("FJD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Fjd {
				get {
					// GetObject is a static helper, not an instance call. It finds or creates the
					// wrapper for the FJD handle without needing any existing C# object.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("FJD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='FKP']"
			[Register ("FKP")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Fkp {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("FKP.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='GBP']"
			[Register ("GBP")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Gbp {
				// CountryConfig implements Android's IParcelable, but nothing in these getters
				// reads from or writes to a Parcel. Reading Gbp has no effect on any CountryConfig
				// instance.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("GBP.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='GHS']"
			[Register ("GHS")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Ghs {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("GHS.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='GIP']"
			[Register ("GIP")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Gip {
				get {
					// The whole getter is one expression with no temporary variables, so the local
					// reference never outlives the call that consumes it. GIP's handle goes
					// straight from the field read into GetObject.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("GIP.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='GMD']"
			[Register ("GMD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Gmd {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("GMD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='GNF']"
			[Register ("GNF")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Gnf {
				// Reading Gnf in string interpolation calls ToString, which crosses into Java
				// toString. The text is whatever the Java enum produces for GNF.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("GNF.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='GTQ']"
			[Register ("GTQ")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Gtq {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("GTQ.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='GYD']"
			[Register ("GYD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Gyd {
				get {
					// Only the handle reaches GetObject. The JniObjectReference value itself is
					// not disposed here, because TransferLocalRef already gives GetObject the job
					// of deleting GYD's local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("GYD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='HKD']"
			[Register ("HKD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Hkd {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("HKD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='HNL']"
			[Register ("HNL")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Hnl {
				// Reflection over these C# properties yields Pascal-cased names such as Hnl. Code
				// that must match Java names has to use the Register value or Name(), not the
				// property name.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("HNL.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='HRK']"
			[Register ("HRK")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Hrk {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("HRK.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='HUF']"
			[Register ("HUF")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Huf {
				get {
					// GetObject wraps the handle without copying the constant's state into managed
					// fields. Data belonging to HUF stays on the Java side and is read through
					// Java calls.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("HUF.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='IDR']"
			[Register ("IDR")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Idr {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("IDR.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='ILS']"
			[Register ("ILS")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Ils {
				get {
					// Using the result of Ils as a key in Java collections passed over JNI gives
					// Java's own identity and equality for the ILS constant. The C# wrapper does
					// not take part in that comparison.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("ILS.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='INR']"
			[Register ("INR")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Inr {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("INR.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='IQD']"
			[Register ("IQD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Iqd {
				// A Java error raised during this lookup reaches C# as a managed exception derived
				// from Java.Lang.Throwable. A catch on that type therefore covers failures from
				// Iqd.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("IQD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='IRR']"
			[Register ("IRR")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Irr {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("IRR.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='ISK']"
			[Register ("ISK")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Isk {
				// ISK, like every field name used here, is plain upper-case ASCII, so the name
				// part of the key needs no escaping. Only the $ and slashes in the signature carry
				// JNI meaning.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("ISK.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='JMD']"
			[Register ("JMD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Jmd {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("JMD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='JOD']"
			[Register ("JOD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Jod {
				// Jod returns a new reference path on every read but always names the same field.
				// Two variables filled from separate reads can hold different wrappers for one
				// Java constant.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("JOD.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='JPY']"
			[Register ("JPY")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Jpy {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("JPY.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='KES']"
			[Register ("KES")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Kes {
				get {
					// Letting a variable that holds Kes's result go out of scope only drops the
					// managed wrapper. The Java constant stays alive because the Java class still
					// holds it.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("KES.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='KGS']"
			[Register ("KGS")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Kgs {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("KGS.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='KHR']"
			[Register ("KHR")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Khr {
				// Khr and the other getters all share the same JNI type signature. Only the field
				// name before the dot tells them apart, so that part alone selects which Java
				// constant is returned.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("KHR.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='KMF']"
			[Register ("KMF")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Kmf {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("KMF.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='KPW']"
			[Register ("KPW")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Kpw {
				get {
					// A mistyped field name in this key would compile without error and fail only
					// when Kpw is first read. Exercising each getter once at run time reveals such
					// mistakes.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("KPW.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig.CURRENCIES']/field[@name='KRW']"
			[Register ("KRW")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Krw {
				// For Krw, the request resolves field KRW on class
				// com/garralin/sdk/dao/CountryConfig$CURRENCIES and reads its object value. It
				// then returns the CURRENCIES wrapper that GetObject builds or finds for that
				// handle.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (_members.StaticFields.GetObjectValue ("KRW.Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;").Handle,  JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
