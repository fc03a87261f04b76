/*
 * Makes a Java enum of error codes usable from managed code through JNI; each constant carries
 * three int fields, and static lookups map a numeric code or a name to a constant. Every member
 * goes through the single static _members table, which is bound to the Java class by its JNI name.
 * Instance properties read and write the int fields of one constant, static properties fetch the
 * fixed constants, and static methods call the Java lookup functions. Each Java reference that
 * comes back is wrapped with GetObject and TransferLocalRef, so its JNI local reference is
 * released once the managed wrapper holds it. No value is cached on the managed side, so every
 * read and call goes to the Java object.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Squareup.Okhttp.Internal.Spdy {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']"
	[global::Android.Runtime.Register ("com/garralin/squareup/okhttp/internal/spdy/ErrorCode", DoNotGenerateAcw=true)]
	public sealed class ErrorCode : global::Java.Lang.Enum {
		/// <summary>
		/// Gives the JNI class handle that _members already holds; no new reference is made, so a
		/// caller must not delete the handle it gets.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member table to the base class, so inherited calls made through this
		/// wrapper look up methods on this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this binding was built for; the runtime compares it with the real
		/// class of the wrapped object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; both come from the same _members table and so
		/// always name the same class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference rather than creating a Java object; transfer states
		/// whether the wrapper takes over the passed reference, such as a local one it must
		/// release.
		/// </summary>
		internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once, when the type is first used, and shared by every instance and static
		/// member; the string must match the Java class name exactly or every lookup fails at run
		/// time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/squareup/okhttp/internal/spdy/ErrorCode", typeof (ErrorCode));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='httpCode']"
		[Register ("httpCode")]
		public int HttpCode {
			// Each read is a fresh JNI field read of the Java enum constant, so a value set from
			// Java is seen at once.
			get {
				// The id is the field name, a dot, then its JNI type signature; "I" means a Java
				// int, which is why the read uses GetInt32Value.
				const string __id = "httpCode.I";
			
				try {
					var __rm = _members.InstanceFields.GetInt32Value (__id, this);
					return __rm;
				} finally {
				}
			}
			// Writes straight into the Java field; since a Java enum constant is a single shared
			// object, the new value is seen by every user of that constant.
			set {
				const string __id = "httpCode.I";
			
				try {
					 _members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='spdyGoAwayCode']"
		[Register ("spdyGoAwayCode")]
		public int SpdyGoAwayCode {
			// Same pattern as HttpCode, on a separate Java field; the three code fields are read
			// and written independently of each other.
			get {
				const string __id = "spdyGoAwayCode.I";
			
				try {
					var __rm = _members.InstanceFields.GetInt32Value (__id, this);
					return __rm;
				} finally {
				}
			}
			// A set here does not change HttpCode or SpdyRstCode; keeping the three codes
			// consistent is up to the caller.
			set {
				const string __id = "spdyGoAwayCode.I";
			
				try {
					 _members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='spdyRstCode']"
		[Register ("spdyRstCode")]
		public int SpdyRstCode {
			// Reads the int stored on this constant; FromSpdy3Rst is the static lookup that goes
			// from such a number back to a constant.
			get {
				const string __id = "spdyRstCode.I";
			
				try {
					var __rm = _members.InstanceFields.GetInt32Value (__id, this);
					return __rm;
				} finally {
				}
			}
			// Java code that reads this field gets the changed value, including the static
			// lookups, since they run on the same constant objects.
			set {
				const string __id = "spdyRstCode.I";
			
				try {
					 _members.InstanceFields.SetValue (__id, this, value);
				} finally {
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='CANCEL']"
		[Register ("CANCEL")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode Cancel {
			// Reads the static Java field, so a new managed wrapper may be made for each call
			// while the Java constant is always the same one.
			get {
				// The id is the Java field name plus its object signature "L...;"; GetObject wraps
				// the returned local reference and, through TransferLocalRef, releases it.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("CANCEL.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='COMPRESSION_ERROR']"
		[Register ("COMPRESSION_ERROR")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode CompressionError {
			get {
				// Same pattern as Cancel; only the Java field name in the id differs, and it must
				// match the Java constant name exactly.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("COMPRESSION_ERROR.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='FLOW_CONTROL_ERROR']"
		[Register ("FLOW_CONTROL_ERROR")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode FlowControlError {
			get {
				// Each constant getter makes one JNI static field read per call, so a caller that
				// uses a constant often can keep the returned wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("FLOW_CONTROL_ERROR.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='FRAME_TOO_LARGE']"
		[Register ("FRAME_TOO_LARGE")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode FrameTooLarge {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("FRAME_TOO_LARGE.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='INTERNAL_ERROR']"
		[Register ("INTERNAL_ERROR")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode InternalError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("INTERNAL_ERROR.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='INVALID_CREDENTIALS']"
		[Register ("INVALID_CREDENTIALS")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode InvalidCredentials {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("INVALID_CREDENTIALS.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='INVALID_STREAM']"
		[Register ("INVALID_STREAM")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode InvalidStream {
			get {
				// The constant is fetched from Java on every call rather than held in a managed
				// static field.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("INVALID_STREAM.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='NO_ERROR']"
		[Register ("NO_ERROR")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode NoError {
			get {
				// Same read-and-wrap step as the other constants; the Java class is loaded through
				// _members on first use.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("NO_ERROR.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='PROTOCOL_ERROR']"
		[Register ("PROTOCOL_ERROR")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode ProtocolError {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("PROTOCOL_ERROR.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='REFUSED_STREAM']"
		[Register ("REFUSED_STREAM")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode RefusedStream {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("REFUSED_STREAM.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='STREAM_ALREADY_CLOSED']"
		[Register ("STREAM_ALREADY_CLOSED")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode StreamAlreadyClosed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("STREAM_ALREADY_CLOSED.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='STREAM_CLOSED']"
		[Register ("STREAM_CLOSED")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode StreamClosed {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("STREAM_CLOSED.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='STREAM_IN_USE']"
		[Register ("STREAM_IN_USE")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode StreamInUse {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("STREAM_IN_USE.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/field[@name='UNSUPPORTED_VERSION']"
		[Register ("UNSUPPORTED_VERSION")]
		public static global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode UnsupportedVersion {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (_members.StaticFields.GetObjectValue ("UNSUPPORTED_VERSION.Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/method[@name='fromHttp2' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromHttp2", "(I)Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", "")]
		public static unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode FromHttp2 (int code)
		{
			// FromHttp2 and the two lookups below share one shape: pack the single int argument,
			// call a static Java method, wrap the returned constant.
			try {
				// One JNI argument slot on the stack; the count must match the "(I)" part of the
				// method signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The code is passed unchanged; which constant it maps to, and what happens for an
				// unknown number, is decided only by the Java method.
				__args [0] = new JniArgumentValue (code);
				// The id pairs the Java method name with its JNI signature: one int in, one
				// ErrorCode object out.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromHttp2.(I)Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", __args);
				// Wraps the returned Java reference and releases its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/method[@name='fromSpdy3Rst' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromSpdy3Rst", "(I)Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", "")]
		public static unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode FromSpdy3Rst (int code)
		{
			// Same call shape as FromHttp2, but it calls a different Java method, so the same
			// number can map to a different constant.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (code);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromSpdy3Rst.(I)Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/method[@name='fromSpdyGoAway' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("fromSpdyGoAway", "(I)Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", "")]
		public static unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode FromSpdyGoAway (int code)
		{
			// Same call shape again; the matching per-constant number is the SpdyGoAwayCode field.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (code);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromSpdyGoAway.(I)Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", "")]
		public static unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode ValueOf (string name)
		{
			// The managed string is copied into a new Java string as a local reference, which this
			// method owns and must free.
			IntPtr native_name = JNIEnv.NewString (name);
			// The finally below frees the Java string whether the call returns or throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Java's enum valueOf matches the name exactly and throws if no constant has it,
				// so the name must be the Java constant name such as "CANCEL", not the managed
				// property name.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the local reference made above; without it, repeated calls on the same
				// thread would fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.squareup.okhttp.internal.spdy']/class[@name='ErrorCode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", "")]
		public static unsafe global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode[] Values ()
		{
			// values takes no arguments, so null is passed instead of an argument array.
			try {
				// Java's values returns the constants in declaration order, in a new array on each
				// call.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/garralin/squareup/okhttp/internal/spdy/ErrorCode;", null);
				// GetArray builds a managed ErrorCode array from the Java array and releases the
				// Java array's local reference.
				return (global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Garralin.Squareup.Okhttp.Internal.Spdy.ErrorCode));
			} finally {
			}
		}

	}
}
