/*
 * Exposes a Java enum of countries, a Java comparator over CountryConfig objects and a Java enum
 * of country codes to C#, with every member forwarding through JNI. Each static enum property
 * looks up the matching Java static field by its name and JNI signature in the type's _members
 * table, then wraps the returned local reference as a managed peer. Instance and static methods
 * call Java methods the same way. CountryComparator can be created from C# with a language value;
 * its n_ callbacks route Java calls back into the virtual Compare overloads so a C# subclass can
 * override them. No country value is cached on the C# side, so every read is a fresh call into the
 * Java runtime.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Com.Garralin.Sdk;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace Com.Garralin.Sdk.Dao
{
	public partial class CountryConfig
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']"
		public sealed partial class COUNTRIES : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='TRINIDAD_AND_TOBAGO']"
			[Register ("TRINIDAD_AND_TOBAGO")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES TrinidadAndTobago {
				// Reads the Java static field on every call, and the getter keeps no copy, so each
				// access crosses JNI. The field is found through the _members table of COUNTRIES
				// by the id on the next line.
				get {
					// The id is the Java field name, a dot, then the field's JNI type signature;
					// the $ marks COUNTRIES as nested in CountryConfig. If either half stops
					// matching the Java class, the lookup fails at run time, not at compile time.
					const string __id = "TRINIDAD_AND_TOBAGO.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					// GetObjectValue returns a JNI local reference to the enum constant stored in
					// the static field.
					var __v = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef gives the local reference to the wrapper, which takes
					// ownership of it, so the getter does not free it. A zero handle gives back
					// null instead of a wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='TRISTAN_DA_CUNHA']"
			[Register ("TRISTAN_DA_CUNHA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES TristanDaCunha {
				// The C# name TristanDaCunha is only the managed spelling. The Java constant name
				// TRISTAN_DA_CUNHA, in Register and in the id, is what the lookup uses.
				get {
					const string __id = "TRISTAN_DA_CUNHA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='TUNISIA']"
			[Register ("TUNISIA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Tunisia {
				get {
					const string __id = "TUNISIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='TURKEY']"
			[Register ("TURKEY")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Turkey {
				get {
					// Renaming this C# property does not affect the lookup; only editing the id
					// string would, since the id alone selects the Java field.
					const string __id = "TURKEY.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='TURKMENISTAN']"
			[Register ("TURKMENISTAN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Turkmenistan {
				get {
					const string __id = "TURKMENISTAN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='TURKS_AND_CAICOS_ISLANDS']"
			[Register ("TURKS_AND_CAICOS_ISLANDS")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES TurksAndCaicosIslands {
				get {
					// Worked example of the id: TURKS_AND_CAICOS_ISLANDS, then a dot, then
					// Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES; with its trailing semicolon,
					// which is the JNI form of a reference to the COUNTRIES class.
					const string __id = "TURKS_AND_CAICOS_ISLANDS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='TUVALU']"
			[Register ("TUVALU")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Tuvalu {
				get {
					const string __id = "TUVALU.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='UGANDA']"
			[Register ("UGANDA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Uganda {
				get {
					const string __id = "UGANDA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='UK']"
			[Register ("UK")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Uk {
				get {
					// The Java constant is UK while the property is Uk. ValueOf("UK") and this
					// getter reach the same constant, but ValueOf("Uk") does not, because Java
					// enum names match case-sensitively.
					const string __id = "UK.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='UKRAINE']"
			[Register ("UKRAINE")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Ukraine {
				get {
					const string __id = "UKRAINE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='UNITED_ARAB_EMIRATES']"
			[Register ("UNITED_ARAB_EMIRATES")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES UnitedArabEmirates {
				get {
					const string __id = "UNITED_ARAB_EMIRATES.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='UNITED_STATES_MINOR_OUTLYING_ISLANDS']"
			[Register ("UNITED_STATES_MINOR_OUTLYING_ISLANDS")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES UnitedStatesMinorOutlyingIslands {
				get {
					const string __id = "UNITED_STATES_MINOR_OUTLYING_ISLANDS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='URUGUAY']"
			[Register ("URUGUAY")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Uruguay {
				get {
					const string __id = "URUGUAY.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='USA']"
			[Register ("USA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Usa {
				get {
					const string __id = "USA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='UZBEKISTAN']"
			[Register ("UZBEKISTAN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Uzbekistan {
				get {
					const string __id = "UZBEKISTAN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='VANUATU']"
			[Register ("VANUATU")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Vanuatu {
				get {
					const string __id = "VANUATU.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='VATICAN_CITY_STATE']"
			[Register ("VATICAN_CITY_STATE")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES VaticanCityState {
				get {
					const string __id = "VATICAN_CITY_STATE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='VENEZUELA']"
			[Register ("VENEZUELA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Venezuela {
				get {
					const string __id = "VENEZUELA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='VIETNAM']"
			[Register ("VIETNAM")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Vietnam {
				get {
					const string __id = "VIETNAM.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='VIRGIN_ISLANDS_USA']"
			[Register ("VIRGIN_ISLANDS_USA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES VirginIslandsUsa {
				get {
					const string __id = "VIRGIN_ISLANDS_USA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='WALLIS_AND_FUTUNA_ISLANDS']"
			[Register ("WALLIS_AND_FUTUNA_ISLANDS")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES WallisAndFutunaIslands {
				get {
					const string __id = "WALLIS_AND_FUTUNA_ISLANDS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='WESTERN_SAHARA']"
			[Register ("WESTERN_SAHARA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES WesternSahara {
				get {
					const string __id = "WESTERN_SAHARA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='YEMEN']"
			[Register ("YEMEN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Yemen {
				get {
					const string __id = "YEMEN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='ZAIRE']"
			[Register ("ZAIRE")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Zaire {
				get {
					const string __id = "ZAIRE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='ZAMBIA']"
			[Register ("ZAMBIA")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Zambia {
				get {
					const string __id = "ZAMBIA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/field[@name='ZIMBABWE']"
			[Register ("ZIMBABWE")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES Zimbabwe {
				get {
					// This getter only reads what the Java class defines, so a new constant needs
					// a Java field with exactly the name used in its id.
					const string __id = "ZIMBABWE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI handle of the Java class com/garralin/sdk/dao/CountryConfig$COUNTRIES, resolved
			/// and held by _members. It is internal so other binding code in this assembly can pass
			/// the class to JNI calls.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Gives the inherited Java.Lang.Object machinery this type's member table, so
				// calls made through the base are resolved against the COUNTRIES Java class.
				get { return _members; }
			}

			/// <summary>
			/// Together with ThresholdType, tells the runtime which Java class and managed type
			/// this binding is declared for. The runtime compares these against an object's actual
			/// type when it chooses how to dispatch Java calls.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				// Both threshold members read from _members, so they always agree with the class
				// name given to it at the end of this class.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor used when a Java enum constant crosses into C# through
			/// GetObject; it adopts the given reference according to the transfer mode. Outside the
			/// assembly, constants are obtained through the static properties, ValueOf or
			/// InvokeValues.
			/// </summary>
			internal COUNTRIES (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/method[@name='getCurrency' and count(parameter)=0]"
			public unsafe global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES Currency {
				[Register ("getCurrency", "()Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;", "GetGetCurrencyHandler")]
				get {
					// Calls the Java method getCurrency on this constant and wraps the result as a
					// CURRENCIES value; a null Java result gives null here.
					const string __id = "getCurrency.()Lcom/garralin/sdk/dao/CountryConfig$CURRENCIES;";
					// The finally block is empty because no local references are created before
					// the call, so there is nothing to release.
					try {
						// InvokeAbstractObjectMethod dispatches through the Java object's own
						// method table, so if a constant overrides getCurrency on the Java side,
						// that override runs.
						JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
						return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CURRENCIES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/method[@name='getID' and count(parameter)=0]"
			public unsafe int ID {
				[Register ("getID", "()I", "GetGetIDHandler")]
				get {
					const string __id = "getID.()I";
					try {
						// getID is called on every read. The int comes back by value, so unlike
						// the object-returning members no reference ownership is involved.
						int __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/method[@name='getValues' and count(parameter)=0]"
			public static unsafe global::Android.Util.SparseArray Values {
				[Register ("getValues", "()Landroid/util/SparseArray;", "GetGetValuesHandler")]
				get {
					const string __id = "getValues.()Landroid/util/SparseArray;";
					try {
						// Static call to getValues on the Java class with no instance; the null
						// stands for an empty argument list.
						JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
						// The result is wrapped as a non-generic SparseArray, so its elements come
						// out as Java.Lang.Object and the caller must cast them. Which int keys it
						// holds is decided on the Java side.
						return global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;", "")]
			public static unsafe global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES ValueOf (string name)
			{
				// Converts the managed string into a new Java string and returns a local reference
				// that this method owns and must free.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// One JNI argument slot on the stack; stackalloc memory is reclaimed when the
					// method returns, so nothing has to be freed for it.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java enum valueOf matches the constant name exactly. For example,
					// ValueOf("TUNISIA") gives the same constant as the Tunisia property, but an
					// unknown name makes Java throw IllegalArgumentException, which reaches the C#
					// caller as an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freed in finally, so the Java string's local reference is released even when
					// valueOf throws. JNI local reference slots are limited, so leaking one on
					// each call in a loop could exhaust them.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRIES']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;", "")]
			public static unsafe global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES[] InvokeValues ()
			{
				try {
					// Calls the Java enum's static values method, which returns a new array in
					// declaration order on each call.
					JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;", null);
					// GetArray copies the Java array into a new managed array, wrapping each
					// element as COUNTRIES, and takes ownership of the array's local reference.
					// The method is named InvokeValues because the name Values is already used by
					// the getValues property.
					return (global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES));
				} finally {
				}
			}

			/// <summary>
			/// Per-type table that caches the Java class and the field and method ids looked up by
			/// the strings above, and every member of COUNTRIES goes through it. The class name
			/// must match the nested Java class exactly, including the $.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/CountryConfig$COUNTRIES", typeof (COUNTRIES));
		}
	}
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig']"
	public partial class CountryConfig : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// DoNotGenerateAcw=true means the build emits no Java callable wrapper for this type,
		/// because the Java class com/garralin/sdk/dao/CountryConfig$CountryComparator already
		/// exists in the bound library and this class wraps it.
		/// </summary>
		[global::Android.Runtime.Register ("com/garralin/sdk/dao/CountryConfig$CountryComparator", DoNotGenerateAcw=true)]
		public class CountryComparator : global::Java.Lang.Object, global::Java.Util.IComparator {
			/// <summary>
			/// Class handle for CountryComparator, taken from its own _members table, which is
			/// distinct from the one used by COUNTRIES.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike COUNTRIES, this class is not sealed, so these threshold values matter. A C#
			/// subclass has a runtime type different from ThresholdType, and that changes how the
			/// Compare calls below dispatch.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor for comparators that already exist in Java. It is protected, so
			/// a C# subclass can chain to it from its own wrapping constructor.
			/// </summary>
			protected CountryComparator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$CountryComparator']/constructor[@name='CountryConfig$CountryComparator' and count(parameter)=1 and parameter[1][@type='com.garralin.sdk.RALNEDORConstants$LANGUAGES']]"
			[Register (".ctor", "(Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;)V", "")]
			public unsafe CountryComparator (global::Com.Garralin.Sdk.RALNEDORConstants.LANGUAGES language) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero Handle here means the Java object already exists, as when the runtime
				// builds the managed side of a Java-created instance, so no second Java object is
				// made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null language is passed to Java as a null reference; this constructor does
					// not check for it.
					__args [0] = new JniArgumentValue ((language == null) ? IntPtr.Zero : ((global::Java.Lang.Object) language).Handle);
					// StartCreateInstance receives GetType(), so for a C# subclass it allocates an
					// instance of that subclass's Java type rather than the plain comparator,
					// which keeps Java calls routed back to the C# overrides.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;)V", GetType (), __args);
					// SetHandle binds this wrapper to the new Java object before the Java
					// constructor runs, so callbacks made during construction can find the managed
					// peer.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with the same signature and arguments as the
					// previous step; the two signatures must stay identical.
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/garralin/sdk/RALNEDORConstants$LANGUAGES;)V", this, __args);
				} finally {
					// Keeps language reachable until the Java call returns, because only its raw
					// handle was copied into the argument slot and collecting the wrapper could
					// release that handle mid-call.
					global::System.GC.KeepAlive (language);
				}
			}

			/// <summary>
			/// Delegate for the Java-to-C# callback of the typed compare, created on first request
			/// and reused afterwards.
			/// </summary>
			static Delegate cb_compare_Lcom_garralin_sdk_dao_CountryConfig_Lcom_garralin_sdk_dao_CountryConfig_;
#pragma warning disable 0169
			static Delegate GetCompare_Lcom_garralin_sdk_dao_CountryConfig_Lcom_garralin_sdk_dao_CountryConfig_Handler ()
			{
				// JNINativeWrapper.CreateDelegate wraps the static callback so that exceptions
				// thrown in C# are handled at the JNI boundary instead of unwinding into Java
				// frames.
				if (cb_compare_Lcom_garralin_sdk_dao_CountryConfig_Lcom_garralin_sdk_dao_CountryConfig_ == null)
					cb_compare_Lcom_garralin_sdk_dao_CountryConfig_Lcom_garralin_sdk_dao_CountryConfig_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_Compare_Lcom_garralin_sdk_dao_CountryConfig_Lcom_garralin_sdk_dao_CountryConfig_);
				return cb_compare_Lcom_garralin_sdk_dao_CountryConfig_Lcom_garralin_sdk_dao_CountryConfig_;
			}

			/// <summary>
			/// Entry point from Java. The jnienv pointer and the three handles are raw JNI values,
			/// valid only for the duration of this call.
			/// </summary>
			static int n_Compare_Lcom_garralin_sdk_dao_CountryConfig_Lcom_garralin_sdk_dao_CountryConfig_ (IntPtr jnienv, IntPtr native__this, IntPtr native_country1, IntPtr native_country2)
			{
				// DoNotTransfer is used because the Java caller owns these references, so the
				// wrappers must not free them.
				global::Com.Garralin.Sdk.Dao.CountryConfig.CountryComparator __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CountryComparator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Garralin.Sdk.Dao.CountryConfig country1 = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig> (native_country1, JniHandleOwnership.DoNotTransfer);
				global::Com.Garralin.Sdk.Dao.CountryConfig country2 = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig> (native_country2, JniHandleOwnership.DoNotTransfer);
				// Calls the virtual Compare, so a C# override runs if one exists. Otherwise the
				// base implementation calls into Java; because a subclass's type differs from the
				// threshold type, that call is non-virtual and reaches the Java method instead of
				// re-entering this callback.
				int __ret = __this.Compare (country1, country2);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$CountryComparator']/method[@name='compare' and count(parameter)=2 and parameter[1][@type='com.garralin.sdk.dao.CountryConfig'] and parameter[2][@type='com.garralin.sdk.dao.CountryConfig']]"
			[Register ("compare", "(Lcom/garralin/sdk/dao/CountryConfig;Lcom/garralin/sdk/dao/CountryConfig;)I", "GetCompare_Lcom_garralin_sdk_dao_CountryConfig_Lcom_garralin_sdk_dao_CountryConfig_Handler")]
			public virtual unsafe int Compare (global::Com.Garralin.Sdk.Dao.CountryConfig country1, global::Com.Garralin.Sdk.Dao.CountryConfig country2)
			{
				// Id of the Java compare that takes two CountryConfig arguments and returns an
				// int.
				const string __id = "compare.(Lcom/garralin/sdk/dao/CountryConfig;Lcom/garralin/sdk/dao/CountryConfig;)I";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null country becomes a Java null reference; the C# side does not reject
					// it.
					__args [0] = new JniArgumentValue ((country1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) country1).Handle);
					__args [1] = new JniArgumentValue ((country2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) country2).Handle);
					// Worked example: on a plain CountryComparator the runtime type equals the
					// declared peer type, so this is a virtual Java call. On a C# subclass that
					// calls base.Compare the types differ, and the call goes non-virtually to the
					// Java implementation.
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
					// Both arguments stay reachable until Java returns, since only their raw
					// handles were placed in the argument slots.
					global::System.GC.KeepAlive (country1);
					global::System.GC.KeepAlive (country2);
				}
			}

			/// <summary>
			/// Separate delegate for the Object-typed compare, which is the method the IComparator
			/// interface declares.
			/// </summary>
			static Delegate cb_compare_Ljava_lang_Object_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetCompare_Ljava_lang_Object_Ljava_lang_Object_Handler ()
			{
				if (cb_compare_Ljava_lang_Object_Ljava_lang_Object_ == null)
					cb_compare_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_Compare_Ljava_lang_Object_Ljava_lang_Object_);
				return cb_compare_Ljava_lang_Object_Ljava_lang_Object_;
			}

			static int n_Compare_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_country1, IntPtr native_country2)
			{
				global::Com.Garralin.Sdk.Dao.CountryConfig.CountryComparator __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.CountryComparator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The arguments arrive as plain Java objects and are wrapped as Java.Lang.Object,
				// so overload resolution two lines down picks the Object overload of Compare, not
				// the CountryConfig one.
				global::Java.Lang.Object country1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_country1, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object country2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_country2, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.Compare (country1, country2);
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$CountryComparator']/method[@name='compare' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.Object']]"
			[Register ("compare", "(Ljava/lang/Object;Ljava/lang/Object;)I", "GetCompare_Ljava_lang_Object_Ljava_lang_Object_Handler")]
			public virtual unsafe int Compare (global::Java.Lang.Object country1, global::Java.Lang.Object country2)
			{
				// Id of compare(Object, Object), which Java reaches through the Comparator
				// interface, for example when a sort is given this comparator.
				const string __id = "compare.(Ljava/lang/Object;Ljava/lang/Object;)I";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((country1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) country1).Handle);
					__args [1] = new JniArgumentValue ((country2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) country2).Handle);
					// Uses the same dispatch rule as the typed overload. C# calls whose arguments
					// are typed as Java.Lang.Object land here even when the objects are
					// CountryConfig instances, and the Java class decides how it handles them.
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
					global::System.GC.KeepAlive (country1);
					global::System.GC.KeepAlive (country2);
				}
			}

			/// <summary>
			/// Member table for CountryComparator; its class name must match the nested Java class
			/// exactly, or every call on this type fails to resolve.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/CountryConfig$CountryComparator", typeof (CountryComparator));
		}

		[global::Android.Runtime.Register ("com/garralin/sdk/dao/CountryConfig$COUNTRY_CODES", DoNotGenerateAcw=true)]
		public sealed partial class COUNTRY_CODES : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AD']"
			[Register ("AD")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ad {
				// COUNTRY_CODES constants are read the same way as COUNTRIES: each access fetches
				// the Java static field through the COUNTRY_CODES _members table and wraps the
				// returned local reference, with nothing kept on the C# side.
				get {
					// The signature part names COUNTRY_CODES, not COUNTRIES; an id copied from the
					// other enum without that change would make the field lookup fail.
					const string __id = "AD.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AE']"
			[Register ("AE")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ae {
				get {
					const string __id = "AE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AF']"
			[Register ("AF")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Af {
				get {
					const string __id = "AF.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AG']"
			[Register ("AG")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ag {
				get {
					const string __id = "AG.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AI']"
			[Register ("AI")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ai {
				get {
					const string __id = "AI.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AL']"
			[Register ("AL")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Al {
				get {
					const string __id = "AL.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AM']"
			[Register ("AM")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Am {
				get {
					const string __id = "AM.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AN']"
			[Register ("AN")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES An {
				get {
					const string __id = "AN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AO']"
			[Register ("AO")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ao {
				get {
					const string __id = "AO.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AQ']"
			[Register ("AQ")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Aq {
				get {
					const string __id = "AQ.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AR']"
			[Register ("AR")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ar {
				get {
					const string __id = "AR.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AS']"
			[Register ("AS")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES As {
				// The Java field AS becomes the C# property As; only the string in the id drives
				// the lookup, so the property name can differ in case.
				get {
					const string __id = "AS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AT']"
			[Register ("AT")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES At {
				get {
					const string __id = "AT.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AU']"
			[Register ("AU")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Au {
				get {
					const string __id = "AU.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AW']"
			[Register ("AW")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Aw {
				get {
					const string __id = "AW.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='CountryConfig$COUNTRY_CODES']/field[@name='AZ']"
			[Register ("AZ")]
			public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Az {
				// Like the other getters, this returns null if the Java field holds null, because
				// GetObject maps a zero handle to null rather than creating a wrapper.
				get {
					const string __id = "AZ.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
