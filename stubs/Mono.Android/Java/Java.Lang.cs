// Stand-in for Mono.Android's Java.Lang (Class, Enum, String, boxed numbers, JavaSystem...): plain managed values.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {
	[Register ("java/lang/CharSequence", DoNotGenerateAcw = true)]
	public partial interface ICharSequence : IJavaObject, IEnumerable<char> {
		char CharAt (int index);
		int Length ();
		ICharSequence SubSequenceFormatted (int start, int end);
		string ToString ();
	}

	[Register ("java/lang/Comparable", DoNotGenerateAcw = true)]
	public partial interface IComparable : IJavaObject {
		int CompareTo (Object o);
	}

	[Register ("java/lang/Cloneable", DoNotGenerateAcw = true)]
	public partial interface ICloneable : IJavaObject {}

	[Register ("java/lang/Runnable", DoNotGenerateAcw = true)]
	public partial interface IRunnable : IJavaObject {
		void Run ();
	}

	[Register ("java/lang/Iterable", DoNotGenerateAcw = true)]
	public partial interface IIterable : IJavaObject {
		Java.Util.IIterator Iterator ();
	}

	[Register ("java/lang/AutoCloseable", DoNotGenerateAcw = true)]
	public partial interface IAutoCloseable : IJavaObject {
		void Close ();
	}

	[Register ("java/lang/Appendable", DoNotGenerateAcw = true)]
	public partial interface IAppendable : IJavaObject {}

	public sealed class Runnable : Object, IRunnable {
		readonly Action handler;
		public Runnable (Action handler) { this.handler = handler; }
		public void Run () => handler?.Invoke ();
	}

	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed partial class String : Object, ICharSequence, IComparable {
		readonly string value;
		public String () : this ("") {}
		public String (string value) { this.value = value ?? ""; }
		public String (char [] value) { this.value = new string (value); }
		public String (byte [] bytes, string charsetName) { value = System.Text.Encoding.GetEncoding (charsetName).GetString (bytes); }
		public String (byte [] bytes) { value = System.Text.Encoding.UTF8.GetString (bytes); }
		internal String (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { value = JNIEnv.GetString (handle, JniHandleOwnership.DoNotTransfer) ?? ""; }
		public char CharAt (int index) => value [index];
		public int Length () => value.Length;
		public ICharSequence SubSequenceFormatted (int start, int end) => new String (value.Substring (start, end - start));
		/// <summary>
		/// A null argument gives a positive result here, unlike Java, where compareTo(null) throws
		/// NullPointerException.
		/// </summary>
		public int CompareTo (Object o) => string.CompareOrdinal (value, o?.ToString ());
		public byte [] GetBytes () => System.Text.Encoding.UTF8.GetBytes (value);
		public byte [] GetBytes (string charsetName) => System.Text.Encoding.GetEncoding (charsetName).GetBytes (value);
		public override string ToString () => value;
		public override bool Equals (object obj) => obj is String s ? s.value == value : obj is string t && t == value;
		public override int GetHashCode () => value.GetHashCode ();
		public IEnumerator<char> GetEnumerator () => value.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => value.GetEnumerator ();
		public static string ValueOf (object o) => o?.ToString () ?? "null";
		/// <summary>
		/// This reads .NET composite placeholders such as {0}, unlike Java's String.format, which
		/// reads % specifiers like %s.
		/// </summary>
		public static string Format (string format, params Object [] args) => string.Format (format, args);
	}

	public static class StringExtensions {
		public static string ToString (this ICharSequence value) => value?.ToString ();
	}

	[Register ("java/lang/Number", DoNotGenerateAcw = true)]
	public abstract partial class Number : Object {
		protected Number () {}
		protected Number (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public abstract double DoubleValue ();
		public abstract float FloatValue ();
		public abstract int IntValue ();
		public abstract long LongValue ();
		public virtual short ShortValue () => (short) IntValue ();
		public virtual sbyte ByteValue () => (sbyte) IntValue ();
	}

	internal sealed class NumberInvoker : Number {
		public NumberInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// Every value of this invoker is zero, unlike Mono.Android, whose invoker reads the value
		/// from the Java object.
		/// </summary>
		public override double DoubleValue () => 0;
		public override float FloatValue () => 0;
		public override int IntValue () => 0;
		public override long LongValue () => 0;
	}

	[Register ("java/lang/Boolean", DoNotGenerateAcw = true)]
	public sealed partial class Boolean : Object, IComparable {
		public static readonly Boolean True = new Boolean (true);
		public static readonly Boolean False = new Boolean (false);
		readonly bool value;
		public Boolean (bool value) { this.value = value; }
		/// <summary>
		/// A Boolean made from a handle always holds false, because no value is read from the
		/// handle, unlike Mono.Android.
		/// </summary>
		internal Boolean (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public bool BooleanValue () => value;
		public int CompareTo (Object o) => value.CompareTo (((Boolean) o).value);
		public static Boolean ValueOf (bool b) => b ? True : False;
		public static bool ParseBoolean (string s) => string.Equals (s, "true", StringComparison.OrdinalIgnoreCase);
		public override string ToString () => value ? "true" : "false";
		public override bool Equals (object obj) => obj is Boolean b && b.value == value;
		public override int GetHashCode () => value.GetHashCode ();
		public static explicit operator bool (Boolean value) => value.value;
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed partial class Integer : Number, IComparable {
		public const int MaxValue = int.MaxValue;
		public const int MinValue = int.MinValue;
		readonly int value;
		public Integer (int value) { this.value = value; }
		/// <summary>
		/// In this stub, Integer, Long, Float and Double objects made from a handle hold zero,
		/// because no value is read from the handle.
		/// </summary>
		internal Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override double DoubleValue () => value;
		public override float FloatValue () => value;
		public override int IntValue () => value;
		public override long LongValue () => value;
		public int CompareTo (Object o) => value.CompareTo (((Number) o).IntValue ());
		public static Integer ValueOf (int i) => new Integer (i);
		public static Integer ValueOf (string s) => new Integer (ParseInt (s));
		/// <summary>
		/// This throws FormatException or OverflowException and accepts surrounding white space,
		/// unlike Java, which throws NumberFormatException and rejects white space.
		/// </summary>
		public static int ParseInt (string s) => int.Parse (s, System.Globalization.CultureInfo.InvariantCulture);
		public static string ToString (int i) => i.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public override string ToString () => ToString (value);
		public override bool Equals (object obj) => obj is Integer b && b.value == value;
		public override int GetHashCode () => value;
		public static explicit operator int (Integer value) => value.value;
	}

	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed partial class Long : Number, IComparable {
		readonly long value;
		public Long (long value) { this.value = value; }
		internal Long (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override double DoubleValue () => value;
		public override float FloatValue () => value;
		public override int IntValue () => (int) value;
		public override long LongValue () => value;
		public int CompareTo (Object o) => value.CompareTo (((Number) o).LongValue ());
		public static Long ValueOf (long l) => new Long (l);
		public static long ParseLong (string s) => long.Parse (s, System.Globalization.CultureInfo.InvariantCulture);
		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals (object obj) => obj is Long b && b.value == value;
		public override int GetHashCode () => value.GetHashCode ();
		public static explicit operator long (Long value) => value.value;
	}

	[Register ("java/lang/Float", DoNotGenerateAcw = true)]
	public sealed partial class Float : Number, IComparable {
		readonly float value;
		public Float (float value) { this.value = value; }
		public Float (double value) { this.value = (float) value; }
		internal Float (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override double DoubleValue () => value;
		public override float FloatValue () => value;
		public override int IntValue () => (int) value;
		public override long LongValue () => (long) value;
		public int CompareTo (Object o) => value.CompareTo (((Number) o).FloatValue ());
		public static Float ValueOf (float f) => new Float (f);
		public static float ParseFloat (string s) => float.Parse (s, System.Globalization.CultureInfo.InvariantCulture);
		/// <summary>
		/// Whole values print without a fraction here, so 1 gives "1", where Java's Float.toString
		/// and Double.toString give "1.0".
		/// </summary>
		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals (object obj) => obj is Float b && b.value.Equals (value);
		public override int GetHashCode () => value.GetHashCode ();
		public static explicit operator float (Float value) => value.value;
	}

	[Register ("java/lang/Double", DoNotGenerateAcw = true)]
	public sealed partial class Double : Number, IComparable {
		readonly double value;
		public Double (double value) { this.value = value; }
		internal Double (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override double DoubleValue () => value;
		public override float FloatValue () => (float) value;
		public override int IntValue () => (int) value;
		public override long LongValue () => (long) value;
		public int CompareTo (Object o) => value.CompareTo (((Number) o).DoubleValue ());
		public static Double ValueOf (double d) => new Double (d);
		public static double ParseDouble (string s) => double.Parse (s, System.Globalization.CultureInfo.InvariantCulture);
		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals (object obj) => obj is Double b && b.value.Equals (value);
		public override int GetHashCode () => value.GetHashCode ();
		public static explicit operator double (Double value) => value.value;
	}

	[Register ("java/lang/Class", DoNotGenerateAcw = true)]
	public sealed partial class Class : Object {
		internal Class (Type type) { Type = type; }
		internal Class (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		internal Type Type { get; }
		/// <summary>
		/// Name, SimpleName and CanonicalName give managed type names, so nested types show a '+',
		/// unlike Java, which gives Java names such as java.lang.String.
		/// </summary>
		public string Name => Type?.FullName;
		public string SimpleName => Type?.Name;
		public string CanonicalName => Type?.FullName;
		public static Class FromType (Type type) => new Class (type);
		/// <summary>
		/// This finds only managed types, by their managed names, so a Java name like
		/// java.lang.String ends in ClassNotFoundException.
		/// </summary>
		public static Class ForName (string className)
		{
			var t = Type.GetType (className);
			if (t == null)
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies ()) {
					t = a.GetType (className);
					if (t != null)
						break;
				}
			if (t == null)
				throw new ClassNotFoundException (className);
			return new Class (t);
		}
		public bool IsInstance (Object obj) => obj != null && Type != null && Type.IsInstanceOfType (obj);
		public Java.Lang.Reflect.Method GetMethod (string name, params Class [] parameterTypes)
		{
			var m = Type?.GetMethod (name, Array.ConvertAll (parameterTypes ?? new Class [0], c => c.Type));
			if (m == null)
				throw new NoSuchMethodException (name);
			return new Java.Lang.Reflect.Method (m);
		}
		/// <summary>
		/// This finds public methods only, as GetMethod does, unlike Java's getDeclaredMethod,
		/// which also finds private methods.
		/// </summary>
		public Java.Lang.Reflect.Method GetDeclaredMethod (string name, params Class [] parameterTypes) => GetMethod (name, parameterTypes);
		public Java.Lang.Reflect.Field GetDeclaredField (string name)
		{
			var f = Type?.GetField (name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (f == null)
				throw new NoSuchFieldException (name);
			return new Java.Lang.Reflect.Field (f);
		}
		/// <summary>
		/// This also finds non-public fields, unlike Java's getField, which finds only public ones.
		/// </summary>
		public Java.Lang.Reflect.Field GetField (string name) => GetDeclaredField (name);
		public Object NewInstance () => (Object) Activator.CreateInstance (Type, true);
		public Java.Lang.Reflect.Constructor GetConstructor (params Class [] parameterTypes)
		{
			var c = Type?.GetConstructor (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Array.ConvertAll (parameterTypes ?? new Class [0], p => p.Type), null);
			if (c == null)
				throw new NoSuchMethodException ("<init>");
			return new Java.Lang.Reflect.Constructor (c);
		}
		public override string ToString () => "class " + Name;
		public override bool Equals (object obj) => obj is Class c && c.Type == Type;
		public override int GetHashCode () => Type?.GetHashCode () ?? 0;
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	[JavaTypeParameters (new string [] { "E extends java.lang.Enum<E>" })]
	public abstract partial class Enum : Object, IComparable {
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected Enum (string name, int ordinal) { this.name = name; this.ordinal = ordinal; }
		readonly string name;
		readonly int ordinal;
		public virtual string Name () => name;
		public virtual int Ordinal () => ordinal;
		public virtual int CompareTo (Object o) => Ordinal ().CompareTo (((Enum) o).Ordinal ());
		public override string ToString () => name ?? base.ToString ();
	}

	internal sealed class EnumInvoker : Enum {
		public EnumInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/ClassNotFoundException", DoNotGenerateAcw = true)]
	public partial class ClassNotFoundException : ReflectiveOperationException {
		public ClassNotFoundException () {}
		public ClassNotFoundException (string message) : base (message) {}
	}

	[Register ("java/lang/ReflectiveOperationException", DoNotGenerateAcw = true)]
	public partial class ReflectiveOperationException : Exception {
		public ReflectiveOperationException () {}
		public ReflectiveOperationException (string message) : base (message) {}
	}

	[Register ("java/lang/NoSuchMethodException", DoNotGenerateAcw = true)]
	public partial class NoSuchMethodException : ReflectiveOperationException {
		public NoSuchMethodException () {}
		public NoSuchMethodException (string message) : base (message) {}
	}

	[Register ("java/lang/NoSuchFieldException", DoNotGenerateAcw = true)]
	public partial class NoSuchFieldException : ReflectiveOperationException {
		public NoSuchFieldException () {}
		public NoSuchFieldException (string message) : base (message) {}
	}

	[Register ("java/lang/IllegalAccessException", DoNotGenerateAcw = true)]
	public partial class IllegalAccessException : ReflectiveOperationException {
		public IllegalAccessException () {}
		public IllegalAccessException (string message) : base (message) {}
	}

	[Register ("java/lang/InstantiationException", DoNotGenerateAcw = true)]
	public partial class InstantiationException : ReflectiveOperationException {
		public InstantiationException () {}
		public InstantiationException (string message) : base (message) {}
	}

	[Register ("java/lang/SecurityException", DoNotGenerateAcw = true)]
	public partial class SecurityException : RuntimeException {
		public SecurityException () {}
		public SecurityException (string message) : base (message) {}
	}

	[Register ("java/lang/ClassCastException", DoNotGenerateAcw = true)]
	public partial class ClassCastException : RuntimeException {
		public ClassCastException () {}
		public ClassCastException (string message) : base (message) {}
	}

	[Register ("java/lang/NullPointerException", DoNotGenerateAcw = true)]
	public partial class NullPointerException : RuntimeException {
		public NullPointerException () {}
		public NullPointerException (string message) : base (message) {}
	}

	[Register ("java/lang/UnsupportedOperationException", DoNotGenerateAcw = true)]
	public partial class UnsupportedOperationException : RuntimeException {
		public UnsupportedOperationException () {}
		public UnsupportedOperationException (string message) : base (message) {}
	}

	[Register ("java/lang/InterruptedException", DoNotGenerateAcw = true)]
	public partial class InterruptedException : Exception {
		public InterruptedException () {}
		public InterruptedException (string message) : base (message) {}
	}

	[Register ("java/lang/CloneNotSupportedException", DoNotGenerateAcw = true)]
	public partial class CloneNotSupportedException : Exception {
		public CloneNotSupportedException () {}
		public CloneNotSupportedException (string message) : base (message) {}
	}

	[Register ("java/lang/System", DoNotGenerateAcw = true)]
	public static partial class JavaSystem {
		// The process leaves as System.exit does on the phone.
		public static void Exit (int status) => System.Environment.Exit (status);
		public static long CurrentTimeMillis () => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();
		public static long NanoTime () => System.Diagnostics.Stopwatch.GetTimestamp () * (1_000_000_000L / System.Diagnostics.Stopwatch.Frequency);
		/// <summary>
		/// This is always null here, unlike Java, which has values for keys such as line.separator.
		/// </summary>
		public static string GetProperty (string key) => null;
		public static string LineSeparator () => "\n";
		public static void Gc () => GC.Collect ();
	}

	[Register ("java/lang/Thread", DoNotGenerateAcw = true)]
	public partial class Thread : Object, IRunnable {
		readonly IRunnable target;
		System.Threading.Thread thread;
		public Thread () {}
		public Thread (IRunnable runnable) { target = runnable; }
		public Thread (Action action) { target = new Runnable (action); }
		protected Thread (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public virtual void Run () => target?.Run ();
		public virtual void Start ()
		{
			// A background thread does not keep the process alive, unlike a Java thread started
			// from a non-daemon thread.
			thread = new System.Threading.Thread (Run) { IsBackground = true };
			thread.Start ();
		}
		public static void Sleep (long millis) => System.Threading.Thread.Sleep ((int) millis);
		/// <summary>
		/// This returns a new Thread on each call, not tied to the calling thread, unlike Java,
		/// which returns the same Thread object for the running thread.
		/// </summary>
		public static Thread CurrentThread () => new Thread ();
	}
}

namespace Java.Lang.Reflect {
	[Register ("java/lang/reflect/Method", DoNotGenerateAcw = true)]
	public sealed partial class Method : Java.Lang.Object {
		readonly System.Reflection.MethodInfo method;
		internal Method (System.Reflection.MethodInfo method) { this.method = method; }
		public string Name => method.Name;
		public bool Accessible { get; set; }
		public Java.Lang.Object Invoke (Java.Lang.Object receiver, params Java.Lang.Object [] args)
		{
			// A primitive result comes back as null, and a method that throws gives
			// TargetInvocationException, unlike Java's invoke, which boxes primitives and throws
			// InvocationTargetException.
			var r = method.Invoke (receiver, args);
			return r as Java.Lang.Object ?? (r is string s ? new Java.Lang.String (s) : null);
		}
	}

	[Register ("java/lang/reflect/Constructor", DoNotGenerateAcw = true)]
	public sealed partial class Constructor : Java.Lang.Object {
		readonly System.Reflection.ConstructorInfo ctor;
		internal Constructor (System.Reflection.ConstructorInfo ctor) { this.ctor = ctor; }
		public bool Accessible { get; set; }
		public Java.Lang.Object NewInstance (params Java.Lang.Object [] args)
		{
			try {
				return (Java.Lang.Object) ctor.Invoke (args);
			} catch (System.Reflection.TargetInvocationException e) {
				throw new InvocationTargetException (Java.Lang.Throwable.FromException (e.InnerException));
			} catch (ArgumentException e) {
				throw new Java.Lang.IllegalArgumentException (e.Message);
			}
		}
	}

	[Register ("java/lang/reflect/InvocationTargetException", DoNotGenerateAcw = true)]
	public partial class InvocationTargetException : Java.Lang.ReflectiveOperationException {
		public InvocationTargetException () {}
		public InvocationTargetException (Java.Lang.Throwable target) : base (target?.Message) { TargetException = target; }
		public Java.Lang.Throwable TargetException { get; }
	}

	[Register ("java/lang/reflect/Field", DoNotGenerateAcw = true)]
	public sealed partial class Field : Java.Lang.Object {
		readonly System.Reflection.FieldInfo fieldInfo;
		internal Field (System.Reflection.FieldInfo field) { fieldInfo = field; }
		public string Name => fieldInfo.Name;
		public bool Accessible { get; set; }
		public Java.Lang.Object Get (Java.Lang.Object obj)
		{
			var r = fieldInfo.GetValue (obj);
			// A primitive field reads as null here, unlike Java's Field.get, which boxes it.
			return r as Java.Lang.Object ?? (r is string s ? new Java.Lang.String (s) : null);
		}
		public void Set (Java.Lang.Object obj, Java.Lang.Object value) => fieldInfo.SetValue (obj, value);
		public int GetInt (Java.Lang.Object obj) => Convert.ToInt32 (fieldInfo.GetValue (obj));
		public void SetInt (Java.Lang.Object obj, int value) => fieldInfo.SetValue (obj, value);
		public void SetBoolean (Java.Lang.Object obj, bool value) => fieldInfo.SetValue (obj, value);
	}
}

namespace Java.Lang {
	[Register ("java/lang/ClassLoader", DoNotGenerateAcw = true)]
	public abstract partial class ClassLoader : Object {
		protected ClassLoader () {}
		protected ClassLoader (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public static ClassLoader SystemClassLoader => new ClassLoaderInvoker (IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
		public virtual Class LoadClass (string name) => Class.ForName (name);
	}

	internal sealed class ClassLoaderInvoker : ClassLoader {
		public ClassLoaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
