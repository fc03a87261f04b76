/*
 * Wraps a Java class as a managed peer that is at once an Android WebViewClient, a Parcelable and
 * a handler for two client-delegate interfaces, and exposes its Parcelable creator and nine public
 * constructors. Every public constructor takes the same path. It turns managed strings and arrays
 * into JNI local references and fills a stack-allocated argument block in the exact order of a JNI
 * signature. It then allocates the Java object, binds its handle to this instance and runs the
 * Java constructor. All of them share the static _members descriptor, which also feeds the
 * type-lookup overrides below. The overloads differ only in which of account, callback URL,
 * database, header map and identifier array they forward.
 */
using System;
using Android.Annotation;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Telephony;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Garralin.Sdk.Client.Interfaces;
using Com.Garralin.Sdk.Database;
using Com.Garralin.Sdk.Dao;
using Com.Garralin.Sdk.Interfaces;
using Java.Interop;
using Java.IO;
using Java.Lang;
using Java.Net;
using Org.Json;

namespace Com.Garralin.Sdk
{
	public partial class MPoint : global::Android.Webkit.WebViewClient, global::Android.OS.IParcelable, global::Com.Garralin.Sdk.Client.Interfaces.IFullClientDelegate, global::Com.Garralin.Sdk.Client.Interfaces.ISimpleClientDelegate
	{
		/// <summary>
		/// The Register name ties this property to the Java static field CREATOR, which Android
		/// reads when it rebuilds instances of this class from a Parcel.
		/// </summary>
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// Each read fetches the static field again through JNI. TransferLocalRef gives the
				// returned local reference to the wrapper, so no local reference is left open per
				// call.
				return Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Raw JNI class handle of the peer Java type, taken from the shared _members descriptor
		/// rather than looked up by name on each use.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's own member table, so field and method lookups resolve
		/// against this Java class and not against the WebViewClient base.
		/// </summary>
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type mark
		/// this level of the hierarchy. A call on a subclass instance can then be routed to the
		/// right override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists. The caller's transfer
		/// flag decides whether this wrapper takes over the given reference.
		/// </summary>
		protected MPoint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// The JNI signature here must match, character for character, the strings passed to
		/// StartCreateInstance and FinishCreateInstance below. A mismatch in any of the three
		/// copies makes the constructor lookup fail at run time.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			// A non-zero handle means this managed object is being activated for a Java instance
			// created on the Java side. Creating a second Java object here would orphan the first,
			// so the constructor stops.
			if (Handle != IntPtr.Zero)
				return;
			// JNI needs Java strings, so each managed string becomes a new local reference. These
			// are released in the finally block whether or not construction throws.
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			try {
				// The slot count has to equal the number of parameters in the signature, six here:
				// URL, delegate, two Strings, one int and a Context.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				// A null managed argument is sent as a zero handle, which the Java constructor
				// receives as null.
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				// Primitive values such as clientid go into their slot by value; only object
				// arguments need a handle.
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// First phase: allocates the Java object for GetType(). When GetType() is a
				// managed subclass, the Java side is that subclass's peer class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;)V", GetType (), __args);
				// The handle is attached before the Java constructor runs. Any callback the Java
				// constructor makes into overridden methods then reaches this managed instance
				// instead of creating a second wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Second phase: runs the Java constructor that matches the signature on the object
				// now bound to this instance, using the same argument block.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;)V", this, __args);
			} finally {
					// Only the references this method created are deleted. The handles of url,
					// delegate and context belong to their wrappers and are left alone.
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				// Keeps the wrappers reachable until the native call has finished. Otherwise the
				// garbage collector could finalize one and free its handle while Java still reads
				// it from the argument block.
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Same steps as the first constructor, with a Database appended as the seventh Java
		/// argument.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/garralin/sdk/database/Database;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, global::Android.Content.Context context, global::Com.Garralin.Sdk.Database.Database database) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			if (Handle != IntPtr.Zero)
				return;
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			try {
				// Seven slots: the six of the basic overload plus the database at index 6, the
				// last position in its signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// A null database is passed to Java as null, like every other object argument
				// here.
				__args [6] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/garralin/sdk/database/Database;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/garralin/sdk/database/Database;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (context);
				// The database wrapper is kept alive for the same reason as the other object
				// arguments.
				global::System.GC.KeepAlive (database);
			}
		}

