/*
 * Wraps a Java prepared-statement object so managed code can use it, and lets Java call back into
 * managed subclasses that override its methods. Calls from managed code go out through the shared
 * static `_members` table, which looks up each Java method by a "name.signature" key and invokes
 * it on this instance's Java handle. Calls from Java come in through the static `n_` methods. Each
 * `n_` method is reached through a `Get…Handler` method named in a `[Register]` attribute, and
 * that handler creates its delegate once and caches it in a static field. A statement is built
 * from a database and SQL text, or from another statement. Values are bound one at a time by index
 * or as a whole array, then `Execute` returns a long, and `Clear` and `Close` take no arguments.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Garralin.Sdk.Database
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']"
	[global::Android.Runtime.Register ("com/garralin/sdk/database/PreparedStatement", DoNotGenerateAcw=true)]
	public class PreparedStatement : global::Java.Lang.Object {

		/// <summary>
		/// Raw JNI class handle for the Java class; it comes from the same `_members` table that
		/// every instance call uses, so it always names the class registered in `_members`.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base `Java.Lang.Object` this class's member table, so inherited machinery
		/// resolves methods against this Java class rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with `ThresholdType`, tells the base object which Java class and managed type
		/// mark this level of the hierarchy; both values come from `_members`, so they stay
		/// consistent with each other.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of `ThresholdClass`, taken from the type given to `_members` at
		/// creation.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object must be wrapped rather than created; `transfer`
		/// decides whether the wrapper takes over the incoming reference or leaves it with the
		/// caller.
		/// </summary>
		protected PreparedStatement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single per-class cache keyed by the JNI class name; every constructor and method below
		/// passes a signature string to it, so a signature here that doesn't match the Java class
		/// makes the lookup fail at call time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/database/PreparedStatement", typeof (PreparedStatement));
		/// <summary>
		/// Cached callback delegate for Java's `bind(boolean[])`; it stays null until
		/// `GetBind_arrayZHandler` is first asked for it.
		/// </summary>
		static Delegate cb_bind_arrayZ;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first request and returns the same instance afterwards;
		/// `JNINativeWrapper.CreateDelegate` wraps `n_Bind_arrayZ` so it can be invoked from Java.
		/// </summary>
		static Delegate GetBind_arrayZHandler ()
		{
			if (cb_bind_arrayZ == null)
				cb_bind_arrayZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_arrayZ);
			return cb_bind_arrayZ;
		}

		/// <summary>
		/// Entry point when Java calls `bind(boolean[])` on an object whose managed type overrides
		/// `Bind(bool[])`; it turns the JNI arguments into managed objects, dispatches virtually,
		/// then writes the array back.
		/// </summary>
		static void n_Bind_arrayZ (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			// `DoNotTransfer` because the references arrive from the Java caller's frame; the
			// wrapper looks them up without taking ownership of them.
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java array into a fresh managed `bool[]`, so the override works on a copy
			// and not on Java memory.
			bool[] values = (bool[]) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (bool));
			// Virtual call, so an override in a managed subclass runs here instead of the wrapper
			// method that calls back into Java.
			__this.Bind (values);
			// Pushes any element changes made by the override back into the caller's Java array;
			// with no managed array there is nothing to copy. For example, if Java passes {true,
			// false} and the override sets element 1 to true, Java sees {true, true} afterwards.
			if (values != null)
				JNIEnv.CopyArray (values, native_values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback delegate for `bind(byte[][])`, filled lazily by its handler.
		/// </summary>
		static Delegate cb_bind_arrayarrayB;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy create-once pattern as the other handlers, for the array-of-byte-arrays
		/// signature `([[B)V`.
		/// </summary>
		static Delegate GetBind_arrayarrayBHandler ()
		{
			if (cb_bind_arrayarrayB == null)
				cb_bind_arrayarrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_arrayarrayB);
			return cb_bind_arrayarrayB;
		}

		/// <summary>
		/// Java-to-managed entry for `bind(byte[][])`; the outer Java array holds inner byte
		/// arrays, so both levels are converted.
		/// </summary>
		static void n_Bind_arrayarrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Element type `byte[]` tells `GetArray` to build a jagged managed array, one managed
			// `byte[]` per Java inner array.
			byte[][] values = (byte[][]) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (byte[]));
			__this.Bind (values);
			// The generic `CopyArray<byte[]>` writes the inner arrays back element by element, so
			// changes the override made inside any row reach Java.
			if (values != null)
				JNIEnv.CopyArray<byte[]> (values, native_values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the `double[]` callback; `GetBind_arrayDHandler` fills it on first
		/// use.
		/// </summary>
		static Delegate cb_bind_arrayD;
#pragma warning disable 0169
		static Delegate GetBind_arrayDHandler ()
		{
			if (cb_bind_arrayD == null)
				cb_bind_arrayD = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_arrayD);
			return cb_bind_arrayD;
		}

		/// <summary>
		/// Java-to-managed path for `bind(double[])`: it copies the array in, calls the virtual
		/// `Bind(double[])`, then copies the contents back out when the array is present.
		/// </summary>
		static void n_Bind_arrayD (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			double[] values = (double[]) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (double));
			__this.Bind (values);
			if (values != null)
				JNIEnv.CopyArray (values, native_values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the `float[]` callback.
		/// </summary>
		static Delegate cb_bind_arrayF;
#pragma warning disable 0169
		static Delegate GetBind_arrayFHandler ()
		{
			if (cb_bind_arrayF == null)
				cb_bind_arrayF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_arrayF);
			return cb_bind_arrayF;
		}

		/// <summary>
		/// Same copy-in, dispatch, copy-back sequence as the `double[]` path, with `float` as the
		/// element type so the JNI array type matches `[F`.
		/// </summary>
		static void n_Bind_arrayF (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			float[] values = (float[]) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (float));
			__this.Bind (values);
			if (values != null)
				JNIEnv.CopyArray (values, native_values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the single-`int` `bind(int)` callback.
		/// </summary>
		static Delegate cb_bind_I;
#pragma warning disable 0169
		static Delegate GetBind_IHandler ()
		{
			if (cb_bind_I == null)
				cb_bind_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Bind_I);
			return cb_bind_I;
		}

		/// <summary>
		/// Only primitives and the `this` reference cross here, so no array or object conversion
		/// and no write-back is needed; the `int` reaches `Bind(int)` unchanged.
		/// </summary>
		static void n_Bind_I (IntPtr jnienv, IntPtr native__this, int index)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, boolean)`.
		/// </summary>
		static Delegate cb_bind_IZ;
#pragma warning disable 0169
		static Delegate GetBind_IZHandler ()
		{
			if (cb_bind_IZ == null)
				cb_bind_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_Bind_IZ);
			return cb_bind_IZ;
		}

		/// <summary>
		/// The JNI `boolean` arrives already marshaled as a managed `bool` through the delegate's
		/// signature, so it is passed straight through.
		/// </summary>
		static void n_Bind_IZ (IntPtr jnienv, IntPtr native__this, int index, bool value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, byte[])`.
		/// </summary>
		static Delegate cb_bind_IarrayB;
#pragma warning disable 0169
		static Delegate GetBind_IarrayBHandler ()
		{
			if (cb_bind_IarrayB == null)
				cb_bind_IarrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_IarrayB);
			return cb_bind_IarrayB;
		}

		/// <summary>
		/// Callback for an index plus a byte array: the index is a plain `int`, while the array is
		/// copied in and, when present, copied back after the override runs.
		/// </summary>
		static void n_Bind_IarrayB (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Element type `byte` makes `GetArray` return a flat `byte[]`, matching the Java `[B`
			// parameter.
			byte[] value = (byte[]) JNIEnv.GetArray (native_value, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.Bind (index, value);
			// Write-back as in the other array callbacks; for example, bytes {1, 2} modified to
			// {1, 0} by the override become {1, 0} in the Java caller's array.
			if (value != null)
				JNIEnv.CopyArray (value, native_value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, double)`.
		/// </summary>
		static Delegate cb_bind_ID;
#pragma warning disable 0169
		static Delegate GetBind_IDHandler ()
		{
			if (cb_bind_ID == null)
				cb_bind_ID = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, double>) n_Bind_ID);
			return cb_bind_ID;
		}

		/// <summary>
		/// Both arguments are primitives marshaled by the delegate signature `(int, double)`, so
		/// they go straight to the virtual `Bind`.
		/// </summary>
		static void n_Bind_ID (IntPtr jnienv, IntPtr native__this, int index, double value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, float)`.
		/// </summary>
		static Delegate cb_bind_IF;
#pragma warning disable 0169
		static Delegate GetBind_IFHandler ()
		{
			if (cb_bind_IF == null)
				cb_bind_IF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, float>) n_Bind_IF);
			return cb_bind_IF;
		}

		/// <summary>
		/// Passes the JNI `float` as a managed `float`; keeping it separate from the `double` path
		/// preserves the exact Java overload that was called.
		/// </summary>
		static void n_Bind_IF (IntPtr jnienv, IntPtr native__this, int index, float value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, int)`.
		/// </summary>
		static Delegate cb_bind_II;
#pragma warning disable 0169
		static Delegate GetBind_IIHandler ()
		{
			if (cb_bind_II == null)
				cb_bind_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_Bind_II);
			return cb_bind_II;
		}

		/// <summary>
		/// Forwards both `int` arguments unchanged to the virtual `Bind(int, int)`.
		/// </summary>
		static void n_Bind_II (IntPtr jnienv, IntPtr native__this, int index, int value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, Boolean)` with a boxed Java Boolean.
		/// </summary>
		static Delegate cb_bind_ILjava_lang_Boolean_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_lang_Boolean_Handler ()
		{
			if (cb_bind_ILjava_lang_Boolean_ == null)
				cb_bind_ILjava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_lang_Boolean_);
			return cb_bind_ILjava_lang_Boolean_;
		}

		/// <summary>
		/// Boxed-value callback: the second argument is a Java object reference and not a
		/// primitive, so it must be wrapped before dispatch.
		/// </summary>
		static void n_Bind_ILjava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Looks up or creates a managed `Java.Lang.Boolean` wrapper for the reference without
			// taking ownership; a Java null becomes a managed null, which lets the override tell a
			// missing value from `false`.
			global::Java.Lang.Boolean value = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, Double)`.
		/// </summary>
		static Delegate cb_bind_ILjava_lang_Double_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_lang_Double_Handler ()
		{
			if (cb_bind_ILjava_lang_Double_ == null)
				cb_bind_ILjava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_lang_Double_);
			return cb_bind_ILjava_lang_Double_;
		}

		/// <summary>
		/// Same wrapping as the Boolean callback, using `Java.Lang.Double`, so Java null stays
		/// distinct from 0.0.
		/// </summary>
		static void n_Bind_ILjava_lang_Double_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Double value = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, Float)`.
		/// </summary>
		static Delegate cb_bind_ILjava_lang_Float_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_lang_Float_Handler ()
		{
			if (cb_bind_ILjava_lang_Float_ == null)
				cb_bind_ILjava_lang_Float_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_lang_Float_);
			return cb_bind_ILjava_lang_Float_;
		}

		/// <summary>
		/// Wraps the boxed Java Float reference and dispatches with the index unchanged.
		/// </summary>
		static void n_Bind_ILjava_lang_Float_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Float value = global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, Integer)`.
		/// </summary>
		static Delegate cb_bind_ILjava_lang_Integer_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_lang_Integer_Handler ()
		{
			if (cb_bind_ILjava_lang_Integer_ == null)
				cb_bind_ILjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_lang_Integer_);
			return cb_bind_ILjava_lang_Integer_;
		}

		/// <summary>
		/// Wraps the boxed Java Integer; the override receives `Java.Lang.Integer`, not `int`, so
		/// it sees a Java null as a managed null.
		/// </summary>
		static void n_Bind_ILjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer value = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, Long)`.
		/// </summary>
		static Delegate cb_bind_ILjava_lang_Long_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_lang_Long_Handler ()
		{
			if (cb_bind_ILjava_lang_Long_ == null)
				cb_bind_ILjava_lang_Long_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_lang_Long_);
			return cb_bind_ILjava_lang_Long_;
		}

		/// <summary>
		/// Wraps the boxed Java Long before calling the virtual `Bind(int, Java.Lang.Long)`.
		/// </summary>
		static void n_Bind_ILjava_lang_Long_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Long value = global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, String)`.
		/// </summary>
		static Delegate cb_bind_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_lang_String_Handler ()
		{
			if (cb_bind_ILjava_lang_String_ == null)
				cb_bind_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_lang_String_);
			return cb_bind_ILjava_lang_String_;
		}

		/// <summary>
		/// String callback: unlike the boxed types, the Java string is converted to a managed
		/// `string` and not wrapped.
		/// </summary>
		static void n_Bind_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Produces a new managed `string` from the Java string contents; with `DoNotTransfer`
			// the caller's reference is left alone, so later changes on either side aren't shared.
			string value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, URL)`.
		/// </summary>
		static Delegate cb_bind_ILjava_net_URL_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_net_URL_Handler ()
		{
			if (cb_bind_ILjava_net_URL_ == null)
				cb_bind_ILjava_net_URL_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_net_URL_);
			return cb_bind_ILjava_net_URL_;
		}

		/// <summary>
		/// Wraps the Java URL reference as `Java.Net.URL` and forwards it with the index.
		/// </summary>
		static void n_Bind_ILjava_net_URL_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.URL value = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, java.sql.Date)`.
		/// </summary>
		static Delegate cb_bind_ILjava_sql_Date_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_sql_Date_Handler ()
		{
			if (cb_bind_ILjava_sql_Date_ == null)
				cb_bind_ILjava_sql_Date_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_sql_Date_);
			return cb_bind_ILjava_sql_Date_;
		}

		/// <summary>
		/// Wraps the Java `java.sql.Date` reference and calls the matching virtual overload.
		/// </summary>
		static void n_Bind_ILjava_sql_Date_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Sql.Date value = global::Java.Lang.Object.GetObject<global::Java.Sql.Date> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, java.sql.Time)`.
		/// </summary>
		static Delegate cb_bind_ILjava_sql_Time_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_sql_Time_Handler ()
		{
			if (cb_bind_ILjava_sql_Time_ == null)
				cb_bind_ILjava_sql_Time_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_sql_Time_);
			return cb_bind_ILjava_sql_Time_;
		}

		/// <summary>
		/// Same object-wrapping dispatch as the Date path, for `java.sql.Time`.
		/// </summary>
		static void n_Bind_ILjava_sql_Time_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Sql.Time value = global::Java.Lang.Object.GetObject<global::Java.Sql.Time> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, java.sql.Timestamp)`.
		/// </summary>
		static Delegate cb_bind_ILjava_sql_Timestamp_;
#pragma warning disable 0169
		static Delegate GetBind_ILjava_sql_Timestamp_Handler ()
		{
			if (cb_bind_ILjava_sql_Timestamp_ == null)
				cb_bind_ILjava_sql_Timestamp_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_Bind_ILjava_sql_Timestamp_);
			return cb_bind_ILjava_sql_Timestamp_;
		}

		/// <summary>
		/// Wraps the Timestamp reference; the three SQL time types have separate callbacks because
		/// each has its own JNI signature.
		/// </summary>
		static void n_Bind_ILjava_sql_Timestamp_ (IntPtr jnienv, IntPtr native__this, int index, IntPtr native_value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Sql.Timestamp value = global::Java.Lang.Object.GetObject<global::Java.Sql.Timestamp> (native_value, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int, long)`, JNI signature `(IJ)V`.
		/// </summary>
		static Delegate cb_bind_IJ;
#pragma warning disable 0169
		static Delegate GetBind_IJHandler ()
		{
			if (cb_bind_IJ == null)
				cb_bind_IJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, long>) n_Bind_IJ);
			return cb_bind_IJ;
		}

		/// <summary>
		/// Forwards the 64-bit `long` unchanged; `J` in the signature is the JNI code for `long`.
		/// </summary>
		static void n_Bind_IJ (IntPtr jnienv, IntPtr native__this, int index, long value)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Bind (index, value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(int[])`.
		/// </summary>
		static Delegate cb_bind_arrayI;
#pragma warning disable 0169
		static Delegate GetBind_arrayIHandler ()
		{
			if (cb_bind_arrayI == null)
				cb_bind_arrayI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_arrayI);
			return cb_bind_arrayI;
		}

		/// <summary>
		/// Callback for a whole `int` array; it follows the same copy-in and write-back sequence as
		/// the other array paths.
		/// </summary>
		static void n_Bind_arrayI (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			int[] values = (int[]) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (int));
			__this.Bind (values);
			if (values != null)
				JNIEnv.CopyArray (values, native_values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(String[])`.
		/// </summary>
		static Delegate cb_bind_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetBind_arrayLjava_lang_String_Handler ()
		{
			if (cb_bind_arrayLjava_lang_String_ == null)
				cb_bind_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_arrayLjava_lang_String_);
			return cb_bind_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Callback for a Java string array, converted element by element into a managed
		/// `string[]`.
		/// </summary>
		static void n_Bind_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each Java string element becomes a managed `string`, so the override works on
			// copies.
			string[] values = (string[]) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.Bind (values);
			if (values != null)
				JNIEnv.CopyArray (values, native_values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(URL[])`.
		/// </summary>
		static Delegate cb_bind_arrayLjava_net_URL_;
#pragma warning disable 0169
		static Delegate GetBind_arrayLjava_net_URL_Handler ()
		{
			if (cb_bind_arrayLjava_net_URL_ == null)
				cb_bind_arrayLjava_net_URL_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_arrayLjava_net_URL_);
			return cb_bind_arrayLjava_net_URL_;
		}

		/// <summary>
		/// Callback for an array of Java URL objects.
		/// </summary>
		static void n_Bind_arrayLjava_net_URL_ (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each element is wrapped as a managed `Java.Net.URL`, giving a managed array of
			// wrappers around the same Java objects.
			global::Java.Net.URL[] values = (global::Java.Net.URL[]) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Net.URL));
			__this.Bind (values);
			if (values != null)
				JNIEnv.CopyArray<global::Java.Net.URL> (values, native_values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `bind(long[])`.
		/// </summary>
		static Delegate cb_bind_arrayJ;
#pragma warning disable 0169
		static Delegate GetBind_arrayJHandler ()
		{
			if (cb_bind_arrayJ == null)
				cb_bind_arrayJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_arrayJ);
			return cb_bind_arrayJ;
		}

		/// <summary>
		/// Callback for a Java `long` array, with copy-in and copy-back like the other primitive
		/// arrays.
		/// </summary>
		static void n_Bind_arrayJ (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			long[] values = (long[]) JNIEnv.GetArray (native_values, JniHandleOwnership.DoNotTransfer, typeof (long));
			__this.Bind (values);
			if (values != null)
				JNIEnv.CopyArray (values, native_values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the argument-less `clear()` callback.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Resolves the wrapper for the Java caller's object and runs the virtual `Clear`; there
		/// are no arguments to convert.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the `close()` callback.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Dispatches Java's `close()` to the virtual managed `Close`, so a subclass override runs.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for `execute()`; unlike the others it is a `Func` because the method
		/// returns a value.
		/// </summary>
		static Delegate cb_execute;
#pragma warning disable 0169
		static Delegate GetExecuteHandler ()
		{
			if (cb_execute == null)
				cb_execute = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_Execute);
			return cb_execute;
		}

		/// <summary>
		/// The `long` returned by the managed `Execute` becomes the JNI `jlong` result seen by the
		/// Java caller.
		/// </summary>
		static long n_Execute (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Garralin.Sdk.Database.PreparedStatement __this = global::Java.Lang.Object.GetObject<global::Com.Garralin.Sdk.Database.PreparedStatement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch again: a subclass's `Execute` result is what Java receives.
			return __this.Execute ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/constructor[@name='PreparedStatement' and count(parameter)=2 and parameter[1][@type='com.garralin.sdk.database.Database'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Lcom/garralin/sdk/database/Database;Ljava/lang/String;)V", "")]
		public unsafe PreparedStatement (global::Com.Garralin.Sdk.Database.Database database, string sql) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java peer already exists, so creating a second one must
			// be skipped; the base constructor call above starts with no handle.
			if (Handle != IntPtr.Zero)
				return;

			// Makes a JNI local reference holding the SQL text; the `finally` block deletes it on
			// both success and failure.
			IntPtr native_sql = JNIEnv.NewString (sql);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null `database` is sent as a JNI null reference; otherwise the wrapper's
				// existing Java handle is passed.
				__args [0] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
				__args [1] = new JniArgumentValue (native_sql);
				// Passing the runtime type instead of `PreparedStatement` lets a managed subclass
				// start the Java object that belongs to its own registered class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/garralin/sdk/database/Database;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				// Adopts the new local reference as this wrapper's handle; `TransferLocalRef`
				// means the wrapper now owns it, so it must not be released elsewhere.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction only after `SetHandle`, so the Java constructor runs
				// against an object the managed side can already find.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/garralin/sdk/database/Database;Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases only the temporary string reference; the Java constructor has received
				// its arguments by this point.
				JNIEnv.DeleteLocalRef (native_sql);
				// Keeps the managed `database` wrapper reachable until the Java call has finished,
				// so its handle isn't released while it is still an argument.
				GC.KeepAlive (database);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/constructor[@name='PreparedStatement' and count(parameter)=1 and parameter[1][@type='com.garralin.sdk.database.PreparedStatement']]"
		[Register (".ctor", "(Lcom/garralin/sdk/database/PreparedStatement;)V", "")]
		public unsafe PreparedStatement (global::Com.Garralin.Sdk.Database.PreparedStatement statement) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the other constructor: if the peer object already exists, no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the source statement's Java handle, or a JNI null when `statement` is
				// null; how Java treats that null depends on the Java constructor.
				__args [0] = new JniArgumentValue ((statement == null) ? IntPtr.Zero : ((global::Java.Lang.Object) statement).Handle);
				// Signature `(Lcom/garralin/sdk/database/PreparedStatement;)V` selects the Java
				// constructor that takes a single statement; a mismatch here fails at lookup time.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/garralin/sdk/database/PreparedStatement;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/garralin/sdk/database/PreparedStatement;)V", this, __args);
			} finally {
				// Only the managed argument needs protecting here: no temporary local references
				// were created, so nothing is deleted.
				GC.KeepAlive (statement);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='boolean[]']]"
		[Register ("bind", "([Z)V", "GetBind_arrayZHandler")]
		public virtual unsafe void Bind (bool[] values)
		{
			// Key for `_members`, written as the Java method name, a dot and the JNI signature.
			// When the instance is a managed subclass, the lookup still targets this class's Java
			// implementation, so a subclass calling `base.Bind` doesn't loop back into its own
			// override.
			const string __id = "bind.([Z)V";
			// Copies the managed array into a new Java `boolean[]` behind a local reference; a
			// null `values` produces no Java array, and Java then receives null.
			IntPtr native_values = JNIEnv.NewArray (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The guard covers both steps below, since with a null array there is no Java
				// array to read back or release.
				if (values != null) {
					// Reads the Java array back into the caller's managed array, so element
					// changes made by the Java method are visible after the call; for example,
					// {false, false} set to {true, false} in Java reads back as {true, false}.
					JNIEnv.CopyArray (native_values, values);
					// Deletes the local reference after the copy-back; deleting it first would
					// leave nothing to copy from.
					JNIEnv.DeleteLocalRef (native_values);
				}
				// Keeps the managed array reachable until the Java call and the copy-back are
				// done.
				GC.KeepAlive (values);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='byte[][]']]"
		[Register ("bind", "([[B)V", "GetBind_arrayarrayBHandler")]
		public virtual unsafe void Bind (byte[][] values)
		{
			// Signature `([[B)V`: one parameter that is an array of byte arrays.
			const string __id = "bind.([[B)V";
			// The generic form builds a Java outer array whose elements are new Java byte arrays,
			// one per managed row; a row of length 3 becomes a Java `byte[3]`.
			IntPtr native_values = JNIEnv.NewArray<byte[]> (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (values != null) {
					JNIEnv.CopyArray<byte[]> (native_values, values);
					JNIEnv.DeleteLocalRef (native_values);
				}
				GC.KeepAlive (values);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='double[]']]"
		[Register ("bind", "([D)V", "GetBind_arrayDHandler")]
		public virtual unsafe void Bind (double[] values)
		{
			// Same marshal, invoke, copy-back and release sequence as the `bool[]` overload, with
			// `double` elements matching `[D`.
			const string __id = "bind.([D)V";
			IntPtr native_values = JNIEnv.NewArray (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (values != null) {
					JNIEnv.CopyArray (native_values, values);
					JNIEnv.DeleteLocalRef (native_values);
				}
				GC.KeepAlive (values);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='float[]']]"
		[Register ("bind", "([F)V", "GetBind_arrayFHandler")]
		public virtual unsafe void Bind (float[] values)
		{
			// Float-array variant of the same sequence; choosing `float[]` over `double[]` selects
			// the `[F` Java overload.
			const string __id = "bind.([F)V";
			IntPtr native_values = JNIEnv.NewArray (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (values != null) {
					JNIEnv.CopyArray (native_values, values);
					JNIEnv.DeleteLocalRef (native_values);
				}
				GC.KeepAlive (values);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("bind", "(I)V", "GetBind_IHandler")]
		public virtual unsafe void Bind (int index)
		{
			// The only single-argument overload that takes a scalar; C# resolves `Bind(3)` here
			// and `Bind(new[] { 3 })` to `Bind(int[])`.
			const string __id = "bind.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A primitive argument needs no local reference and no `KeepAlive`, which is why
				// the `finally` block stays empty.
				__args [0] = new JniArgumentValue (index);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("bind", "(IZ)V", "GetBind_IZHandler")]
		public virtual unsafe void Bind (int index, bool value)
		{
			// Index and `bool` both travel as JNI primitives, so nothing needs cleanup after the
			// call.
			const string __id = "bind.(IZ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='byte[]']]"
		[Register ("bind", "(I[B)V", "GetBind_IarrayBHandler")]
		public virtual unsafe void Bind (int index, byte[] value)
		{
			// Mixed overload: a scalar index followed by an array value, signature `(I[B)V`.
			const string __id = "bind.(I[B)V";
			// Copies the bytes into a new Java `byte[]`; a null `value` yields no Java array,
			// which is why the cleanup below is conditional.
			IntPtr native_value = JNIEnv.NewArray (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Same read-back-then-release order as the single-array overloads, so changes the
				// Java method makes to the bytes reach the caller's array.
				if (value != null) {
					JNIEnv.CopyArray (native_value, value);
					JNIEnv.DeleteLocalRef (native_value);
				}
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("bind", "(ID)V", "GetBind_IDHandler")]
		public virtual unsafe void Bind (int index, double value)
		{
			// A C# literal such as 1.5 picks this overload, while 1.5f picks `Bind(int, float)`;
			// each sends a different JNI signature.
			const string __id = "bind.(ID)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='float']]"
		[Register ("bind", "(IF)V", "GetBind_IFHandler")]
		public virtual unsafe void Bind (int index, float value)
		{
			// Float scalar variant; only the JNI type code `F` and the argument width differ from
			// the `double` overload.
			const string __id = "bind.(IF)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("bind", "(II)V", "GetBind_IIHandler")]
		public virtual unsafe void Bind (int index, int value)
		{
			// C# chooses this overload for `Bind(1, 5)` because 5 is an `int` literal; write `5L`
			// to reach the `(IJ)V` overload instead.
			const string __id = "bind.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Boolean']]"
		[Register ("bind", "(ILjava/lang/Boolean;)V", "GetBind_ILjava_lang_Boolean_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Lang.Boolean value)
		{
			// Boxed overload for nullable booleans; in C# a bare `null` as the second argument is
			// ambiguous across the reference-typed overloads, so it needs a cast such as
			// `(Java.Lang.Boolean) null`.
			const string __id = "bind.(ILjava/lang/Boolean;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				// A null `value` becomes a JNI null reference; otherwise the existing Java handle
				// is passed as is, with no copy.
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the wrapper alive so the handle passed above stays valid until the Java
				// call returns.
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Double']]"
		[Register ("bind", "(ILjava/lang/Double;)V", "GetBind_ILjava_lang_Double_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Lang.Double value)
		{
			// Same handle-or-null passing as the Boolean overload, for `java.lang.Double`.
			const string __id = "bind.(ILjava/lang/Double;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Float']]"
		[Register ("bind", "(ILjava/lang/Float;)V", "GetBind_ILjava_lang_Float_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Lang.Float value)
		{
			// Boxed `Float` overload, sent as the wrapper's Java handle or as null.
			const string __id = "bind.(ILjava/lang/Float;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Integer']]"
		[Register ("bind", "(ILjava/lang/Integer;)V", "GetBind_ILjava_lang_Integer_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Lang.Integer value)
		{
			// Boxed `Integer` overload; it differs from `Bind(int, int)` in that a null can be
			// sent.
			const string __id = "bind.(ILjava/lang/Integer;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Long']]"
		[Register ("bind", "(ILjava/lang/Long;)V", "GetBind_ILjava_lang_Long_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Lang.Long value)
		{
			// Boxed `Long` overload with the same null handling and `KeepAlive` as the other
			// wrappers.
			const string __id = "bind.(ILjava/lang/Long;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("bind", "(ILjava/lang/String;)V", "GetBind_ILjava_lang_String_Handler")]
		public virtual unsafe void Bind (int index, string value)
		{
			// String overload: the managed string has no Java handle of its own, so a Java copy is
			// made first.
			const string __id = "bind.(ILjava/lang/String;)V";
			// Creates a Java string holding the same characters; its local reference is released
			// in the `finally` block.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs even if the Java call throws, so repeated failing binds do not pile up
				// local references.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.net.URL']]"
		[Register ("bind", "(ILjava/net/URL;)V", "GetBind_ILjava_net_URL_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Net.URL value)
		{
			// URL overload; the `URL` wrapper's handle is passed directly, so Java receives the
			// same object the wrapper points to.
			const string __id = "bind.(ILjava/net/URL;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.sql.Date']]"
		[Register ("bind", "(ILjava/sql/Date;)V", "GetBind_ILjava_sql_Date_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Sql.Date value)
		{
			// `java.sql.Date` overload, using handle-or-null marshaling.
			const string __id = "bind.(ILjava/sql/Date;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.sql.Time']]"
		[Register ("bind", "(ILjava/sql/Time;)V", "GetBind_ILjava_sql_Time_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Sql.Time value)
		{
			// `java.sql.Time` overload, with the same pattern as `Date`.
			const string __id = "bind.(ILjava/sql/Time;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.sql.Timestamp']]"
		[Register ("bind", "(ILjava/sql/Timestamp;)V", "GetBind_ILjava_sql_Timestamp_Handler")]
		public virtual unsafe void Bind (int index, global::Java.Sql.Timestamp value)
		{
			// `java.sql.Timestamp` overload; each of the three SQL time types keeps its own
			// signature so that Java resolves the matching `bind`.
			const string __id = "bind.(ILjava/sql/Timestamp;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("bind", "(IJ)V", "GetBind_IJHandler")]
		public virtual unsafe void Bind (int index, long value)
		{
			// 64-bit scalar overload: `Bind(2, 7L)` sends 2 as `jint` and 7 as `jlong` to `(IJ)V`.
			const string __id = "bind.(IJ)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (index);
				__args [1] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='int[]']]"
		[Register ("bind", "([I)V", "GetBind_arrayIHandler")]
		public virtual unsafe void Bind (int[] values)
		{
			// Whole `int` array overload: marshal to `[I`, call, copy back when non-null, then
			// release.
			const string __id = "bind.([I)V";
			IntPtr native_values = JNIEnv.NewArray (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (values != null) {
					JNIEnv.CopyArray (native_values, values);
					JNIEnv.DeleteLocalRef (native_values);
				}
				GC.KeepAlive (values);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("bind", "([Ljava/lang/String;)V", "GetBind_arrayLjava_lang_String_Handler")]
		public virtual unsafe void Bind (string[] values)
		{
			// String-array overload: each managed string is copied into a new Java string inside a
			// new Java array, and the copy-back afterwards rebuilds the managed strings from
			// whatever the Java array then holds.
			const string __id = "bind.([Ljava/lang/String;)V";
			IntPtr native_values = JNIEnv.NewArray (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (values != null) {
					JNIEnv.CopyArray (native_values, values);
					JNIEnv.DeleteLocalRef (native_values);
				}
				GC.KeepAlive (values);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='java.net.URL[]']]"
		[Register ("bind", "([Ljava/net/URL;)V", "GetBind_arrayLjava_net_URL_Handler")]
		public virtual unsafe void Bind (global::Java.Net.URL[] values)
		{
			// URL-array overload, signature `([Ljava/net/URL;)V`.
			const string __id = "bind.([Ljava/net/URL;)V";
			// The generic form builds a Java `URL[]` whose elements reference the same Java
			// objects as the managed wrappers.
			IntPtr native_values = JNIEnv.NewArray<global::Java.Net.URL>(values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (values != null) {
					JNIEnv.CopyArray<global::Java.Net.URL>(native_values, values);
					JNIEnv.DeleteLocalRef (native_values);
				}
				GC.KeepAlive (values);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='long[]']]"
		[Register ("bind", "([J)V", "GetBind_arrayJHandler")]
		public virtual unsafe void Bind (long[] values)
		{
			// `long`-array overload, the last of the array variants, with the same copy-back and
			// release rules.
			const string __id = "bind.([J)V";
			IntPtr native_values = JNIEnv.NewArray (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (values != null) {
					JNIEnv.CopyArray (native_values, values);
					JNIEnv.DeleteLocalRef (native_values);
				}
				GC.KeepAlive (values);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			// A no-argument call, so a null argument pointer is passed and nothing needs cleanup.
			const string __id = "clear.()V";
			try {
				// Calls Java `clear()` on this instance; any change to bound state happens on the
				// Java side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// Forwards to Java `close()` with no arguments; this method holds no managed state of
			// its own to release.
			const string __id = "close.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.garralin.sdk.database']/class[@name='PreparedStatement']/method[@name='execute' and count(parameter)=0]"
		[Register ("execute", "()J", "GetExecuteHandler")]
		public virtual unsafe long Execute ()
		{
			// Signature `()J`: no parameters and a `long` result, which selects the 64-bit invoke
			// method below.
			const string __id = "execute.()J";
			try {
				 // Returns the Java `jlong` unchanged as a C# `long`; what the number means is
				 // defined by the Java `execute` method.
				 long __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

	}
}
