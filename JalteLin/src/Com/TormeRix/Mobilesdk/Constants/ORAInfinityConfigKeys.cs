/*
 * Publishes setting key strings as C# constants on a managed peer of a Java class, so C# callers
 * use the same keys the Java library defines. Each constant's Register attribute ties it to the
 * Java static field of that name, but its value is a C# const: callers embed the literal when they
 * are built and never read the Java field at run time. If the Java value changes, the two sides
 * differ until the matching constant here is edited and callers are rebuilt. The remaining members
 * give the JNI bridge the class handle, member table and managed type it needs to wrap a Java
 * instance, and all of them come from the single static _members.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.TormeRix.Mobilesdk.Constants
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/constants/ORAInfinityConfigKeys", DoNotGenerateAcw=true)]
	public partial class ORAInfinityConfigKeys : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_BEACON_AUTO_ENABLED']"
		[Register ("VIDEO_BEACON_AUTO_ENABLED")]
		public const string VideoBeaconAutoEnabled = (string) "ora_dc_video_beacon_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_BEACON_RATE']"
		[Register ("VIDEO_BEACON_RATE")]
		public const string VideoBeaconRate = (string) "ora_dc_video_beacon_rate";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_BIN']"
		[Register ("VIDEO_BIN")]
		public const string VideoBin = (string) "ora_dc_video_bin";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_COMPLETION_AUTO_ENABLED']"
		[Register ("VIDEO_COMPLETION_AUTO_ENABLED")]
		public const string VideoCompletionAutoEnabled = (string) "ora_dc_video_completion_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_ERROR_AUTO_ENABLED']"
		[Register ("VIDEO_ERROR_AUTO_ENABLED")]
		public const string VideoErrorAutoEnabled = (string) "ora_dc_video_error_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_LOAD_AUTO_ENABLED']"
		[Register ("VIDEO_LOAD_AUTO_ENABLED")]
		public const string VideoLoadAutoEnabled = (string) "ora_dc_video_load_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_LOAD_META_AUTO_ENABLED']"
		[Register ("VIDEO_LOAD_META_AUTO_ENABLED")]
		public const string VideoLoadMetaAutoEnabled = (string) "ora_dc_video_load_meta_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_PAUSE_AUTO_ENABLED']"
		[Register ("VIDEO_PAUSE_AUTO_ENABLED")]
		public const string VideoPauseAutoEnabled = (string) "ora_dc_video_pause_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_PCT_INC']"
		[Register ("VIDEO_PCT_INC")]
		public const string VideoPctInc = (string) "ora_dc_video_pct_inc";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_PLAY_AUTO_ENABLED']"
		[Register ("VIDEO_PLAY_AUTO_ENABLED")]
		public const string VideoPlayAutoEnabled = (string) "ora_dc_video_play_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_QUARTILE_AUTO_ENABLED']"
		[Register ("VIDEO_QUARTILE_AUTO_ENABLED")]
		public const string VideoQuartileAutoEnabled = (string) "ora_dc_video_quartile_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_RESUME_AUTO_ENABLED']"
		[Register ("VIDEO_RESUME_AUTO_ENABLED")]
		public const string VideoResumeAutoEnabled = (string) "ora_dc_video_resume_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_SEEK_AUTO_ENABLED']"
		[Register ("VIDEO_SEEK_AUTO_ENABLED")]
		public const string VideoSeekAutoEnabled = (string) "ora_dc_video_seek_auto_enabled";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk.constants']/class[@name='ORAInfinityConfigKeys']/field[@name='VIDEO_VOLUME_CHANGE_AUTO_ENABLED']"
		[Register ("VIDEO_VOLUME_CHANGE_AUTO_ENABLED")]
		public const string VideoVolumeChangeAutoEnabled = (string) "ora_dc_video_volume_change_auto_enabled";
		/// <summary>
		/// Hides the base class's class_ref with this type's own JNI class handle; it is read from
		/// _members on every access rather than cached, so it cannot drift from what JniPeerMembers
		/// reports.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member table, so JNI lookups made for an
		/// instance target this Java class rather than java.lang.Object; every instance gets the
		/// same static table.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1202:ElementsMustBeOrderedByAccess", Justification = "Conditional code generation")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Conditional code generation")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class handle to the base class; it reads the same _members
		/// as class_ref and JniPeerMembers, so all three always describe one Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed type that _members was built with, typeof(ORAInfinityConfigKeys), so
		/// the base class pairs this Java class with this C# type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object: the base constructor either keeps its own copy of
		/// javaReference (DoNotTransfer) or takes ownership of the passed local or global
		/// reference, as transfer says. It is the only constructor and is protected, so C# code
		/// cannot create an instance directly; the keys are read through the type name.
		/// </summary>
		protected ORAInfinityConfigKeys (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// The JNI path here must match the class's Register attribute so both name the same Java
		/// type. As a static readonly field it is built once, when the type initializer runs;
		/// reading a const key does not run that initializer, because const values are inlined at
		/// the call site, so only the properties above and the constructor bring _members into use.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/oracle/cx/mobilesdk/constants/ORAInfinityConfigKeys", typeof (ORAInfinityConfigKeys));
	}
}