		/// <summary>
		/// Adds a second int, account, right after clientid. The signature shows this as II before
		/// the Context.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, int account, global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			if (Handle != IntPtr.Zero)
				return;
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				// clientid and account are both ints, so swapping the two slots would still
				// compile and match the signature. Java would just receive the values in the wrong
				// parameters; slot order alone keeps them apart.
				__args [5] = new JniArgumentValue (account);
				__args [6] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Combines the account parameter with a trailing Database, which gives eight Java
		/// arguments.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/database/Database;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, int account, global::Android.Content.Context context, global::Com.Garralin.Sdk.Database.Database database) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			if (Handle != IntPtr.Zero)
				return;
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			try {
				// Eight slots in signature order: URL, delegate, username, password, clientid,
				// account, Context, Database.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue (account);
				__args [6] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Database sits last, after the Context, matching the end of the signature string.
				__args [7] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/database/Database;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/database/Database;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (database);
			}
		}

		/// <summary>
		/// Extends the previous overload with a RecordMap of headers as the ninth and final Java
		/// argument.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, int account, global::Android.Content.Context context, global::Com.Garralin.Sdk.Database.Database database, global::Com.Garralin.Sdk.RecordMap headers) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			if (Handle != IntPtr.Zero)
				return;
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			try {
				// Nine slots; headers take index 8, after database at index 7.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue (account);
				__args [6] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [7] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
				// A null header map is forwarded as a null reference, not as an empty RecordMap.
				__args [8] = new JniArgumentValue ((headers == null) ? IntPtr.Zero : ((global::Java.Lang.Object) headers).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (database);
				// Each object argument of this overload, headers included, is kept alive until the
				// call returns.
				global::System.GC.KeepAlive (headers);
			}
		}

		/// <summary>
		/// Has the same argument count as the account-and-database overload but puts a RecordMap at
		/// the last position. JNI tells the two apart only by the parameter types in the signature.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/RecordMap;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, int account, global::Android.Content.Context context, global::Com.Garralin.Sdk.RecordMap headers) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			if (Handle != IntPtr.Zero)
				return;
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			try {
				// Eight slots, the last being headers in place of a database.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue (account);
				__args [6] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Index 7 holds headers here, whereas the other eight-slot overload puts a
				// Database at the same index.
				__args [7] = new JniArgumentValue ((headers == null) ? IntPtr.Zero : ((global::Java.Lang.Object) headers).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/RecordMap;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILandroid/content/Context;Lcom/garralin/sdk/RecordMap;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (headers);
			}
		}

		/// <summary>
		/// Adds a callback URL. In this signature the URL sits between account and the Context, so
		/// the Context moves from index 6 to index 7.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, int account, global::Java.Net.URL callbackurl, global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			if (Handle != IntPtr.Zero)
				return;
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue (account);
				// callbackurl must stay at index 6 and the Context at index 7. Putting them back
				// in the order of the other overloads would pass a Context where Java expects a
				// URL.
				__args [6] = new JniArgumentValue ((callbackurl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callbackurl).Handle);
				__args [7] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				// The callback URL wrapper is kept alive with the other object arguments.
				global::System.GC.KeepAlive (callbackurl);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// The widest overload without identifiers: callback URL, Context, Database and RecordMap
		/// follow the two ints, for ten Java arguments.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, int account, global::Java.Net.URL callbackurl, global::Android.Content.Context context, global::Com.Garralin.Sdk.Database.Database database, global::Com.Garralin.Sdk.RecordMap headers) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			if (Handle != IntPtr.Zero)
				return;
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			try {
				// Ten slots. Example: account at 5, callbackurl at 6, context at 7, database at 8
				// and headers at 9, as the signature lists them.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue (account);
				__args [6] = new JniArgumentValue ((callbackurl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callbackurl).Handle);
				__args [7] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [8] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
				// headers fill the last slot, index 9.
				__args [9] = new JniArgumentValue ((headers == null) ? IntPtr.Zero : ((global::Java.Lang.Object) headers).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (callbackurl);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (database);
				// The keep-alive list covers all six object arguments, headers last.
				global::System.GC.KeepAlive (headers);
			}
		}

