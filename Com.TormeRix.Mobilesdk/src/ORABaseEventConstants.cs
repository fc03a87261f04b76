/*
 * Mirrors a Java class that holds the string paths used to label tracked events, such as
 * /activity/start, /video/quartile or /cart/transaction. Each path is a C# const, so its text is
 * copied into each assembly that uses it when that assembly is built. Editing a value here changes
 * neither the Java field named in its Register attribute nor callers built earlier. Paths group
 * under a leading segment, but the text does not always mirror the constant name: EventPathActStop
 * holds /activity/end and EventPathDragAndDrop sits under /application, so use the constant rather
 * than rebuilding the string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk {
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/ORABaseEventConstants", DoNotGenerateAcw=true)]
	public partial class ORABaseEventConstants : global::Java.Lang.Object {
		/// <summary>
		/// Looks up the Java class by JNI name and caches member IDs per signature string, such as
		/// "()V" for the constructor below. The string constants never use it, because their values
		/// are compiled in rather than read from Java.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/ORABaseEventConstants", typeof (ORABaseEventConstants));

		/// <summary>
		/// Hides the inherited member of the same name, which would give the reference for
		/// java.lang.Object, with a JNI class reference to this exact Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The class is resolved when this is first read, not when the managed type loads.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overriding this makes lookups done by base-class code find constructors, methods and
		/// fields on this Java class instead of on java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// The base class uses this with ThresholdType to choose how to dispatch a call. An
		/// instance that is exactly this type goes through Java's normal virtual dispatch, while a
		/// managed subclass is sent straight to this class's Java code.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Reads the same cached class handle as class_ref, so both name one Java class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; an instance whose runtime type differs from this
		/// is treated as a subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is the typeof argument passed to XAPeerMembers above, so a subclass
			// that does not override this still reports this type.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this to wrap a Java object that already exists. transfer says whether
		/// this wrapper takes ownership of javaReference or must leave it with the caller.
		/// </summary>
		protected ORABaseEventConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/constructor[@name='ORABaseEventConstants' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ORABaseEventConstants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java side created the object first and then built
			// this managed peer for it. In that case a second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() rather than a fixed type lets a managed subclass get an
				// instance of its own Java class. The reference returned here is not yet owned by
				// this object.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Binding the handle before the Java constructor runs means any call back into
				// managed code during construction finds this instance. TransferLocalRef makes
				// this object the owner of the reference.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the no-argument Java constructor on the instance from the first step. On a
				// runtime where that first step already built the object completely, nothing is
				// left to do here.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_ACT_PAUSE']"
		[Register ("EVENT_PATH_ACT_PAUSE")]
		public const string EventPathActPause = (string) "/activity/pause";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_ACT_RESUME']"
		[Register ("EVENT_PATH_ACT_RESUME")]
		public const string EventPathActResume = (string) "/activity/resume";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_ACT_START']"
		[Register ("EVENT_PATH_ACT_START")]
		public const string EventPathActStart = (string) "/activity/start";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_ACT_STOP']"
		[Register ("EVENT_PATH_ACT_STOP")]
		public const string EventPathActStop = (string) "/activity/end";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_ADCLICK']"
		[Register ("EVENT_PATH_ADCLICK")]
		public const string EventPathAdclick = (string) "/ad/click";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_ADIMPRESSION']"
		[Register ("EVENT_PATH_ADIMPRESSION")]
		public const string EventPathAdimpression = (string) "/ad/impression";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_APP_ENTER_BACKGROUND']"
		[Register ("EVENT_PATH_APP_ENTER_BACKGROUND")]
		public const string EventPathAppEnterBackground = (string) "/application/background";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_APP_ENTER_FOREGROUND']"
		[Register ("EVENT_PATH_APP_ENTER_FOREGROUND")]
		public const string EventPathAppEnterForeground = (string) "/application/foreground";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_APP_ERROR']"
		[Register ("EVENT_PATH_APP_ERROR")]
		public const string EventPathAppError = (string) "/application/error";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_APP_START']"
		[Register ("EVENT_PATH_APP_START")]
		public const string EventPathAppStart = (string) "/application/start";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_APP_TERMINATE']"
		[Register ("EVENT_PATH_APP_TERMINATE")]
		public const string EventPathAppTerminate = (string) "/application/terminate";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_BUTTON']"
		[Register ("EVENT_PATH_BUTTON")]
		public const string EventPathButton = (string) "/button";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CART_TRANSACTION']"
		[Register ("EVENT_PATH_CART_TRANSACTION")]
		public const string EventPathCartTransaction = (string) "/cart/transaction";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_BEACON']"
		[Register ("EVENT_PATH_CLIP_BEACON")]
		public const string EventPathClipBeacon = (string) "/video/beacon";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_COMPLETION']"
		[Register ("EVENT_PATH_CLIP_COMPLETION")]
		public const string EventPathClipCompletion = (string) "/video/completion";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_ERROR']"
		[Register ("EVENT_PATH_CLIP_ERROR")]
		public const string EventPathClipError = (string) "/video/error";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_LOAD']"
		[Register ("EVENT_PATH_CLIP_LOAD")]
		public const string EventPathClipLoad = (string) "/video/load";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_LOAD_META']"
		[Register ("EVENT_PATH_CLIP_LOAD_META")]
		public const string EventPathClipLoadMeta = (string) "/video/load_meta";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_PAUSE']"
		[Register ("EVENT_PATH_CLIP_PAUSE")]
		public const string EventPathClipPause = (string) "/video/pause";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_PLAY']"
		[Register ("EVENT_PATH_CLIP_PLAY")]
		public const string EventPathClipPlay = (string) "/video/play";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_QUARTILE']"
		[Register ("EVENT_PATH_CLIP_QUARTILE")]
		public const string EventPathClipQuartile = (string) "/video/quartile";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_RESUME']"
		[Register ("EVENT_PATH_CLIP_RESUME")]
		public const string EventPathClipResume = (string) "/video/resume";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_SEEK']"
		[Register ("EVENT_PATH_CLIP_SEEK")]
		public const string EventPathClipSeek = (string) "/video/seek";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CLIP_VOLUME_CHANGE']"
		[Register ("EVENT_PATH_CLIP_VOLUME_CHANGE")]
		public const string EventPathClipVolumeChange = (string) "/video/volume_change";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CONTENT_VIEW']"
		[Register ("EVENT_PATH_CONTENT_VIEW")]
		public const string EventPathContentView = (string) "/content/view";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CONVERSION']"
		[Register ("EVENT_PATH_CONVERSION")]
		public const string EventPathConversion = (string) "/conversion";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_CUSTOM']"
		[Register ("EVENT_PATH_CUSTOM")]
		public const string EventPathCustom = (string) "/custom";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_DRAG_AND_DROP']"
		[Register ("EVENT_PATH_DRAG_AND_DROP")]
		public const string EventPathDragAndDrop = (string) "/application/drag_and_drop";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_FR_PAUSE']"
		[Register ("EVENT_PATH_FR_PAUSE")]
		public const string EventPathFrPause = (string) "/fragment/pause";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_FR_RESUME']"
		[Register ("EVENT_PATH_FR_RESUME")]
		public const string EventPathFrResume = (string) "/fragment/resume";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_FR_START']"
		[Register ("EVENT_PATH_FR_START")]
		public const string EventPathFrStart = (string) "/fragment/start";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_FR_STOP']"
		[Register ("EVENT_PATH_FR_STOP")]
		public const string EventPathFrStop = (string) "/fragment/stop";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_MEDIA']"
		[Register ("EVENT_PATH_MEDIA")]
		public const string EventPathMedia = (string) "/media";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_NOTIFICATION']"
		[Register ("EVENT_PATH_NOTIFICATION")]
		public const string EventPathNotification = (string) "/application/notification";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_PRODUCT']"
		[Register ("EVENT_PATH_PRODUCT")]
		public const string EventPathProduct = (string) "/product";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_SCREEN_VIEW']"
		[Register ("EVENT_PATH_SCREEN_VIEW")]
		public const string EventPathScreenView = (string) "/screen/view";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.oracle.cx.mobilesdk']/class[@name='ORABaseEventConstants']/field[@name='EVENT_PATH_SEARCH']"
		[Register ("EVENT_PATH_SEARCH")]
		public const string EventPathSearch = (string) "/search";
	}
}
