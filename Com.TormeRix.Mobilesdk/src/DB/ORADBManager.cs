/*
 * Exposes an abstract Java SQLiteOpenHelper subclass to C#, so managed code can call its table
 * reads, deletes, inserts and updates, and Java can call back into managed overrides. Each Java
 * method has up to three parts. A public C# method converts its arguments to JNI values and
 * invokes the Java method through the shared _members table. A static n_ method turns JNI handles
 * back into managed values when Java calls the method on a managed subclass. A Get...Handler
 * accessor builds and caches the delegate for that n_ method. Subclasses must implement the
 * abstract OnCreateDB and OnUpgradeDB, which Java reaches through their n_ callbacks.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

#nullable restore

namespace Com.TormeRix.Mobilesdk.DB
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/db/ORADBManager", DoNotGenerateAcw=true)]
	public abstract class ORADBManager : global::Android.Database.Sqlite.SQLiteOpenHelper {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='onCreateDB' and count(parameter)=1 and parameter[1][@type='android.database.sqlite.SQLiteDatabase']]"
		[Register ("onCreateDB", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetOnCreateDB_Landroid_database_sqlite_SQLiteDatabase_Handler")]
		public abstract void OnCreateDB (global::Android.Database.Sqlite.SQLiteDatabase? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='onUpgradeDB' and count(parameter)=3 and parameter[1][@type='android.database.sqlite.SQLiteDatabase'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("onUpgradeDB", "(Landroid/database/sqlite/SQLiteDatabase;II)V", "GetOnUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_IIHandler")]
		public abstract void OnUpgradeDB (global::Android.Database.Sqlite.SQLiteDatabase? p0, int p1, int p2);

		/// <summary>
		/// Raw JNI class handle taken from _members; 'new' hides the inherited member of the same
		/// name, so code in this type gets its own Java class rather than the SQLiteOpenHelper one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Java.Lang.Object uses this to find the JNI class and method tables for every call this
		/// wrapper makes. It returns the single static _members, so all instances share one lookup
		/// cache.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the class at which this wrapper's own bindings
		/// stop; the runtime compares them with an instance's actual type when choosing between
		/// virtual and non-virtual Java calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// This is the managed type registered in _members, which is ORADBManager itself, never
			// the runtime subclass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor when it wraps an existing Java object; transfer says
		/// whether the wrapper takes over the given reference or only borrows it. No new Java
		/// instance is created.
		/// </summary>
		protected ORADBManager (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/constructor[@name='ORADBManager' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.database.sqlite.SQLiteDatabase.CursorFactory'] and parameter[4][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Landroid/database/sqlite/SQLiteDatabase$CursorFactory;I)V", "")]
		public unsafe ORADBManager (global::Android.Content.Context? context, string? databaseName, global::Android.Database.Sqlite.SQLiteDatabase.ICursorFactory? factory, int databaseVersion) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached, as when Java code created
			// the object and the runtime is building its managed side; returning here keeps a
			// second Java instance from being made.
			if (Handle != IntPtr.Zero)
				return;

			// The name becomes a local Java string reference, which the finally block deletes
			// whether construction succeeds or throws.
			IntPtr native_databaseName = JNIEnv.NewString (databaseName);
			try {
				// Four JNI argument slots on the stack, in the order of the constructor signature
				// below: context, name, cursor factory, version.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null context is passed as a zero handle; otherwise the wrapper's existing Java
				// reference is reused, not a copy of the object.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_databaseName);
				// Same null-to-zero rule as context, applied to the optional cursor factory.
				__args [2] = new JniArgumentValue ((factory == null) ? IntPtr.Zero : ((global::Java.Lang.Object) factory).Handle);
				// SQLiteOpenHelper compares this version with the one stored in the database file
				// to decide whether OnCreate or OnUpgrade runs; a stored version 1 with
				// databaseVersion 2 leads to OnUpgrade(db, 1, 2).
				__args [3] = new JniArgumentValue (databaseVersion);
				// StartCreateInstance and FinishCreateInstance split creation so SetHandle can
				// bind the reference to this wrapper in between. Passing GetType() lets a managed
				// subclass be created as its own Java class rather than as the abstract base.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Landroid/database/sqlite/SQLiteDatabase$CursorFactory;I)V", GetType (), __args);
				// TransferLocalRef hands the local reference to this wrapper, which then owns it,
				// so __r needs no separate delete.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the already bound object with the same argument
				// array.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;Landroid/database/sqlite/SQLiteDatabase$CursorFactory;I)V", this, __args);
			} finally {
				// Only the string reference was created here, so it is the only one deleted; the
				// context and factory handles belong to their wrappers.
				JNIEnv.DeleteLocalRef (native_databaseName);
				// Keeps context, and the factory on the next line, from being collected while
				// their handles sit in __args; a finalized wrapper could release the handle Java
				// is still using.
				GC.KeepAlive (context);
				GC.KeepAlive (factory);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/constructor[@name='ORADBManager' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;I)V", "")]
		public unsafe ORADBManager (global::Android.Content.Context? context, string? databaseName, int databaseVersion) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the four-argument constructor: an attached Java peer means no
			// new instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// Local string reference for the name, released in finally.
			IntPtr native_databaseName = JNIEnv.NewString (databaseName);
			try {
				// Three slots matching the signature without a cursor factory: context, name,
				// version.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_databaseName);
				__args [2] = new JniArgumentValue (databaseVersion);
				// This signature selects the Java constructor that takes no cursor factory; it
				// must match the three slots exactly or no matching Java constructor is found.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Ljava/lang/String;I)V", GetType (), __args);
				// The wrapper takes ownership of the allocated reference before the constructor
				// runs, as in the other constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Ljava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_databaseName);
				// There is no factory in this overload, so only context needs to be kept alive.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of Java's one-argument deleteData. The accessor below
		/// creates it on first use, and nothing here resets it, so Java can keep calling it.
		/// </summary>
		static Delegate? cb_deleteData_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of DeleteData(string). The runtime
		/// calls it when binding the Java native method, so Java calls on a managed subclass land
		/// in n_DeleteData_Ljava_lang_String_.
		/// </summary>
		static Delegate GetDeleteData_Ljava_lang_String_Handler ()
		{
			// Built only on the first request; later calls return the stored delegate.
			// CreateDelegate wraps the static method in the runtime's exception handling for calls
			// that arrive from Java.
			if (cb_deleteData_Ljava_lang_String_ == null)
				cb_deleteData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_DeleteData_Ljava_lang_String_);
			return cb_deleteData_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java: jnienv is the calling thread's JNI environment, native__this the
		/// Java object and native_tableName its argument. They become managed values, and the
		/// virtual DeleteData is called, so a subclass override runs.
		/// </summary>
		static bool n_DeleteData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tableName)
		{
			// DoNotTransfer because the references belong to the Java caller's frame. GetObject
			// returns the managed wrapper for this Java object, and '!' asserts that one exists.
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string and leaves the Java reference for the
			// caller to release.
			string? tableName = JNIEnv.GetString (native_tableName, JniHandleOwnership.DoNotTransfer);
			// The bool result goes straight back to Java as its boolean return.
			bool __ret = __this.DeleteData (tableName);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='deleteData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deleteData", "(Ljava/lang/String;)Z", "GetDeleteData_Ljava_lang_String_Handler")]
		public virtual unsafe bool DeleteData (string? tableName)
		{
			// Local Java copy of the table name, released in finally even if the Java method
			// throws.
			IntPtr native_tableName = JNIEnv.NewString (tableName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tableName);
				// Looks the method up by name and signature in the _members cache. Because the
				// object's type is a subclass, the call is made non-virtually on the bound Java
				// class, so a managed override calling base.DeleteData reaches the Java code
				// instead of looping back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("deleteData.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				// Frees the local string reference; JNI local references are limited per frame, so
				// each call cleans up its own.
				JNIEnv.DeleteLocalRef (native_tableName);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of deleteData with three strings.
		/// </summary>
		static Delegate? cb_deleteData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of DeleteData(string, string, string).
		/// </summary>
		static Delegate GetDeleteData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The delegate type has the same shape as the n_ method below: env and this, three
			// object references, a bool result.
			if (cb_deleteData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_deleteData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_Z) n_DeleteData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_deleteData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Called from Java with the table, column and value as Java strings; each is copied into a
		/// managed string before the managed overload runs.
		/// </summary>
		static bool n_DeleteData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tableName, IntPtr native_colName, IntPtr native_value)
		{
			// The references here are borrowed as well, so this callback deletes none of them.
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tableName = JNIEnv.GetString (native_tableName, JniHandleOwnership.DoNotTransfer);
			string? colName = JNIEnv.GetString (native_colName, JniHandleOwnership.DoNotTransfer);
			string? value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed three-string overload, which is a subclass override if one
			// exists.
			bool __ret = __this.DeleteData (tableName, colName, value);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='deleteData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("deleteData", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z", "GetDeleteData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool DeleteData (string? tableName, string? colName, string? value)
		{
			// All three local string references are released together in finally.
			IntPtr native_tableName = JNIEnv.NewString (tableName);
			IntPtr native_colName = JNIEnv.NewString (colName);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				// The slot order tableName, colName, value must follow the Java signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_tableName);
				__args [1] = new JniArgumentValue (native_colName);
				__args [2] = new JniArgumentValue (native_value);
				// The non-virtual dispatch rule of the one-argument DeleteData applies here too.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("deleteData.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				// Each of the three local references is deleted, in creation order.
				JNIEnv.DeleteLocalRef (native_tableName);
				JNIEnv.DeleteLocalRef (native_colName);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of deleteData whose last argument is a String array.
		/// </summary>
		static Delegate? cb_deleteData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of DeleteData(string, string,
		/// string[]).
		/// </summary>
		static Delegate GetDeleteData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_Handler ()
		{
			// The delegate has the same native shape as the three-string form, because the array
			// travels as one object reference.
			if (cb_deleteData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_ == null)
				cb_deleteData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_Z) n_DeleteData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_);
			return cb_deleteData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for the array form; the array is copied in both directions around the
		/// managed call.
		/// </summary>
		static bool n_DeleteData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tableName, IntPtr native_colName, IntPtr native_values)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tableName = JNIEnv.GetString (native_tableName, JniHandleOwnership.DoNotTransfer);
			string? colName = JNIEnv.GetString (native_colName, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java String[] into a new managed array; the cast is needed
			// because GetArray returns a general Array.
			string?[]? values = (string?[]?) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (string));
			// The managed method sees, and may change, only the copy.
			bool __ret = __this.DeleteData (tableName, colName, values);
			// Elements the managed code changed are written back to the Java array, so the Java
			// caller sees them: if an override sets values[0] to "x", the Java array's element 0
			// becomes "x" too. A null array has nothing to copy.
			if (values != null)
				JNIEnv.CopyArray (values, native_values);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='deleteData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String[]']]"
		[Register ("deleteData", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Z", "GetDeleteData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_Handler")]
		public virtual unsafe bool DeleteData (string? tableName, string? colName, string?[]? values)
		{
			// Local references for the two strings, released in finally.
			IntPtr native_tableName = JNIEnv.NewString (tableName);
			IntPtr native_colName = JNIEnv.NewString (colName);
			// NewArray builds a Java String[] that holds copies of the managed elements.
			IntPtr native_values = JNIEnv.NewArray (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_tableName);
				__args [1] = new JniArgumentValue (native_colName);
				// The whole array is passed as a single reference in the third slot.
				__args [2] = new JniArgumentValue (native_values);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("deleteData.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_tableName);
				JNIEnv.DeleteLocalRef (native_colName);
				// Only when an array was passed: Java may have changed elements in place, so they
				// are copied back into the caller's array before the local reference is deleted.
				// If Java stores "b" at index 1, values[1] reads "b" afterwards.
				if (values != null) {
					JNIEnv.CopyArray (native_values, values);
					JNIEnv.DeleteLocalRef (native_values);
				}
				GC.KeepAlive (values);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of deleteDataByQuery, which takes one SQL statement as
		/// its only argument.
		/// </summary>
		static Delegate? cb_deleteDataByQuery_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of DeleteDataByQuery.
		/// </summary>
		static Delegate GetDeleteDataByQuery_Ljava_lang_String_Handler ()
		{
			// The delegate has the same one-reference, boolean-result shape as the one-argument
			// deleteData.
			if (cb_deleteDataByQuery_Ljava_lang_String_ == null)
				cb_deleteDataByQuery_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_Z) n_DeleteDataByQuery_Ljava_lang_String_);
			return cb_deleteDataByQuery_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for deleteDataByQuery: the SQL text is copied to a managed string and
		/// passed on.
		/// </summary>
		static bool n_DeleteDataByQuery_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sqlQuery)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? sqlQuery = JNIEnv.GetString (native_sqlQuery, JniHandleOwnership.DoNotTransfer);
			// The managed method receives the text as Java sent it; nothing here parses or changes
			// it.
			bool __ret = __this.DeleteDataByQuery (sqlQuery);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='deleteDataByQuery' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deleteDataByQuery", "(Ljava/lang/String;)Z", "GetDeleteDataByQuery_Ljava_lang_String_Handler")]
		public virtual unsafe bool DeleteDataByQuery (string? sqlQuery)
		{
			// Local copy of the SQL text for the call, deleted in finally.
			IntPtr native_sqlQuery = JNIEnv.NewString (sqlQuery);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sqlQuery);
				// Java's boolean result is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("deleteDataByQuery.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_sqlQuery);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of the one-argument getData, which returns an object
		/// rather than a boolean.
		/// </summary>
		static Delegate? cb_getData_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of GetData(string).
		/// </summary>
		static Delegate GetGetData_Ljava_lang_String_Handler ()
		{
			// The delegate returns a Java object reference, matching the IntPtr result of the n_
			// method below.
			if (cb_getData_Ljava_lang_String_ == null)
				cb_getData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetData_Ljava_lang_String_);
			return cb_getData_Ljava_lang_String_;
		}

		/// <summary>
		/// Returns an IntPtr because Java expects a local reference to a java.util.List of
		/// ContentValues.
		/// </summary>
		static IntPtr n_GetData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_query)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? query = JNIEnv.GetString (native_query, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed list into a Java List and returns a local
			// reference, which becomes the Java method's return value.
			IntPtr __ret = global::Android.Runtime.JavaList<global::Android.Content.ContentValues>.ToLocalJniHandle (__this.GetData (query));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='getData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getData", "(Ljava/lang/String;)Ljava/util/List;", "GetGetData_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Android.Content.ContentValues?>? GetData (string? query)
		{
			// Local string for the query, released in finally.
			IntPtr native_query = JNIEnv.NewString (query);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_query);
				// Gets the Java List as a raw reference, which the next line wraps.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getData.(Ljava/lang/String;)Ljava/util/List;", this, __args);
				// FromJniHandle wraps the returned List in a JavaList that takes over the local
				// reference, so reads of the returned IList go to the Java list itself rather than
				// to a copy.
				return global::Android.Runtime.JavaList<global::Android.Content.ContentValues>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_query);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of getData(String, int).
		/// </summary>
		static Delegate? cb_getData_Ljava_lang_String_I;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of GetData(string, int).
		/// </summary>
		static Delegate GetGetData_Ljava_lang_String_IHandler ()
		{
			if (cb_getData_Ljava_lang_String_I == null)
				cb_getData_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetData_Ljava_lang_String_I);
			return cb_getData_Ljava_lang_String_I;
		}

		/// <summary>
		/// count arrives as a plain int and needs no conversion or release.
		/// </summary>
		static IntPtr n_GetData_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_tableName, int count)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tableName = JNIEnv.GetString (native_tableName, JniHandleOwnership.DoNotTransfer);
			// The result list is converted as in the one-argument GetData callback.
			IntPtr __ret = global::Android.Runtime.JavaList<global::Android.Content.ContentValues>.ToLocalJniHandle (__this.GetData (tableName, count));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='getData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getData", "(Ljava/lang/String;I)Ljava/util/List;", "GetGetData_Ljava_lang_String_IHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Android.Content.ContentValues?>? GetData (string? tableName, int count)
		{
			// Only the table name needs a local reference; count is stored in its slot by value.
			IntPtr native_tableName = JNIEnv.NewString (tableName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_tableName);
				__args [1] = new JniArgumentValue (count);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getData.(Ljava/lang/String;I)Ljava/util/List;", this, __args);
				// Takes ownership of the returned List reference, like the other GetData
				// overloads.
				return global::Android.Runtime.JavaList<global::Android.Content.ContentValues>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_tableName);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of the getData overload that takes a table, a column
		/// and one value.
		/// </summary>
		static Delegate? cb_getData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of GetData(string, string, string).
		/// </summary>
		static Delegate GetGetData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_L) n_GetData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_getData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry: three strings come in, and a Java List reference goes out.
		/// </summary>
		static IntPtr n_GetData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tableName, IntPtr native_whereColumn, IntPtr native_whereArg)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tableName = JNIEnv.GetString (native_tableName, JniHandleOwnership.DoNotTransfer);
			string? whereColumn = JNIEnv.GetString (native_whereColumn, JniHandleOwnership.DoNotTransfer);
			string? whereArg = JNIEnv.GetString (native_whereArg, JniHandleOwnership.DoNotTransfer);
			// Runs the managed three-string GetData and converts its result back to a local Java
			// List reference.
			IntPtr __ret = global::Android.Runtime.JavaList<global::Android.Content.ContentValues>.ToLocalJniHandle (__this.GetData (tableName, whereColumn, whereArg));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='getData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("getData", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/util/List;", "GetGetData_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Android.Content.ContentValues?>? GetData (string? tableName, string? whereColumn, string? whereArg)
		{
			// Three local string references, all deleted in finally.
			IntPtr native_tableName = JNIEnv.NewString (tableName);
			IntPtr native_whereColumn = JNIEnv.NewString (whereColumn);
			IntPtr native_whereArg = JNIEnv.NewString (whereArg);
			try {
				// The slot order tableName, whereColumn, whereArg follows the Java signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_tableName);
				__args [1] = new JniArgumentValue (native_whereColumn);
				__args [2] = new JniArgumentValue (native_whereArg);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getData.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Ljava/util/List;", this, __args);
				return global::Android.Runtime.JavaList<global::Android.Content.ContentValues>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees all three string references, whether the call returned or threw.
				JNIEnv.DeleteLocalRef (native_tableName);
				JNIEnv.DeleteLocalRef (native_whereColumn);
				JNIEnv.DeleteLocalRef (native_whereArg);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of the getData overload whose last argument is a String
		/// array named range.
		/// </summary>
		static Delegate? cb_getData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of GetData(string, string, string[]).
		/// </summary>
		static Delegate GetGetData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_Handler ()
		{
			if (cb_getData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_ == null)
				cb_getData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_L) n_GetData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_);
			return cb_getData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for the array form of getData. As in the array form of deleteData, the
		/// array is copied in and, after the call, copied back.
		/// </summary>
		static IntPtr n_GetData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tableName, IntPtr native_colName, IntPtr native_range)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tableName = JNIEnv.GetString (native_tableName, JniHandleOwnership.DoNotTransfer);
			string? colName = JNIEnv.GetString (native_colName, JniHandleOwnership.DoNotTransfer);
			// Copies the Java array into a managed array for the managed method.
			string?[]? range = (string?[]?) JNIEnv.GetArray (native_range, JniHandleOwnership.DoNotTransfer, typeof (string));
			// The list result is converted first; the copy-back below then pushes any element
			// changes to the Java array.
			IntPtr __ret = global::Android.Runtime.JavaList<global::Android.Content.ContentValues>.ToLocalJniHandle (__this.GetData (tableName, colName, range));
			// Changed elements are written back only when a non-null array was received.
			if (range != null)
				JNIEnv.CopyArray (range, native_range);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='getData' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String[]']]"
		[Register ("getData", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Ljava/util/List;", "GetGetData_Ljava_lang_String_Ljava_lang_String_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Android.Content.ContentValues?>? GetData (string? tableName, string? colName, string?[]? range)
		{
			IntPtr native_tableName = JNIEnv.NewString (tableName);
			IntPtr native_colName = JNIEnv.NewString (colName);
			// NewArray makes a Java String[] holding copies of range's elements; the finally block
			// copies them back.
			IntPtr native_range = JNIEnv.NewArray (range);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_tableName);
				__args [1] = new JniArgumentValue (native_colName);
				__args [2] = new JniArgumentValue (native_range);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getData.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;)Ljava/util/List;", this, __args);
				return global::Android.Runtime.JavaList<global::Android.Content.ContentValues>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_tableName);
				JNIEnv.DeleteLocalRef (native_colName);
				// With a non-null range, elements Java changed are copied back into range, and
				// then the Java array's local reference is released.
				if (range != null) {
					JNIEnv.CopyArray (native_range, range);
					JNIEnv.DeleteLocalRef (native_range);
				}
				GC.KeepAlive (range);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of insertOrReplace, whose second argument is an Android
		/// ContentValues object rather than a string.
		/// </summary>
		static Delegate? cb_insertOrReplace_Ljava_lang_String_Landroid_content_ContentValues_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of InsertOrReplace.
		/// </summary>
		static Delegate GetInsertOrReplace_Ljava_lang_String_Landroid_content_ContentValues_Handler ()
		{
			if (cb_insertOrReplace_Ljava_lang_String_Landroid_content_ContentValues_ == null)
				cb_insertOrReplace_Ljava_lang_String_Landroid_content_ContentValues_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_Z) n_InsertOrReplace_Ljava_lang_String_Landroid_content_ContentValues_);
			return cb_insertOrReplace_Ljava_lang_String_Landroid_content_ContentValues_;
		}

		static bool n_InsertOrReplace_Ljava_lang_String_Landroid_content_ContentValues_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tableName, IntPtr native_contentValues)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tableName = JNIEnv.GetString (native_tableName, JniHandleOwnership.DoNotTransfer);
			// Unlike strings, the ContentValues is not copied: GetObject returns a managed wrapper
			// bound to the same Java object, so changes the managed method makes to it are visible
			// to Java.
			global::Android.Content.ContentValues? contentValues = global::Java.Lang.Object.GetObject<global::Android.Content.ContentValues> (native_contentValues, JniHandleOwnership.DoNotTransfer);
			// The managed result is returned as Java's boolean.
			bool __ret = __this.InsertOrReplace (tableName, contentValues);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='insertOrReplace' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.ContentValues']]"
		[Register ("insertOrReplace", "(Ljava/lang/String;Landroid/content/ContentValues;)Z", "GetInsertOrReplace_Ljava_lang_String_Landroid_content_ContentValues_Handler")]
		public virtual unsafe bool InsertOrReplace (string? tableName, global::Android.Content.ContentValues? contentValues)
		{
			// Only the table name gets a new local reference; the ContentValues is passed by its
			// existing handle.
			IntPtr native_tableName = JNIEnv.NewString (tableName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_tableName);
				// A null ContentValues becomes a zero handle; otherwise Java receives the same
				// object and sees its current contents.
				__args [1] = new JniArgumentValue ((contentValues == null) ? IntPtr.Zero : ((global::Java.Lang.Object) contentValues).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("insertOrReplace.(Ljava/lang/String;Landroid/content/ContentValues;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_tableName);
				// Keeps the ContentValues wrapper alive until Java has finished using its handle.
				GC.KeepAlive (contentValues);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of isTableEmpty.
		/// </summary>
		static Delegate? cb_isTableEmpty_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of IsTableEmpty.
		/// </summary>
		static Delegate GetIsTableEmpty_Ljava_lang_String_Handler ()
		{
			if (cb_isTableEmpty_Ljava_lang_String_ == null)
				cb_isTableEmpty_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsTableEmpty_Ljava_lang_String_);
			return cb_isTableEmpty_Ljava_lang_String_;
		}

		static bool n_IsTableEmpty_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tableName)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tableName = JNIEnv.GetString (native_tableName, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a managed override decides the answer Java receives.
			bool __ret = __this.IsTableEmpty (tableName);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='isTableEmpty' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isTableEmpty", "(Ljava/lang/String;)Z", "GetIsTableEmpty_Ljava_lang_String_Handler")]
		public virtual unsafe bool IsTableEmpty (string? tableName)
		{
			// Local string for the table name, deleted in finally.
			IntPtr native_tableName = JNIEnv.NewString (tableName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tableName);
				// Java's boolean result is returned as-is.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isTableEmpty.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_tableName);
			}
		}

		/// <summary>
		/// Cached delegate for onCreate, which SQLiteOpenHelper declares and this class overrides.
		/// </summary>
		static Delegate? cb_onCreate_Landroid_database_sqlite_SQLiteDatabase_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of OnCreate; it lets SQLiteOpenHelper's
		/// call reach a managed subclass that overrides OnCreate.
		/// </summary>
		static Delegate GetOnCreate_Landroid_database_sqlite_SQLiteDatabase_Handler ()
		{
			if (cb_onCreate_Landroid_database_sqlite_SQLiteDatabase_ == null)
				cb_onCreate_Landroid_database_sqlite_SQLiteDatabase_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCreate_Landroid_database_sqlite_SQLiteDatabase_);
			return cb_onCreate_Landroid_database_sqlite_SQLiteDatabase_;
		}

		/// <summary>
		/// Called from Java when SQLiteOpenHelper runs onCreate, which Android does when the
		/// database file does not exist yet.
		/// </summary>
		static void n_OnCreate_Landroid_database_sqlite_SQLiteDatabase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_db)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java database object without taking ownership; the wrapper refers to the
			// same open database Java is using.
			global::Android.Database.Sqlite.SQLiteDatabase? db = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.SQLiteDatabase> (native_db, JniHandleOwnership.DoNotTransfer);
			__this.OnCreate (db);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='android.database.sqlite.SQLiteDatabase']]"
		[Register ("onCreate", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetOnCreate_Landroid_database_sqlite_SQLiteDatabase_Handler")]
		public override unsafe void OnCreate (global::Android.Database.Sqlite.SQLiteDatabase? db)
		{
			// No strings are created here, so the finally block only has to keep db reachable.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((db == null) ? IntPtr.Zero : ((global::Java.Lang.Object) db).Handle);
				// Forwards to the Java class's onCreate under the same non-virtual rule, so a
				// managed override can call base.OnCreate to run the Java version.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onCreate.(Landroid/database/sqlite/SQLiteDatabase;)V", this, __args);
			} finally {
				GC.KeepAlive (db);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of onCreateDB, the abstract method that each concrete
		/// subclass supplies.
		/// </summary>
		static Delegate? cb_onCreateDB_Landroid_database_sqlite_SQLiteDatabase_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of the abstract OnCreateDB. Since
		/// OnCreateDB has no body here, there is no C#-to-Java call for it, and this path carries
		/// only calls from Java.
		/// </summary>
		static Delegate GetOnCreateDB_Landroid_database_sqlite_SQLiteDatabase_Handler ()
		{
			if (cb_onCreateDB_Landroid_database_sqlite_SQLiteDatabase_ == null)
				cb_onCreateDB_Landroid_database_sqlite_SQLiteDatabase_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCreateDB_Landroid_database_sqlite_SQLiteDatabase_);
			return cb_onCreateDB_Landroid_database_sqlite_SQLiteDatabase_;
		}

		/// <summary>
		/// Java-side entry for onCreateDB; p0 is the database passed to the callback.
		/// </summary>
		static void n_OnCreateDB_Landroid_database_sqlite_SQLiteDatabase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Database.Sqlite.SQLiteDatabase? p0 = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.SQLiteDatabase> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Runs the subclass's OnCreateDB.
			__this.OnCreateDB (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the callback of onUpgrade.
		/// </summary>
		static Delegate? cb_onUpgrade_Landroid_database_sqlite_SQLiteDatabase_II;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of OnUpgrade.
		/// </summary>
		static Delegate GetOnUpgrade_Landroid_database_sqlite_SQLiteDatabase_IIHandler ()
		{
			if (cb_onUpgrade_Landroid_database_sqlite_SQLiteDatabase_II == null)
				cb_onUpgrade_Landroid_database_sqlite_SQLiteDatabase_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_OnUpgrade_Landroid_database_sqlite_SQLiteDatabase_II);
			return cb_onUpgrade_Landroid_database_sqlite_SQLiteDatabase_II;
		}

		/// <summary>
		/// Called when SQLiteOpenHelper finds a stored version lower than the one given to the
		/// constructor, for example oldVersion 3 and newVersion 4.
		/// </summary>
		static void n_OnUpgrade_Landroid_database_sqlite_SQLiteDatabase_II (IntPtr jnienv, IntPtr native__this, IntPtr native_db, int oldVersion, int newVersion)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Database.Sqlite.SQLiteDatabase? db = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.SQLiteDatabase> (native_db, JniHandleOwnership.DoNotTransfer);
			__this.OnUpgrade (db, oldVersion, newVersion);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='onUpgrade' and count(parameter)=3 and parameter[1][@type='android.database.sqlite.SQLiteDatabase'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("onUpgrade", "(Landroid/database/sqlite/SQLiteDatabase;II)V", "GetOnUpgrade_Landroid_database_sqlite_SQLiteDatabase_IIHandler")]
		public override unsafe void OnUpgrade (global::Android.Database.Sqlite.SQLiteDatabase? db, int oldVersion, int newVersion)
		{
			// Only db is a reference; the two ints go into their slots by value.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((db == null) ? IntPtr.Zero : ((global::Java.Lang.Object) db).Handle);
				__args [1] = new JniArgumentValue (oldVersion);
				__args [2] = new JniArgumentValue (newVersion);
				// Runs the Java onUpgrade of the bound class.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onUpgrade.(Landroid/database/sqlite/SQLiteDatabase;II)V", this, __args);
			} finally {
				// Keeps db reachable until Java returns.
				GC.KeepAlive (db);
			}
		}

		/// <summary>
		/// Cached delegate for the callback of the abstract onUpgradeDB.
		/// </summary>
		static Delegate? cb_onUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_II;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of the abstract OnUpgradeDB; like
		/// OnCreateDB, it serves only calls that come from Java.
		/// </summary>
		static Delegate GetOnUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_IIHandler ()
		{
			if (cb_onUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_II == null)
				cb_onUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_V) n_OnUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_II);
			return cb_onUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_II;
		}

		/// <summary>
		/// Java-side entry for onUpgradeDB; p1 and p2 arrive as plain ints and are passed on in the
		/// same order.
		/// </summary>
		static void n_OnUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Database.Sqlite.SQLiteDatabase? p0 = global::Java.Lang.Object.GetObject<global::Android.Database.Sqlite.SQLiteDatabase> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Runs the subclass's OnUpgradeDB with the database and both ints.
			__this.OnUpgradeDB (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the callback of updateDataByQuery, which takes a full SQL statement.
		/// </summary>
		static Delegate? cb_updateDataByQuery_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// This accessor is named in the Register attribute of UpdateDataByQuery.
		/// </summary>
		static Delegate GetUpdateDataByQuery_Ljava_lang_String_Handler ()
		{
			if (cb_updateDataByQuery_Ljava_lang_String_ == null)
				cb_updateDataByQuery_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_Z) n_UpdateDataByQuery_Ljava_lang_String_);
			return cb_updateDataByQuery_Ljava_lang_String_;
		}

		static bool n_UpdateDataByQuery_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sqlQuery)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.TormeRix.Mobilesdk.DB.ORADBManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? sqlQuery = JNIEnv.GetString (native_sqlQuery, JniHandleOwnership.DoNotTransfer);
			// Hands the SQL text to the virtual method unchanged.
			bool __ret = __this.UpdateDataByQuery (sqlQuery);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='updateDataByQuery' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("updateDataByQuery", "(Ljava/lang/String;)Z", "GetUpdateDataByQuery_Ljava_lang_String_Handler")]
		public virtual unsafe bool UpdateDataByQuery (string? sqlQuery)
		{
			// Local copy of the SQL text, deleted in finally.
			IntPtr native_sqlQuery = JNIEnv.NewString (sqlQuery);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sqlQuery);
				// Java's boolean result is returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("updateDataByQuery.(Ljava/lang/String;)Z", this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_sqlQuery);
			}
		}

		/// <summary>
		/// Single table of JNI class and method lookups for this type, keyed by the Java class path
		/// and ORADBManager. Every wrapper above resolves its Java method through it, so each
		/// signature string used with it must match the Java declaration exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/db/ORADBManager", typeof (ORADBManager));
	}
}
