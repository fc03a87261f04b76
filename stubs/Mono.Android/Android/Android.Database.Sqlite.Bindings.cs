// Stand-in for Mono.Android's Android.Database / Android.Database.Sqlite as the bindings use them
// (SQLiteOpenHelper subclassed by the analytics SDK's DB manager).
// No SQLite engine is behind it: an open helper hands out one database object and calls OnCreate once.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Database {
	[Register ("android/database/Cursor", "", "Android.Database.ICursorInvoker")]
	public partial interface ICursor : IJavaObject, Java.IO.ICloseable {
		int Count { get; }
		bool MoveToFirst ();
		bool MoveToNext ();
		int GetColumnIndex (string columnName);
		string GetString (int columnIndex);
		int GetInt (int columnIndex);
		long GetLong (int columnIndex);
	}

	internal sealed class ICursorInvoker : Java.Lang.Object, ICursor {
		public ICursorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public int Count => 0;
		public bool MoveToFirst () => false;
		public bool MoveToNext () => false;
		public int GetColumnIndex (string columnName) => -1;
		public string GetString (int columnIndex) => null;
		public int GetInt (int columnIndex) => 0;
		public long GetLong (int columnIndex) => 0;
		public void Close () {}
	}
}

namespace Android.Database.Sqlite {
	[Register ("android/database/sqlite/SQLiteDatabase", DoNotGenerateAcw = true)]
	public sealed partial class SQLiteDatabase : Java.Lang.Object {
		[Register ("android/database/sqlite/SQLiteDatabase$CursorFactory", "", "Android.Database.Sqlite.SQLiteDatabase/ICursorFactoryInvoker")]
		public partial interface ICursorFactory : IJavaObject {}

		internal sealed class ICursorFactoryInvoker : Java.Lang.Object, ICursorFactory {
			public ICursorFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		}

		internal SQLiteDatabase (string path) { Path = path; }
		internal SQLiteDatabase (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public string Path { get; }
		public bool IsOpen { get; private set; } = true;
		public int Version { get; set; }
		public void Close () => IsOpen = false;
	}

	[Register ("android/database/sqlite/SQLiteOpenHelper", DoNotGenerateAcw = true)]
	public abstract partial class SQLiteOpenHelper : Java.Lang.Object {
		readonly string name;
		readonly int version;
		SQLiteDatabase db;

		protected SQLiteOpenHelper (Android.Content.Context context, string name, SQLiteDatabase.ICursorFactory factory, int version)
		{
			this.name = name;
			this.version = version;
		}
		protected SQLiteOpenHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual string DatabaseName => name;
		public abstract void OnCreate (SQLiteDatabase db);
		public abstract void OnUpgrade (SQLiteDatabase db, int oldVersion, int newVersion);
		public virtual void OnOpen (SQLiteDatabase db) {}

		// The first open makes the database and runs OnCreate, as SQLiteOpenHelper does on the phone.
		public virtual SQLiteDatabase WritableDatabase {
			get {
				if (db == null || !db.IsOpen) {
					bool created = db == null;
					db = new SQLiteDatabase (name) { Version = version };
					// OnCreate runs on each helper's first open because nothing persists, and
					// OnUpgrade is never called; on Android both depend on the version stored in
					// the database file.
					if (created)
						OnCreate (db);
					OnOpen (db);
				}
				return db;
			}
		}
		public virtual SQLiteDatabase ReadableDatabase => WritableDatabase;
		public virtual void Close () => db?.Close ();
	}
}
