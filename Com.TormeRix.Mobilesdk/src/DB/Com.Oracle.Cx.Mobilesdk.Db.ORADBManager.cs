/*
 * Invoker subclass that lets the abstract managed ORADBManager be wrapped around a Java object
 * handle, with its two overrides forwarding the database create and upgrade callbacks to the Java
 * implementation. Each override packs its arguments into a stack-allocated JniArgumentValue array
 * and invokes the Java method by a name-plus-signature key. A null database becomes a zero handle,
 * and GC.KeepAlive keeps the managed wrapper reachable until the native call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk.DB {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/db/ORADBManager", DoNotGenerateAcw=true)]
	internal class ORADBManagerInvoker : global::Com.TormeRix.Mobilesdk.DB.ORADBManager {

		/// <summary>
		/// Registered with typeof(ORADBManagerInvoker), so ThresholdType reports the invoker rather
		/// than the abstract base.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/db/ORADBManager", typeof (ORADBManagerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public ORADBManagerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='onCreateDB' and count(parameter)=1 and parameter[1][@type='android.database.sqlite.SQLiteDatabase']]"
		[global::Android.Runtime.Register ("onCreateDB", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetOnCreateDB_Landroid_database_sqlite_SQLiteDatabase_Handler")]
		public override unsafe void OnCreateDB (global::Android.Database.Sqlite.SQLiteDatabase? p0)
		{
			// The key joins the Java method name and its JNI signature: one SQLiteDatabase
			// argument and a void return.
			const string __id = "onCreateDB.(Landroid/database/sqlite/SQLiteDatabase;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Dispatches virtually on the Java object, so whatever override the Java side has
				// is the one that runs.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Without this, p0 could be collected once its handle was copied out, leaving the
				// native call with a released reference.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.db']/class[@name='ORADBManager']/method[@name='onUpgradeDB' and count(parameter)=3 and parameter[1][@type='android.database.sqlite.SQLiteDatabase'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("onUpgradeDB", "(Landroid/database/sqlite/SQLiteDatabase;II)V", "GetOnUpgradeDB_Landroid_database_sqlite_SQLiteDatabase_IIHandler")]
		public override unsafe void OnUpgradeDB (global::Android.Database.Sqlite.SQLiteDatabase? p0, int p1, int p2)
		{
			const string __id = "onUpgradeDB.(Landroid/database/sqlite/SQLiteDatabase;II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Both ints go to Java unchanged and in order; nothing here checks how they relate
				// to each other.
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

	}
}