		/// <summary>
		/// Adds an array of ClientInfo.IDENTIFIERS values, sent to Java as an object array of that
		/// nested type, as the last argument.
		/// </summary>
		[Register (".ctor", "(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;[Lcom/garralin/sdk/dao/ClientInfo$IDENTIFIERS;)V", "")]
		public unsafe MPoint (global::Java.Net.URL url, global::Com.Garralin.Sdk.Interfaces.IMPointDelegate @delegate, string username, string password, int clientid, int account, global::Java.Net.URL callbackurl, global::Android.Content.Context context, global::Com.Garralin.Sdk.Database.Database database, global::Com.Garralin.Sdk.RecordMap headers, global::Com.Garralin.Sdk.Dao.ClientInfo.IDENTIFIERS[] identifiers) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			
			if (Handle != IntPtr.Zero)
				return;
			global::System.IntPtr native_username = JNIEnv.NewString (username);
			global::System.IntPtr native_password = JNIEnv.NewString (password);
			// The managed array is converted into a new Java array before the try block. Its local
			// reference is then released in the finally block along with the strings.
			global::System.IntPtr native_identifiers = JNIEnv.NewArray (identifiers);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [11];
				__args [0] = new JniArgumentValue ((url == null) ? IntPtr.Zero : ((global::Java.Lang.Object) url).Handle);
				__args [1] = new JniArgumentValue ((@delegate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @delegate).Handle);
				__args [2] = new JniArgumentValue (native_username);
				__args [3] = new JniArgumentValue (native_password);
				__args [4] = new JniArgumentValue (clientid);
				__args [5] = new JniArgumentValue (account);
				__args [6] = new JniArgumentValue ((callbackurl == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callbackurl).Handle);
				__args [7] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [8] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
				__args [9] = new JniArgumentValue ((headers == null) ? IntPtr.Zero : ((global::Java.Lang.Object) headers).Handle);
				// The Java array handle fills index 10, the eleventh and last slot.
				__args [10] = new JniArgumentValue (native_identifiers);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;[Lcom/garralin/sdk/dao/ClientInfo$IDENTIFIERS;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;IILjava/net/URL;Landroid/content/Context;Lcom/garralin/sdk/database/Database;Lcom/garralin/sdk/RecordMap;[Lcom/garralin/sdk/dao/ClientInfo$IDENTIFIERS;)V", this, __args);
			} finally {
					JNIEnv.DeleteLocalRef (native_username);
					JNIEnv.DeleteLocalRef (native_password);
				// The null check covers the case where no array was passed, so there is nothing to
				// copy back or delete. When an array was passed, any element changes made on the
				// Java side during construction are copied back into the caller's managed array
				// before the reference is freed.
				if (identifiers != null) {
					JNIEnv.CopyArray (native_identifiers, identifiers);
					JNIEnv.DeleteLocalRef (native_identifiers);
				}
				global::System.GC.KeepAlive (url);
				global::System.GC.KeepAlive (@delegate);
				global::System.GC.KeepAlive (callbackurl);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (database);
				global::System.GC.KeepAlive (headers);
				// The managed array is kept alive as well, because CopyArray writes into it inside
				// this same block.
				global::System.GC.KeepAlive (identifiers);
			}
		}
	}
}
