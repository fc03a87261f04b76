/*
 * Lets managed code create, read and parcel instances of a Java Parcelable class through JNI,
 * along with three Java enums that its constructor and getters use. Every member goes through a
 * static _members table that binds the Java class name to this managed type. Each getter calls the
 * Java method by its name and signature. It then turns the returned local reference into a managed
 * string or wrapper and takes ownership of that reference, so the reference is released. Each
 * overridable getter also has a cached delegate and a static n_ callback, named in its Register
 * attribute, through which Java can call into a managed subclass override. The constructors create
 * a Java object only when no handle exists yet, and they keep argument wrappers alive until the
 * JNI call has returned.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Dao {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']"
	[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPoint3DSecureActionInfo", DoNotGenerateAcw=true)]
	public class MPoint3DSecureActionInfo : global::Java.Lang.Object, global::Android.OS.IParcelable {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// Looks up the Java static CREATOR field on every read instead of caching it.
				// TransferLocalRef hands the local reference from GetObjectValue to the wrapper,
				// which releases it, so callers have nothing to delete. Android uses this creator
				// to rebuild instances from a Parcel.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the inherited class_ref with this class's own JNI class handle from _members, so
		/// code that reaches class_ref through this type gets the wrapped Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning _members here makes the base classes resolve every instance and static call
		/// against this Java class and no other.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the runtime compare an object's actual managed type
		/// with this one. For an instance of a managed subclass, the virtual Invoke calls below can
		/// then run the Java implementation directly. Without this they would dispatch back into
		/// the subclass override through an n_ callback and loop.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists, such as one returned
		/// from a getter. transfer says whether the wrapper takes over the given reference and
		/// frees it later.
		/// </summary>
		protected MPoint3DSecureActionInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/constructor[@name='mPoint3DSecureActionInfo' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
		[Register (".ctor", "(Landroid/os/Parcel;)V", "")]
		protected unsafe MPoint3DSecureActionInfo (global::Android.OS.Parcel @in)
			: base (
				IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor got IntPtr.Zero, so Handle is set here only when the runtime is
			// already building this peer for an existing Java object, for example when Java
			// constructs a managed subclass. Returning early avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A one-slot JNI argument block on the stack. A null Parcel is sent as
				// IntPtr.Zero, which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (@in == null ? IntPtr.Zero : ((global::Java.Lang.Object) @in).Handle);
				// GetType() is used instead of this class's type so that a managed subclass gets
				// its own Java class instantiated. StartCreateInstance allocates the object and
				// SetHandle adopts the returned local reference. Only then does
				// FinishCreateInstance run the Java constructor with the same arguments, so
				// callbacks made while that constructor runs can find this managed peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Parcel;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Parcel;)V", this, __args);
			} finally {
				// Keeps the managed Parcel wrapper reachable until the JNI call returns. Otherwise
				// its finalizer could release the handle stored in __args while Java is still
				// using it.
				GC.KeepAlive (@in);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/constructor[@name='mPoint3DSecureActionInfo' and count(parameter)=8 and parameter[1][@type='java.net.URL'] and parameter[2][@type='com.garralin.sdk.dao.mPoint3DSecureActionInfo.URLS'] and parameter[3][@type='com.garralin.sdk.dao.mPoint3DSecureActionInfo.TYPES'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.garralin.sdk.dao.mPoint3DSecureActionInfo.PASSWORDS'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='com.garralin.sdk.RecordMap']]"
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;Ljava/lang/String;Ljava/lang/String;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;Ljava/lang/String;Lcom/garralin/sdk/RecordMap;)V", "")]
		public unsafe MPoint3DSecureActionInfo (global::Java.Net.URL url, global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS urltype, global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES type, string contenttype, string method, global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS passwordtype, string passwordfield, global::Com.Garralin.Sdk.RecordMap hiddenfields)
			: base (
				IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as in the Parcel constructor: a handle already set means the Java
			// object exists and must not be created twice.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a new JNI local reference before the try. All three are deleted
			// in the finally even if the Java constructor throws; leaving them would use up slots
			// in the JNI local reference table.
			IntPtr native_contenttype = global::Android.Runtime.JNIEnv.NewString (contenttype);
			IntPtr native_method = global::Android.Runtime.JNIEnv.NewString (method);
			IntPtr native_passwordfield = global::Android.Runtime.JNIEnv.NewString (passwordfield);
			try {
				// Slot order must match the JNI signature exactly: URL, URLS, TYPES, content type,
				// method, PASSWORDS, password field, RecordMap. Nothing checks this at compile
				// time, so a swapped slot would quietly hand Java the wrong object.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue (url == null ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue (urltype == null ? IntPtr.Zero : ((global::Java.Lang.Object) urltype).Handle);
				__args [2] = new JniArgumentValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [3] = new JniArgumentValue (native_contenttype);
				__args [4] = new JniArgumentValue (native_method);
				__args [5] = new JniArgumentValue (passwordtype == null ? IntPtr.Zero : ((global::Java.Lang.Object) passwordtype).Handle);
				__args [6] = new JniArgumentValue (native_passwordfield);
				// Null object arguments become IntPtr.Zero and reach Java as null. Whether the
				// Java constructor accepts a null is decided on the Java side.
				__args [7] = new JniArgumentValue (hiddenfields == null ? IntPtr.Zero : ((global::Java.Lang.Object) hiddenfields).Handle);
				// Same two-step creation as the Parcel constructor. The long signature string must
				// be identical in both calls and in the Register attribute, or the method lookup
				// fails at run time.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;Ljava/lang/String;Ljava/lang/String;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;Ljava/lang/String;Lcom/garralin/sdk/RecordMap;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;Ljava/lang/String;Ljava/lang/String;Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;Ljava/lang/String;Lcom/garralin/sdk/RecordMap;)V", this, __args);
			} finally {
				// The string handles are needed only while the Java constructor runs. Any object
				// the Java side kept holds its own reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_contenttype);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_method);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_passwordfield);
				// Only the wrapper arguments need KeepAlive; the strings are held through the
				// native_ handles deleted just above.
				GC.KeepAlive (url);
				GC.KeepAlive (urltype);
				GC.KeepAlive (type);
				GC.KeepAlive (passwordtype);
				GC.KeepAlive (hiddenfields);
			}
		}

		/// <summary>
		/// Holds the delegate built by GetGetContentTypeHandler, so the JNI marshaling wrapper is
		/// built on first request and then reused.
		/// </summary>
		static Delegate cb_getContentType;
#pragma warning disable 0169
		static IntPtr n_GetContentType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewString (__this.ContentType);
		}
#pragma warning restore 0169

		/// <summary>
		/// The third argument of ContentType's Register attribute names this method, and the
		/// runtime looks it up by that name when it registers natives, so renaming either side
		/// breaks overriding from managed code. JNINativeWrapper.CreateDelegate wraps the callback
		/// so that a managed exception is handled instead of unwinding through native JNI frames.
		/// </summary>
		static Delegate GetGetContentTypeHandler ()
		{
			if (cb_getContentType == null)
				cb_getContentType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContentType);
			return cb_getContentType;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='getContentType' and count(parameter)=0]"
		public virtual unsafe string ContentType {
			// Ties this getter to Java getContentType. A managed override is reported to Java
			// through GetGetContentTypeHandler.
			[Register ("getContentType", "()Ljava/lang/String;", "GetGetContentTypeHandler")]
			get {
				try {
					// The id is the Java method name, a dot, then the JNI signature; _members
					// resolves the method ID from it. The call is virtual, so a Java subclass's
					// getContentType is the one that runs.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getContentType.()Ljava/lang/String;", this, null);
					// GetString copies the Java string into a managed string and, because of
					// TransferLocalRef, deletes the local reference. A Java null gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazy delegate cache for the getHiddenFields callback, filled the same way as
		/// cb_getContentType.
		/// </summary>
		static Delegate cb_getHiddenFields;
#pragma warning disable 0169
		static IntPtr n_GetHiddenFields (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a fresh local reference to the RecordMap the override
			// returned, or IntPtr.Zero for null. The managed wrapper keeps its own reference.
			return JNIEnv.ToLocalJniHandle (__this.HiddenFields);
		}
#pragma warning restore 0169

		static Delegate GetGetHiddenFieldsHandler ()
		{
			if (cb_getHiddenFields == null)
				cb_getHiddenFields = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHiddenFields);
			return cb_getHiddenFields;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='getHiddenFields' and count(parameter)=0]"
		public virtual unsafe global::Com.Garralin.Sdk.RecordMap HiddenFields {
			[Register ("getHiddenFields", "()Lcom/garralin/sdk/RecordMap;", "GetGetHiddenFieldsHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getHiddenFields.()Lcom/garralin/sdk/RecordMap;", this, null);
					// GetObject wraps whatever Java object getHiddenFields returns and takes over
					// the returned local reference. It does not copy the map's contents into
					// managed memory.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.RecordMap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazy delegate cache for the getMethod callback.
		/// </summary>
		static Delegate cb_getMethod;
#pragma warning disable 0169
		static IntPtr n_GetMethod (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local string reference, which Java owns as the method's return value.
			return global::Android.Runtime.JNIEnv.NewString (__this.Method);
		}
#pragma warning restore 0169

		static Delegate GetGetMethodHandler ()
		{
			if (cb_getMethod == null)
				cb_getMethod = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMethod);
			return cb_getMethod;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='getMethod' and count(parameter)=0]"
		public virtual unsafe string Method {
			// Maps to Java getMethod and returns a string. It has nothing to do with reflection.
			[Register ("getMethod", "()Ljava/lang/String;", "GetGetMethodHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMethod.()Ljava/lang/String;", this, null);
					// Converts the result and frees its local reference, the same way ContentType
					// does.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazy delegate cache for the getPasswordField callback.
		/// </summary>
		static Delegate cb_getPasswordField;
#pragma warning disable 0169
		static IntPtr n_GetPasswordField (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed PasswordField value into a new Java string for the caller on the
			// Java side.
			return global::Android.Runtime.JNIEnv.NewString (__this.PasswordField);
		}
#pragma warning restore 0169

		static Delegate GetGetPasswordFieldHandler ()
		{
			if (cb_getPasswordField == null)
				cb_getPasswordField = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPasswordField);
			return cb_getPasswordField;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='getPasswordField' and count(parameter)=0]"
		public virtual unsafe string PasswordField {
			[Register ("getPasswordField", "()Ljava/lang/String;", "GetGetPasswordFieldHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPasswordField.()Ljava/lang/String;", this, null);
					// A Java null comes back as a managed null, so callers should check the result
					// before using it.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazy delegate cache for the getPasswordType callback.
		/// </summary>
		static Delegate cb_getPasswordType;
#pragma warning disable 0169
		static IntPtr n_GetPasswordType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Enum wrappers are Java objects, so the PASSWORDS constant goes back to Java as an
			// ordinary new local reference.
			return JNIEnv.ToLocalJniHandle (__this.PasswordType);
		}
#pragma warning restore 0169

		static Delegate GetGetPasswordTypeHandler ()
		{
			if (cb_getPasswordType == null)
				cb_getPasswordType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPasswordType);
			return cb_getPasswordType;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='getPasswordType' and count(parameter)=0]"
		public virtual unsafe Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS PasswordType {
			[Register ("getPasswordType", "()Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;", "GetGetPasswordTypeHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getPasswordType.()Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;", this, null);
					// Maps the returned Java enum constant to a PASSWORDS wrapper and takes over
					// its local reference. A Java null gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazy delegate cache for the getType callback.
		/// </summary>
		static Delegate cb_getType;
#pragma warning disable 0169
		/// <summary>
		/// Serves Java getType. It is unrelated to object.GetType despite the similar name.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Type);
		}
#pragma warning restore 0169

		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='getType' and count(parameter)=0]"
		public virtual unsafe Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES Type {
			// Type is a property returning a TYPES constant. It does not clash with
			// System.Object.GetType, which is a method.
			[Register ("getType", "()Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;", "GetGetTypeHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getType.()Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazy delegate cache for the getURL callback.
		/// </summary>
		static Delegate cb_getURL;
#pragma warning disable 0169
		static IntPtr n_GetURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gives Java a new local reference to the java.net.URL the managed override returned.
			return JNIEnv.ToLocalJniHandle (__this.URL);
		}
#pragma warning restore 0169

		static Delegate GetGetURLHandler ()
		{
			if (cb_getURL == null)
				cb_getURL = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetURL);
			return cb_getURL;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='getURL' and count(parameter)=0]"
		public virtual unsafe global::Java.Net.URL URL {
			[Register ("getURL", "()Ljava/net/URL;", "GetGetURLHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getURL.()Ljava/net/URL;", this, null);
					// The result wraps a java.net.URL, not a System.Uri; convert it explicitly
					// where managed networking code needs a Uri.
					return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazy delegate cache for the getURLType callback.
		/// </summary>
		static Delegate cb_getURLType;
#pragma warning disable 0169
		static IntPtr n_GetURLType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the URLS constant from the managed override as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.URLType);
		}
#pragma warning restore 0169

		static Delegate GetGetURLTypeHandler ()
		{
			if (cb_getURLType == null)
				cb_getURLType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetURLType);
			return cb_getURLType;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='getURLType' and count(parameter)=0]"
		public virtual unsafe Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS URLType {
			[Register ("getURLType", "()Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;", "GetGetURLTypeHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getURLType.()Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;", this, null);
					// Maps the Java enum result to the URLS wrapper that matches the constructor's
					// urltype parameter type.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Lazy delegate cache for the describeContents callback.
		/// </summary>
		static Delegate cb_describeContents;
#pragma warning disable 0169
		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int from the managed method is returned to Java as is; primitives need no
			// reference handling.
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			try {
				// An int result comes back as a plain value, so there is no local reference to
				// release here.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("describeContents.()I", this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='produceInfo' and count(parameter)=1 and parameter[1][@type='com.garralin.sdk.RecordMap']]"
		[Register ("produceInfo", "(Lcom/garralin/sdk/RecordMap;)Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo;", "")]
		public static unsafe global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo ProduceInfo (global::Com.Garralin.Sdk.RecordMap map)
		{
			// ProduceInfo has an empty connector in its Register attribute, so it has no n_
			// callback and cannot be overridden from managed code.
			const string __id = "produceInfo.(Lcom/garralin/sdk/RecordMap;)Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Sends the RecordMap to the static Java produceInfo; a null map goes as
				// IntPtr.Zero.
				__args [0] = new JniArgumentValue (map == null ? IntPtr.Zero : ((global::Java.Lang.Object) map).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned instance and takes over its local reference. IntPtr.Zero from
				// Java becomes null.
				return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the map wrapper alive until the static call has returned.
				GC.KeepAlive (map);
			}
		}

		/// <summary>
		/// Lazy delegate cache for the writeToParcel callback.
		/// </summary>
		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native__out, int native_flags)
		{
			global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the out Parcel with DoNotTransfer because Java still owns that reference for
			// the rest of the call.
			global::Android.OS.Parcel @out = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native__out, JniHandleOwnership.DoNotTransfer);
			// Java passes the flags as a raw int; the cast restores the managed enum. Bits with no
			// named member are kept as they are.
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			// Calls the possibly overridden managed WriteToParcel, which by default goes back to
			// the Java implementation.
			__this.WriteToParcel (@out, flags);
		}
#pragma warning restore 0169

		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel @out, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null Parcel is passed to Java as null, and it is up to the Java method whether
				// that is allowed.
				__args [0] = new JniArgumentValue (@out == null ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				__args [1] = new JniArgumentValue ((int) flags);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
			} finally {
				// Keeps the Parcel wrapper alive until Java has finished writing to it.
				GC.KeepAlive (@out);
			}
		}

		/// <summary>
		/// Declared after the members that use it, but it is a static readonly initializer, so it
		/// is set before any static member is first used. It binds the JNI class name to this
		/// managed type and holds the method and field lookups for the outer class only; each
		/// nested enum has its own.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPoint3DSecureActionInfo", typeof (MPoint3DSecureActionInfo));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.PASSWORDS']"
		[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS", DoNotGenerateAcw=true)]
		public sealed class PASSWORDS : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.PASSWORDS']/field[@name='NONE']"
			[Register ("NONE")]
			public static global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS None {
				get {
					// Reads the Java NONE constant through its static field on each access; the
					// wrapper takes over the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS> (_members.StaticFields.GetObjectValue ("NONE.Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.PASSWORDS']/field[@name='OTP']"
			[Register ("OTP")]
			public static global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS Otp {
				get {
					// Same per-access static field read, for the OTP constant.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS> (_members.StaticFields.GetObjectValue ("OTP.Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.PASSWORDS']/field[@name='PASSWORD']"
			[Register ("PASSWORD")]
			public static global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS Password {
				get {
					// Same per-access static field read, for the PASSWORD constant.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS> (_members.StaticFields.GetObjectValue ("PASSWORD.Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Hides the inherited class_ref with the nested Java enum class taken from this type's
			/// own _members.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Makes every call on a PASSWORDS value resolve against the nested Java enum class
			/// rather than the outer class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The threshold pair works as in the outer class, comparing the actual managed type
			/// with PASSWORDS.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The constructor is internal, so only the runtime creates these wrappers, by way of
			/// GetObject. Managed code cannot make a value that the Java enum does not have.
			/// </summary>
			internal PASSWORDS (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public unsafe int ID {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.PASSWORDS']/method[@name='getID' and count(parameter)=0]"
				[Register ("getID", "()I", "GetGetIDHandler")]
				get {
					const string __id = "getID.()I";
					try {
						// Calls getID virtually on the constant, so a constant with its own getID
						// body runs that body. The meaning of the number is set on the Java side.
						var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			public static unsafe global::Android.Util.SparseArray Values {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.PASSWORDS']/method[@name='getValues' and count(parameter)=0]"
				[Register ("getValues", "()Landroid/util/SparseArray;", "GetGetValuesHandler")]
				get {
					const string __id = "getValues.()Landroid/util/SparseArray;";
					try {
						// A static Java call with no arguments. Its result is wrapped as an
						// Android SparseArray whose entries are filled on the Java side.
						var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
						return global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.PASSWORDS']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;", "")]
			public static unsafe global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;";
				// The name becomes a local reference that the finally deletes. Java's Enum.valueOf
				// throws IllegalArgumentException when no constant has exactly that name, and that
				// shows up here as a Java exception.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.PASSWORDS']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;", "")]
			public static unsafe global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS[] InvokeValues ()
			{
				const string __id = "values.()[Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Named InvokeValues to avoid clashing with the Values property. GetArray
					// builds a new managed array of wrappers from the Java array and releases the
					// array's local reference.
					return (global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.PASSWORDS));
				} finally {
				}
			}

			/// <summary>
			/// Separate lookup table for the nested Java class; the $ in the JNI name marks it as
			/// nested in the outer class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPoint3DSecureActionInfo$PASSWORDS", typeof (PASSWORDS));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.TYPES']"
		[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES", DoNotGenerateAcw=true)]
		public sealed class TYPES : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.TYPES']/field[@name='CHANGE_MOBILE_NUMBER']"
			[Register ("CHANGE_MOBILE_NUMBER")]
			public static global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES ChangeMobileNumber {
				get {
					// Reads the Java CHANGE_MOBILE_NUMBER constant on each access, like the
					// PASSWORDS getters.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES> (_members.StaticFields.GetObjectValue ("CHANGE_MOBILE_NUMBER.Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.TYPES']/field[@name='RESEND']"
			[Register ("RESEND")]
			public static global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES Resend {
				get {
					// Per-access read of the RESEND constant.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES> (_members.StaticFields.GetObjectValue ("RESEND.Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.TYPES']/field[@name='VALIDATE_OTP']"
			[Register ("VALIDATE_OTP")]
			public static global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES ValidateOtp {
				get {
					// Per-access read of the VALIDATE_OTP constant.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES> (_members.StaticFields.GetObjectValue ("VALIDATE_OTP.Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Hides the inherited class_ref with the TYPES Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Resolves TYPES calls against its own nested Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold pair for the TYPES type, used the same way as in the outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so TYPES values exist only as wrappers around Java constants.
			/// </summary>
			internal TYPES (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public unsafe int ID {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.TYPES']/method[@name='getID' and count(parameter)=0]"
				[Register ("getID", "()I", "GetGetIDHandler")]
				get {
					const string __id = "getID.()I";
					try {
						// Virtual int call on the constant; there is no local reference to free.
						var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			public static unsafe global::Android.Util.SparseArray Values {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.TYPES']/method[@name='getValues' and count(parameter)=0]"
				[Register ("getValues", "()Landroid/util/SparseArray;", "GetGetValuesHandler")]
				get {
					const string __id = "getValues.()Landroid/util/SparseArray;";
					try {
						// Static getValues for TYPES, wrapped as a SparseArray.
						var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
						return global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.TYPES']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;", "")]
			public static unsafe global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;";
				// The name is converted and freed as in PASSWORDS.ValueOf; an unknown name makes
				// Java throw.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.TYPES']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;", "")]
			public static unsafe global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES[] InvokeValues ()
			{
				const string __id = "values.()[Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Copies the Java array of constants into a new managed array and frees the
					// array reference.
					return (global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.TYPES));
				} finally {
				}
			}

			/// <summary>
			/// Lookup table bound to the nested TYPES Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPoint3DSecureActionInfo$TYPES", typeof (TYPES));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.URLS']"
		[global::Android.Runtime.Register ("com/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS", DoNotGenerateAcw=true)]
		public sealed class URLS : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.URLS']/field[@name='BACKGROUND']"
			[Register ("BACKGROUND")]
			public static global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS Background {
				get {
					// Reads the Java BACKGROUND constant on each access.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS> (_members.StaticFields.GetObjectValue ("BACKGROUND.Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.URLS']/field[@name='WEBVIEW']"
			[Register ("WEBVIEW")]
			public static global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS Webview {
				get {
					// Reads the Java WEBVIEW constant on each access.
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS> (_members.StaticFields.GetObjectValue ("WEBVIEW.Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Hides the inherited class_ref with the URLS Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Resolves URLS calls against its own nested Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold pair for the URLS type, used the same way as in the outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so URLS values exist only as wrappers around Java constants.
			/// </summary>
			internal URLS (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public unsafe int ID {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.URLS']/method[@name='getID' and count(parameter)=0]"
				[Register ("getID", "()I", "GetGetIDHandler")]
				get {
					const string __id = "getID.()I";
					try {
						// Virtual int call to getID on the URLS constant.
						var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			public static unsafe global::Android.Util.SparseArray Values {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.URLS']/method[@name='getValues' and count(parameter)=0]"
				[Register ("getValues", "()Landroid/util/SparseArray;", "GetGetValuesHandler")]
				get {
					const string __id = "getValues.()Landroid/util/SparseArray;";
					try {
						// Static getValues for URLS, wrapped as a SparseArray.
						var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
						return global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.URLS']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;", "")]
			public static unsafe global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;";
				// Converts the name and frees it afterwards; Java rejects a name that matches no
				// constant.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.dao']/class[@name='mPoint3DSecureActionInfo.URLS']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;", "")]
			public static unsafe global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS[] InvokeValues ()
			{
				const string __id = "values.()[Lcom/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Builds a managed URLS array from the Java array returned by values() and
					// releases the array reference.
					return (global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Garralin.Sdk.Dao.MPoint3DSecureActionInfo.URLS));
				} finally {
				}
			}

			/// <summary>
			/// Lookup table bound to the nested URLS Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/mPoint3DSecureActionInfo$URLS", typeof (URLS));
		}
	}
}
#pragma warning restore 1591
