/*
 * Exposes a Java enum class to C# over JNI, so managed code can read its constants, look one up by
 * name, list them all, and ask each constant for its CountryConfig.COUNTRIES value. Every member
 * goes through the shared static _members table. That table is keyed by the JNI class name and
 * resolves and caches method and field IDs by the "name.signature" strings passed to it. Each JNI
 * call returns a local reference, which is wrapped with TransferLocalRef so the managed wrapper
 * takes it over and releases it. The properties keep no values of their own, so each read goes
 * back to the Java side.
 */
using Android.OS;
using Android.Runtime;
using Android.Util;
using Java.Interop;
using System;

namespace Com.Garralin.Sdk.Dao
{
    public partial class CountryConfig : Java.Lang.Object, IParcelable
    {
        public sealed partial class COUNTRY_CODES : Java.Lang.Enum
        {
            /// <summary>
            /// _members ties this wrapper to the Java class named in its first argument, and every
            /// id string below is resolved against that class. A typo in the class name therefore
            /// makes every member fail at run time, not at build time.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/garralin/sdk/dao/CountryConfig$COUNTRY_CODES", typeof(COUNTRY_CODES));

            /// <summary>
            /// Gives internal callers the raw JNI handle of the Java class. The handle is read from
            /// _members rather than created here, so callers must not delete it.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Hands the runtime this type's member table for instances of this class. JNI lookups
            /// made through an instance then use the CountryConfig$COUNTRY_CODES class rather than
            /// a base class.
            /// </summary>
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType tell the Java.Lang.Object runtime which Java class
            /// and managed type this wrapper stands for. The runtime compares them with an
            /// instance's actual type to choose between virtual and non-virtual JNI calls.
            /// </summary>
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            /// <summary>
            /// Must name the same managed type that _members was built with. If it and
            /// ThresholdClass disagree, the runtime's choice of call style for an instance can be
            /// wrong.
            /// </summary>
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// The runtime uses this constructor, for example inside the GetObject calls in this
            /// class, to wrap an existing Java object. transfer says whether the new wrapper takes
            /// over javaReference; with TransferLocalRef it makes its own reference and then
            /// releases the local one.
            /// </summary>
            internal COUNTRY_CODES(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            /// <summary>
            /// Asks a constant for its COUNTRIES value. For example, Us.Country calls Java
            /// getCountry() on the US constant.
            /// </summary>
            public unsafe CountryConfig.COUNTRIES Country
            {
                [global::Android.Runtime.Register("getCountry", "()Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;", "GetGetCountryHandler")]
                get
                {
                    // The id joins the Java method name and its JNI signature (no parameters, a
                    // COUNTRIES return). It is the cache key _members uses, so it must match the
                    // Register attribute above exactly.
                    const string __id = "getCountry.()Lcom/garralin/sdk/dao/CountryConfig$COUNTRIES;";
                    try
                    {
                        // InvokeAbstractObjectMethod makes a virtual call through the object's
                        // Java class, so an override of getCountry in a constant-specific body is
                        // honoured. The null means no arguments.
                        var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                        // TransferLocalRef hands the returned local reference to the wrapper,
                        // which releases it. If getCountry returns null, the handle is zero and
                        // the property returns null.
                        return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRIES>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
            }

            /// <summary>
            /// Static, so it needs no instance. It calls Java getValues() and returns the
            /// SparseArray untyped, so callers must cast each element they read.
            /// </summary>
            public static unsafe Android.Util.SparseArray Values
            {
                [global::Android.Runtime.Register("getValues", "()Landroid/util/SparseArray;", "GetGetValuesHandler")]
                get
                {
                    const string __id = "getValues.()Landroid/util/SparseArray;";
                    try
                    {
                        // The argument pointer is null because getValues takes no parameters.
                        // Every read of Values makes a fresh JNI call, so hold the result in a
                        // local instead of reading Values inside a loop.
                        var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                        return global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    finally
                    {
                    }
                }
            }

            /// <summary>
            /// Passes name to Java valueOf, which matches constant names exactly and
            /// case-sensitively. ValueOf("US") returns the constant the Us property reads.
            /// ValueOf("Us") has no match, and Java's Enum.valueOf throws IllegalArgumentException
            /// for it.
            /// </summary>
            [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;", "")]
            public static unsafe COUNTRY_CODES ValueOf(string name)
            {
                // NewString copies the managed string into a new Java string and returns a local
                // reference, which the finally block below must delete.
                IntPtr native_name = JNIEnv.NewString(name);
                try
                {
                    // Reserves one JNI argument slot on the stack, which is why the method is
                    // unsafe. The slot lives only for this call, which is all the JNI invocation
                    // needs.
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_name);
                    var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;", __args);
                    return global::Java.Lang.Object.GetObject<COUNTRY_CODES>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Deleting in finally frees the local reference even when valueOf throws.
                    // Without it, each call would leave one more entry in the JNI local reference
                    // table until the current native frame ends.
                    JNIEnv.DeleteLocalRef(native_name);
                }
            }

            /// <summary>
            /// Wraps Java values(). It is distinct from the Values property, which calls getValues
            /// and returns a SparseArray instead of this array.
            /// </summary>
            [global::Android.Runtime.Register("values", "()[Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;", "")]
            public static unsafe COUNTRY_CODES[] InvokeValues()
            {
                try
                {
                    // Java's values() builds a new array on every call, so the managed array is a
                    // fresh copy each time, and changing its slots does not affect the enum.
                    var __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;", null);
                    // GetArray copies the Java array into a managed COUNTRY_CODES[], wrapping each
                    // element, and TransferLocalRef releases the array's local reference. Element
                    // order follows Java declaration order, not the order of the properties in
                    // this class.
                    return (COUNTRY_CODES[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(COUNTRY_CODES));
                }
                finally
                {
                }
            }


            /// <summary>
            /// Each constant property has the same shape: Register names the Java static field, and
            /// the getter reads that field through _members.StaticFields and wraps the result. The
            /// Java name is the upper-case one in Register and the id string, e.g. PF, while the
            /// managed name is Pf.
            /// </summary>
            [Register("PF")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Pf
            {
                get
                {
                    // The id is "field name.field type descriptor". _members resolves the field ID
                    // on first use and reuses it afterwards, so a mismatch with the Java field
                    // shows up as a NoSuchFieldError on the first read, not at build time.
                    var __v = _members.StaticFields.GetObjectValue("PF.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    // TransferLocalRef lets the wrapper own the local reference that
                    // GetObjectValue returned. With DoNotTransfer, that reference would be left
                    // for nobody to delete.
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Reading a static field needs no instance, so Ph can be used before any COUNTRY_CODES
            /// object exists on the managed side.
            /// </summary>
            [Register("PH")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ph
            {
                get
                {
                    // Every read of Ph makes a new JNI field read, since the property keeps no
                    // value of its own. Code that uses it in a loop should hold it in a local.
                    var __v = _members.StaticFields.GetObjectValue("PH.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// These properties are not compile-time constants, so they can't be C# switch case
            /// labels. Compare with Equals, or switch on Name() instead; for example, Pk.Name()
            /// returns "PK".
            /// </summary>
            [Register("PK")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Pk
            {
                get
                {
                    // A Java enum constant is a single instance, so Java equality holds between
                    // two reads of PK even if the two managed wrappers differ. Compare with Equals
                    // rather than by reference.
                    var __v = _members.StaticFields.GetObjectValue("PK.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Pl.Ordinal() gives the constant's position in Java declaration order, which the
            /// alphabetical layout of these properties does not fix. Don't infer it from where Pl
            /// sits in this class.
            /// </summary>
            [Register("PL")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Pl
            {
                get
                {
                    // The field name in this string, PL, is the name Java holds. The Register
                    // attribute must spell the same name, or the managed and Java sides describe
                    // different fields.
                    var __v = _members.StaticFields.GetObjectValue("PL.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Pr.Country returns whatever Java's getCountry gives for PR, through the instance
            /// property near the top of this class.
            /// </summary>
            [Register("PR")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Pr
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("PR.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// If the lookup or read of PT fails, the failure is raised from this getter as a Java
            /// exception.
            /// </summary>
            [Register("PT")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Pt
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("PT.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// To add a constant, copy this shape and change three spots together: the Register
            /// name, the field name in the id string and the property name. The descriptor after
            /// the dot stays the same for all of them.
            /// </summary>
            [Register("PW")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Pw
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("PW.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// ValueOf("PY") and Py reach the same Java constant by different routes: valueOf looks
            /// the name up inside Java, while this getter reads the static field directly.
            /// </summary>
            [Register("PY")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Py
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("PY.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Qa also appears in the array from InvokeValues. That array and these properties are
            /// two views of the same Java constants.
            /// </summary>
            [Register("QA")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Qa
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("QA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Each managed name is the Java name with only its first letter kept upper case, so RE
            /// becomes Re. The rule holds for the three-letter SYS too, which becomes Sys.
            /// </summary>
            [Register("RE")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Re
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("RE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
  
            /// <summary>
            /// A JNI static field lookup makes Java run the class's initialisation if it has not
            /// run yet, so the first constant read here can cost more than later ones.
            /// </summary>
            [Register("RO")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ro
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("RO.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Rs.ToString() goes to Java's toString, which for an enum returns its name unless the
            /// Java class overrides it. Use Name() when the exact text "RS" matters.
            /// </summary>
            [Register("RS")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Rs
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("RS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// To find a constant from text, pass the upper-case Java name to ValueOf, e.g.
            /// ValueOf("RU") for Ru. A lower-case or mixed-case string will not match.
            /// </summary>
            [Register("RU")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ru
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("RU.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// CompareTo from Java.Lang.Enum orders constants by ordinal. Rw.CompareTo(Sa)
            /// therefore depends on Java declaration order, not on the alphabetical order of these
            /// names.
            /// </summary>
            [Register("RW")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Rw
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("RW.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SA")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sa
            {
                get
                {
                    // StaticFields uses the same class lookup as StaticMethods above, so every
                    // static read and call in this class shares the one cached class reference.
                    var __v = _members.StaticFields.GetObjectValue("SA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SB")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sb
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SB.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SC")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sc
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SC.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SD")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sd
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SD.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SE")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Se
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SG")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sg
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SG.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SI")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Si
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SI.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SK")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sk
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SK.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SL")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sl
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SL.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SM")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sm
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SM.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// All these getters return wrappers over Java objects rather than a managed enum, so
            /// there is no numeric value to cast a constant to. Use Ordinal() for the Java
            /// position.
            /// </summary>
            [Register("SN")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sn
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SO")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES So
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SO.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SR")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sr
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SR.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("ST")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES St
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("ST.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
    
            [Register("SV")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sv
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SV.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// SYS has three letters where the names around it have two. Its Register name and id
            /// string carry the same three letters, and ValueOf needs "SYS" to find it.
            /// </summary>
            [Register("SYS")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sys
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SYS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("SZ")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Sz
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("SZ.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TA")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ta
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TC")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tc
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TC.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TD")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Td
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TD.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TG")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tg
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TG.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TH")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Th
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TH.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TM")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tm
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TM.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TN")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tn
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TO")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES To
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TO.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TR")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tr
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TR.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TT")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tt
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TT.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TV")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tv
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TV.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Because COUNTRY_CODES derives from Java.Lang.Object, Tw can be passed where Java
            /// expects an Object, and the JNI call receives the Java constant itself.
            /// </summary>
            [Register("TW")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tw
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TW.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("TZ")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Tz
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("TZ.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("UA")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ua
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("UA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("UG")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ug
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("UG.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("UM")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Um
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("UM.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Us is the constant that ValueOf("US") returns in the example on ValueOf; both routes
            /// end at the same Java object.
            /// </summary>
            [Register("US")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Us
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("US.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("UY")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Uy
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("UY.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("UZ")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Uz
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("UZ.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
  
            [Register("VA")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Va
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("VA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
    
            [Register("VE")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ve
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("VE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("VG")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Vg
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("VG.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("VI")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Vi
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("VI.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// To store a choice, save Vn.Name() and restore it with ValueOf. The name stays valid
            /// as long as the Java field VN keeps its name, whereas the ordinal shifts if constants
            /// are reordered in Java.
            /// </summary>
            [Register("VN")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Vn
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("VN.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
  
            [Register("VU")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Vu
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("VU.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("WS")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ws
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("WS.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("YE")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Ye
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("YE.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
  
            /// <summary>
            /// Like every getter here, Yt uses StaticFields.GetObjectValue and never StaticMethods.
            /// It only reads a field and runs no Java method, apart from class initialisation on
            /// first use.
            /// </summary>
            [Register("YT")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Yt
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("YT.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("ZA")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Za
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("ZA.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            [Register("ZM")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Zm
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("ZM.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
   
            /// <summary>
            /// Zw is the last property in this class, but its place in the array from InvokeValues
            /// is set by Java declaration order.
            /// </summary>
            [Register("ZW")]
            public static global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES Zw
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("ZW.Lcom/garralin/sdk/dao/CountryConfig$COUNTRY_CODES;");
                    return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.CountryConfig.COUNTRY_CODES>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }
}
