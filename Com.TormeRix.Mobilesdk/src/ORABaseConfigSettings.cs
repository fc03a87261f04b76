/*
 * Exposes a Java enum of configuration keys to .NET through JNI. Each static property reads one
 * enum constant from the Java class, and each instance member forwards a call on that constant to
 * its Java method. Every field read and method call goes through the shared _members table, keyed
 * by the Java name plus its JNI type signature, so a key that does not match the Java side only
 * fails when that member is used. Callers first get a constant (from a property, Get or ValueOf)
 * and then read its typed value or key metadata from it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORABaseConfigSettings", DoNotGenerateAcw=true)]
	public sealed class ORABaseConfigSettings : global::Java.Lang.Enum, global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettings {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='ACTIVITY_AUTO_ENABLED']"
		[Register ("ACTIVITY_AUTO_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings ActivityAutoEnabled {
			// Every constant getter in this class follows the same pattern. The lookup key is the
			// Java field name, a dot, and then the field's JNI type descriptor, and GetObjectValue
			// reads that static field. No managed field caches the result, so each access does a
			// fresh JNI field read.
			get {
				// TransferLocalRef hands the local reference from the field read to the wrapper
				// that GetObject returns. The reference is therefore released by the runtime and
				// not leaked on each call.
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("ACTIVITY_AUTO_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='APP_NAME']"
		[Register ("APP_NAME")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings AppName {
			// Only the field name before the dot changes from one getter to the next. The
			// descriptor after it must stay this enum's own class signature, because
			// GetObjectValue resolves the field by name and type together.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("APP_NAME.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='APP_START_AUTO_ENABLED']"
		[Register ("APP_START_AUTO_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings AppStartAutoEnabled {
			// A misspelled field name here compiles but fails at run time when the property is
			// first read. The JNI field lookup happens then, not when the class loads.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("APP_START_AUTO_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='APP_VERSION']"
		[Register ("APP_VERSION")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings AppVersion {
			// Like the other constants, this returns a wrapper around the Java enum instance. Any
			// typed value it carries is read through the instance members further down, such as
			// StringValue or IntValue.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("APP_VERSION.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='AUTO_SEND_THRESHOLD_PERCENT']"
		[Register ("AUTO_SEND_THRESHOLD_PERCENT")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings AutoSendThresholdPercent {
			// The constant only identifies a setting. Which typed accessor gives a meaningful
			// result for it (IntValue, DoubleValue and so on) is decided by the Java
			// implementation.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("AUTO_SEND_THRESHOLD_PERCENT.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='BATTERY_CHECK_MILLIS']"
		[Register ("BATTERY_CHECK_MILLIS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings BatteryCheckMillis {
			// The read goes through the static-field accessor of _members, so it does not need an
			// instance of this class. It works before any constant has been obtained.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("BATTERY_CHECK_MILLIS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='BATTERY_MIN_CHG_PERCENT']"
		[Register ("BATTERY_MIN_CHG_PERCENT")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings BatteryMinChgPercent {
			// Reading this property twice does two JNI field reads. Code that calls it in a loop
			// can hold the result in a local variable instead.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("BATTERY_MIN_CHG_PERCENT.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='DEBUG']"
		[Obsolete ("deprecated")]
		[Register ("DEBUG")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings Debug {
			// Marked Obsolete, so using it from C# raises a compiler warning. The getter still
			// reads the Java constant the same way as the others.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("DEBUG.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='ENABLED']"
		[Register ("ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings Enabled {
			// The same lookup pattern applies here. The string passed to GetObjectValue must match
			// the Java field exactly, including letter case.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='END_POINT_CONFIG']"
		[Register ("END_POINT_CONFIG")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings EndPointConfig {
			// This returns only the constant itself. Any configuration data behind it is reached
			// through the value accessors, for example MapValue or StringValue.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("END_POINT_CONFIG.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='ERROR_AUTO_ENABLED']"
		[Register ("ERROR_AUTO_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings ErrorAutoEnabled {
			// The constant is wrapped as ORABaseConfigSettings, so it can be passed directly to
			// Get-style APIs or to members that expect this enum type.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("ERROR_AUTO_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='EVENTS_PER_SEND']"
		[Register ("EVENTS_PER_SEND")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings EventsPerSend {
			// A value read through IntValue on this constant comes straight from the Java getter.
			// Nothing in the wrapper checks its range.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("EVENTS_PER_SEND.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='EXTRA_PARAMS']"
		[Register ("EXTRA_PARAMS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings ExtraParams {
			// The constant is fetched fresh from the Java class on each access. Because of this,
			// the property stays consistent with the Java-side enum at all times.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("EXTRA_PARAMS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='FOREGROUND_AUTO_ENABLED']"
		[Register ("FOREGROUND_AUTO_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings ForegroundAutoEnabled {
			// This uses the same static-field read as the other constants. The Register attribute
			// above records the Java field name this property binds to.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("FOREGROUND_AUTO_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='FRAGMENT_AUTO_ENABLED']"
		[Register ("FRAGMENT_AUTO_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings FragmentAutoEnabled {
			// The JNI descriptor after the dot names the enum class in slash form with an L prefix
			// and a semicolon suffix. That is the standard JNI signature of an object field.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("FRAGMENT_AUTO_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// The Register attribute ties this property to the Java field of the same name. The
		/// descriptor string in the getter below must name the same field.
		/// </summary>
		[Register ("HTTP_BACKGROUND_TASK_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings HttpBackgroundTaskEnabled {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("HTTP_BACKGROUND_TASK_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// The Java field name in the Register attribute and the field name in the lookup string
		/// must stay in step if either one is renamed.
		/// </summary>
		[Register ("HTTP_CONNECT_TIMEOUT_MILLIS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings HttpConnectTimeoutMillis {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("HTTP_CONNECT_TIMEOUT_MILLIS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='HTTP_READ_TIMEOUT_MILLIS']"
		[Register ("HTTP_READ_TIMEOUT_MILLIS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings HttpReadTimeoutMillis {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("HTTP_READ_TIMEOUT_MILLIS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Only the field name differs from the neighbouring getters. All of them share the
		/// _members table and its cached JNI class reference.
		/// </summary>
		[Register ("HTTP_THREAD_COUNT")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings HttpThreadCount {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("HTTP_THREAD_COUNT.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// This constant is read by name like the others. The bool setting it stands for is read
		/// through BoolValue on the returned object.
		/// </summary>
		[Register ("IMMEDIATE_EVENT_STORING_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings ImmediateEventStoringEnabled {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("IMMEDIATE_EVENT_STORING_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Register links this property to the Java field MASK_IP_ENABLED. The getter body repeats
		/// that name in its lookup key.
		/// </summary>
		[Register ("MASK_IP_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings MaskIpEnabled {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("MASK_IP_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// The constant is obtained by static field access, so no Java object is created. The
		/// returned wrapper refers to the single enum instance the Java class holds.
		/// </summary>
		[Register ("MAX_PERSISTED_EVENTS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings MaxPersistedEvents {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("MAX_PERSISTED_EVENTS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Millisecond values for constants like this one would come back through IntValue or
		/// DoubleValue. This property itself returns only the key constant.
		/// </summary>
		[Register ("MAX_SESSION_MILLIS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings MaxSessionMillis {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("MAX_SESSION_MILLIS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='ONLY_SEND_OVER_WIFI']"
		[Register ("ONLY_SEND_OVER_WIFI")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings OnlySendOverWifi {
			// The same lookup and ownership handling applies as in the first getter. The local
			// reference is given to the returned wrapper.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("ONLY_SEND_OVER_WIFI.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='PUSH_AUTO_ENABLED']"
		[Register ("PUSH_AUTO_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings PushAutoEnabled {
			// The field string must match the Java enum exactly. A mismatch shows up as a Java
			// exception when this property is read.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("PUSH_AUTO_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='REFERRER_CHECK_TIMEOUT_MILLIS']"
		[Register ("REFERRER_CHECK_TIMEOUT_MILLIS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings ReferrerCheckTimeoutMillis {
			// This is one more static constant read. Nothing is stored on the managed side between
			// calls.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("REFERRER_CHECK_TIMEOUT_MILLIS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='REPORT_LOCATION_ENABLED']"
		[Register ("REPORT_LOCATION_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings ReportLocationEnabled {
			// Register names the Java field, and the getter reads it by name and descriptor
			// through _members.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("REPORT_LOCATION_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='SEND_INTERVAL_MILLIS']"
		[Register ("SEND_INTERVAL_MILLIS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings SendIntervalMillis {
			// The constant is returned as a wrapper. Its typed value is read with the instance
			// members below.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("SEND_INTERVAL_MILLIS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='SEND_SCREEN_VIEW_WITH_ACTIVITY_VIEW_ENABLED']"
		[Register ("SEND_SCREEN_VIEW_WITH_ACTIVITY_VIEW_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings SendScreenViewWithActivityViewEnabled {
			// This has the longest field name in the class. The lookup string still follows the
			// name, dot, descriptor layout.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("SEND_SCREEN_VIEW_WITH_ACTIVITY_VIEW_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='SEND_UNIQUE_ID_ENABLED']"
		[Register ("SEND_UNIQUE_ID_ENABLED")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings SendUniqueIdEnabled {
			// The getter follows the same pattern as the rest. A wrong field name fails only when
			// this property is read.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("SEND_UNIQUE_ID_ENABLED.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/field[@name='SESSION_TIMEOUT_MILLIS']"
		[Register ("SESSION_TIMEOUT_MILLIS")]
		public static global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings SessionTimeoutMillis {
			// This is the last constant getter. Any constant added on the Java side also needs a
			// property of this shape here before .NET code can name it directly.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (_members.StaticFields.GetObjectValue ("SESSION_TIMEOUT_MILLIS.Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This is the single member table for the Java class at this JNI path. Every static field
		/// read, static call and instance call in this type resolves through it, and it reuses the
		/// JNI class, field and method IDs it looks up on later calls with the same key.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORABaseConfigSettings", typeof (ORABaseConfigSettings));

		/// <summary>
		/// The new modifier hides the base class_ref, so this type's own Java class handle is
		/// returned and not the base enum class's handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// This gives the inherited Java.Lang.Object plumbing the same member table, so
			// base-class calls on this instance resolve against this enum's Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// This reports the Java class handle that the base-class machinery compares against
			// when it decides how to dispatch calls for this instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// This is the managed counterpart of ThresholdClass. It reports the .NET type
			// registered with _members, which is ORABaseConfigSettings itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The constructor is internal and only takes an existing Java handle. Instances therefore
		/// come from the runtime wrapping Java constants, never from new in user code. The transfer
		/// argument says whether the wrapper takes over that reference.
		/// </summary>
		internal ORABaseConfigSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='getBoolValue' and count(parameter)=0]"
		public unsafe bool BoolValue {
			// Register maps the getter to the Java method getBoolValue with signature ()Z, meaning
			// no arguments and a boolean result.
			[Register ("getBoolValue", "()Z", "")]
			get {
				// The method key is the Java name, a dot, and the JNI signature. The signature
				// must match the Java method exactly for the lookup to succeed.
				const string __id = "getBoolValue.()Z";
				try {
					// The abstract-method invoker makes a virtual call on the Java object. If a
					// Java enum constant overrides getBoolValue in its own body, that override is
					// the code that runs. The null argument pointer means no parameters.
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='getConfigType' and count(parameter)=0]"
		public unsafe string ConfigType {
			[Register ("getConfigType", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getConfigType.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetString turns the returned Java string into a .NET string and releases the
					// local reference. A null Java result becomes null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='getDoubleValue' and count(parameter)=0]"
		public unsafe double DoubleValue {
			[Register ("getDoubleValue", "()D", "")]
			get {
				const string __id = "getDoubleValue.()D";
				try {
					// A double is a primitive JNI return, so there is no handle to convert or
					// release.
					var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='getIntValue' and count(parameter)=0]"
		public unsafe int IntValue {
			[Register ("getIntValue", "()I", "")]
			get {
				const string __id = "getIntValue.()I";
				try {
					// The int result crosses JNI as a primitive and is returned unchanged. No
					// range check happens on the managed side.
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='getMapValue' and count(parameter)=0]"
		public unsafe global::System.Collections.IDictionary MapValue {
			[Register ("getMapValue", "()Ljava/util/Map;", "")]
			get {
				const string __id = "getMapValue.()Ljava/util/Map;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// FromJniHandle wraps the returned java.util.Map as a non-generic IDictionary.
					// Keys and values come back typed as object, so callers must cast them.
					return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='getStringValue' and count(parameter)=0]"
		public unsafe string StringValue {
			[Register ("getStringValue", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getStringValue.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// This is converted the same way as ConfigType. StringValue and Value are
					// separate Java methods even though both return strings.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='getValue' and count(parameter)=0]"
		public unsafe string Value {
			[Register ("getValue", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getValue.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The getter reads the current value through getValue. The setter below
					// changes it on the Java object.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Register binds the setter to setValue, which takes one Java string and returns
			// nothing (V).
			[Register ("setValue", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setValue.(Ljava/lang/String;)V";
				// NewString creates a Java string as a local reference. A null value becomes a
				// null Java reference.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// The one-slot argument buffer lives on the stack, which is why this member is
					// marked unsafe. The buffer must not outlive this call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
					// The local reference is deleted in the finally block, so it is released even
					// when the Java setter throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='get' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("get", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;", "")]
		public static unsafe global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings Get (string key)
		{
			// The key is converted to a Java string before the try block, so the finally block
			// always has a reference to delete.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				const string __id = "get.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				// This is a static call, so no instance is involved. The key lookup itself happens
				// in the Java method.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// When the Java method returns null, the zero handle makes GetObject return null.
				// Callers should check the result before using it.
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='getDefault' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getDefault", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public unsafe string GetDefault (global::Android.Content.Context context)
		{
			const string __id = "getDefault.(Landroid/content/Context;)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed as a zero handle, which Java sees as null. Otherwise
				// the wrapper's handle is passed directly, without making a new reference.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The lookup key includes the Context parameter type. If the Java parameter type
				// changes, this lookup stops matching.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive holds the managed context wrapper until the Java call has returned.
				// Without it, the garbage collector could finalize the wrapper and release its
				// handle while Java is still using it.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='isValid' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isValid", "(Ljava/lang/String;)Z", "")]
		public unsafe bool IsValid (string value)
		{
			// This converts the value the same way as the Value setter. A null value reaches Java
			// as null, and the local reference is freed in the finally block.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				const string __id = "isValid.(Ljava/lang/String;)Z";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				// The boolean comes back as a primitive. How the string is judged valid is decided
				// entirely by the Java method on this constant.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='keyDescription' and count(parameter)=0]"
		[Register ("keyDescription", "()Ljava/lang/String;", "")]
		public unsafe string KeyDescription ()
		{
			const string __id = "keyDescription.()Ljava/lang/String;";
			try {
				// No arguments are passed. The Java description string is converted and its local
				// reference is released by GetString.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='keyName' and count(parameter)=0]"
		[Register ("keyName", "()Ljava/lang/String;", "")]
		public unsafe string KeyName ()
		{
			const string __id = "keyName.()Ljava/lang/String;";
			try {
				// This is converted like KeyDescription. KeyName() is a separate Java method from
				// the inherited enum Name.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;", "")]
		public static unsafe global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings ValueOf (string name)
		{
			// This follows the same conversion and cleanup pattern as Get. The string is the
			// constant's Java enum name, for example "ENABLED".
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// This calls the standard Java enum valueOf. An unknown or null name makes Java
				// throw, and that error reaches .NET as a Java exception, not as a null result.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseConfigSettings']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;", "")]
		public static unsafe global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings[] Values ()
		{
			// The method key encodes a result that is an array of this enum type, shown by the [
			// prefix in the JNI signature.
			const string __id = "values.()[Lcom/oracle/cx/mobilesdk/ORABaseConfigSettings;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a managed array of wrappers and releases the
				// array reference. The cast is needed because GetArray returns System.Array. The
				// order follows the Java values() order, which is the order in which the constants
				// are declared.
				return (global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.TormeRix.Mobilesdk.ORABaseConfigSettings));
			} finally {
			}
		}
	}
}
