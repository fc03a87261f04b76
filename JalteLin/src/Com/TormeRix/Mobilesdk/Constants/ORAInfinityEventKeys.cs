/*
 * Publishes key strings as C# constants on a managed peer of a Java class, so C# code can use the
 * same key strings the Java library defines. Every key except Dcsipa starts with "wt." and then a
 * short suffix, and each C# name is its Register name in Pascal case: ORA_CLIP_CT becomes
 * OraClipCt, ORA_CG_N becomes OraCgN, DCSIPA becomes Dcsipa. Values are consts, so each caller
 * embeds the literal when built and no JNI call reads the Java field; a Java-side change reaches
 * C# only by editing the matching constant and rebuilding callers. The rest of the class connects
 * the peer to the JNI bridge through one static _members object, which class_ref, JniPeerMembers,
 * ThresholdClass and ThresholdType all read.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.TormeRix.Mobilesdk.Constants
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/constants/ORAInfinityEventKeys", DoNotGenerateAcw=true)]
	public partial class ORAInfinityEventKeys : global::Java.Lang.Object {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='DCSIPA']"
		[Register ("DCSIPA")]
		public const string Dcsipa = (string) "dcsipa";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_A_AC']"
		[Register ("ORA_A_AC")]
		public const string OraAAc = (string) "wt.a_ac";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_A_AI']"
		[Register ("ORA_A_AI")]
		public const string OraAAi = (string) "wt.a_ai";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_A_AN']"
		[Register ("ORA_A_AN")]
		public const string OraAAn = (string) "wt.a_an";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CG_N']"
		[Register ("ORA_CG_N")]
		public const string OraCgN = (string) "wt.cg_n";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_CT']"
		[Register ("ORA_CLIP_CT")]
		public const string OraClipCt = (string) "wt.clip_ct";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_DURATION']"
		[Register ("ORA_CLIP_DURATION")]
		public const string OraClipDuration = (string) "wt.clip_duration";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_DURATION_MIN']"
		[Register ("ORA_CLIP_DURATION_MIN")]
		public const string OraClipDurationMin = (string) "wt.clip_duration_min";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_DURATION_N']"
		[Register ("ORA_CLIP_DURATION_N")]
		public const string OraClipDurationN = (string) "wt.clip_duration_n";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_ERR']"
		[Register ("ORA_CLIP_ERR")]
		public const string OraClipErr = (string) "wt.clip_err";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_EV']"
		[Register ("ORA_CLIP_EV")]
		public const string OraClipEv = (string) "wt.clip_ev";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_ID']"
		[Register ("ORA_CLIP_ID")]
		public const string OraClipId = (string) "wt.clip_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_MINS']"
		[Register ("ORA_CLIP_MINS")]
		public const string OraClipMins = (string) "wt.clip_mins";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_MODE']"
		[Register ("ORA_CLIP_MODE")]
		public const string OraClipMode = (string) "wt.clip_mode";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_N']"
		[Register ("ORA_CLIP_N")]
		public const string OraClipN = (string) "wt.clip_n";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_PERC']"
		[Register ("ORA_CLIP_PERC")]
		public const string OraClipPerc = (string) "wt.clip_perc";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_PLAYER_RES']"
		[Register ("ORA_CLIP_PLAYER_RES")]
		public const string OraClipPlayerRes = (string) "wt.clip_player_res";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_PROVIDER']"
		[Register ("ORA_CLIP_PROVIDER")]
		public const string OraClipProvider = (string) "wt.clip_provider";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_RES']"
		[Register ("ORA_CLIP_RES")]
		public const string OraClipRes = (string) "wt.clip_res";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_SECS']"
		[Register ("ORA_CLIP_SECS")]
		public const string OraClipSecs = (string) "wt.clip_secs";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_SRC']"
		[Register ("ORA_CLIP_SRC")]
		public const string OraClipSrc = (string) "wt.clip_src";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_T']"
		[Register ("ORA_CLIP_T")]
		public const string OraClipT = (string) "wt.clip_t";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_CLIP_VOL']"
		[Register ("ORA_CLIP_VOL")]
		public const string OraClipVol = (string) "wt.clip_vol";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_OSS']"
		[Register ("ORA_OSS")]
		public const string OraOss = (string) "wt.oss";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_OSS_R']"
		[Register ("ORA_OSS_R")]
		public const string OraOssR = (string) "wt.oss_r";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_PN_ID']"
		[Register ("ORA_PN_ID")]
		public const string OraPnId = (string) "wt.pn_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_PN_SKU']"
		[Register ("ORA_PN_SKU")]
		public const string OraPnSku = (string) "wt.pn_sku";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_SI_CS']"
		[Register ("ORA_SI_CS")]
		public const string OraSiCs = (string) "wt.si_cs";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_TX_E']"
		[Register ("ORA_TX_E")]
		public const string OraTxE = (string) "wt.tx_e";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_TX_I']"
		[Register ("ORA_TX_I")]
		public const string OraTxI = (string) "wt.tx_i";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_TX_ID']"
		[Register ("ORA_TX_ID")]
		public const string OraTxId = (string) "wt.tx_id";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_TX_IT']"
		[Register ("ORA_TX_IT")]
		public const string OraTxIt = (string) "wt.tx_it";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_TX_S']"
		[Register ("ORA_TX_S")]
		public const string OraTxS = (string) "wt.tx_s";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityEventKeys']/field[@name='ORA_TX_U']"
		[Register ("ORA_TX_U")]
		public const string OraTxU = (string) "wt.tx_u";

		/// <summary>
		/// Hides the inherited class_ref so code working with this binding gets this Java class's
		/// handle instead of the one for java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// Each access walks from _members to its JniPeerType and returns that type's raw
				// reference handle; nothing is stored in this class, so the value always matches
				// the other members that read _members.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// DebuggerBrowsable Never keeps this property out of debugger variable views, and
		/// EditorBrowsable Advanced hides it from ordinary completion lists; neither attribute
		/// changes run-time behaviour.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1202:ElementsMustBeOrderedByAccess", Justification = "Conditional code generation")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Conditional code generation")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the one shared static table rather than one per object, so the base class
			// resolves fields and methods against this Java class for every wrapped instance;
			// returning the inherited table instead would send those lookups to java.lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Gives the base class the same JNI class handle that class_ref returns, taken from
			// _members on each read, so the class the base class sees and the class used for
			// member lookups can never be different Java types.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Returns the managed type recorded in _members, typeof(ORAInfinityEventKeys), so the
			// base class pairs this Java class with this C# type; it changes only if the _members
			// initializer below is given another type.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; the base constructor does all the handle work.
		/// With DoNotTransfer it keeps its own copy of javaReference and leaves the caller's
		/// reference alone. With TransferLocalRef or TransferGlobalRef it takes ownership of the
		/// passed reference, so the caller must not use or release it afterward. This is the only
		/// constructor and it is protected, so C# code reaches the keys through the type name and
		/// never needs an instance.
		/// </summary>
		protected ORAInfinityEventKeys (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// The JNI path must match the Register attribute on the class, or member lookups and the
		/// class handle would refer to a different Java type than the one this peer claims to wrap.
		/// Being static readonly, it is created once, when the type initializer first runs. Reading
		/// a const key such as OraClipId does not run that initializer, because const values are
		/// inlined at the call site, so code that only uses the keys never builds _members; the
		/// properties above and the constructor path are what bring it into use.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/oracle/cx/mobilesdk/constants/ORAInfinityEventKeys", typeof (ORAInfinityEventKeys));
	}
}
