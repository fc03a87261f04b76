// Stand-in for Mono.Android's Java.Util and Java.Util.Concurrent: collections over .NET ones, Date, Locale, Observable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Java.Util {
	[Register ("java/util/Iterator", DoNotGenerateAcw = true)]
	public partial interface IIterator : IJavaObject {
		bool HasNext { get; }
		Java.Lang.Object Next ();
		void Remove ();
	}

	[Register ("java/util/Comparator", DoNotGenerateAcw = true)]
	public partial interface IComparator : IJavaObject {
		int Compare (Java.Lang.Object lhs, Java.Lang.Object rhs);
	}

	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public partial interface ICollection : Java.Lang.IIterable {
		int Size ();
		bool IsEmpty { get; }
		bool Add (Java.Lang.Object item);
		bool Contains (Java.Lang.Object item);
		void Clear ();
	}

	[Register ("java/util/List", DoNotGenerateAcw = true)]
	public partial interface IList : ICollection {
		Java.Lang.Object Get (int index);
	}

	[Register ("java/util/Set", DoNotGenerateAcw = true)]
	public partial interface ISet : ICollection {}

	[Register ("java/util/Map", DoNotGenerateAcw = true)]
	public partial interface IMap : IJavaObject {
		Java.Lang.Object Get (Java.Lang.Object key);
		Java.Lang.Object Put (Java.Lang.Object key, Java.Lang.Object value);
		bool ContainsKey (Java.Lang.Object key);
		ICollection KeySet ();
		ICollection Values ();
		int Size ();
		bool IsEmpty { get; }
		void Clear ();
	}

	internal sealed class ListIterator : Java.Lang.Object, IIterator {
		readonly IList<Java.Lang.Object> items;
		int index;
		public ListIterator (IList<Java.Lang.Object> items) { this.items = items; }
		public bool HasNext => index < items.Count;
		public Java.Lang.Object Next () => index < items.Count ? items [index++] : throw new NoSuchElementException ();
		/// <summary>
		/// Removes the element before the cursor without Java's IllegalStateException check; called
		/// before Next, the index becomes -1 and List throws ArgumentOutOfRangeException.
		/// </summary>
		public void Remove () => items.RemoveAt (--index);
	}

	[Register ("java/util/NoSuchElementException", DoNotGenerateAcw = true)]
	public partial class NoSuchElementException : Java.Lang.RuntimeException {
		public NoSuchElementException () {}
		public NoSuchElementException (string message) : base (message) {}
	}

	[Register ("java/util/AbstractCollection", DoNotGenerateAcw = true)]
	public partial class ArrayList : Java.Lang.Object, IList, IEnumerable<Java.Lang.Object> {
		internal readonly List<Java.Lang.Object> items = new List<Java.Lang.Object> ();
		public ArrayList () {}
		public ArrayList (int capacity) {}
		public ArrayList (System.Collections.ICollection items)
		{
			foreach (var o in items)
				this.items.Add (JavaConvert.ToJavaObject (o));
		}
		protected ArrayList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public int Size () => items.Count;
		public bool IsEmpty => items.Count == 0;
		public bool Add (Java.Lang.Object item) { items.Add (item); return true; }
		public void Add (int index, Java.Lang.Object item) => items.Insert (index, item);
		public bool Contains (Java.Lang.Object item) => items.Contains (item);
		public void Clear () => items.Clear ();
		/// <summary>
		/// A bad index throws .NET's ArgumentOutOfRangeException, not Java's
		/// IndexOutOfBoundsException; the same holds for Set, Remove and Add at an index.
		/// </summary>
		public Java.Lang.Object Get (int index) => items [index];
		public Java.Lang.Object Set (int index, Java.Lang.Object item) { var o = items [index]; items [index] = item; return o; }
		public Java.Lang.Object Remove (int index) { var o = items [index]; items.RemoveAt (index); return o; }
		public IIterator Iterator () => new ListIterator (items);
		public IEnumerator<Java.Lang.Object> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
	}

	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class HashMap : Java.Lang.Object, IMap {
		internal readonly Dictionary<Java.Lang.Object, Java.Lang.Object> map = new Dictionary<Java.Lang.Object, Java.Lang.Object> ();
		public HashMap () {}
		public HashMap (System.Collections.IDictionary items)
		{
			foreach (DictionaryEntry e in items)
				map [JavaConvert.ToJavaObject (e.Key)] = JavaConvert.ToJavaObject (e.Value);
		}
		protected HashMap (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// A null key gives null here and Put with a null key throws from Dictionary, whereas
		/// Java's HashMap stores one null key.
		/// </summary>
		public Java.Lang.Object Get (Java.Lang.Object key) => key != null && map.TryGetValue (key, out var v) ? v : null;
		public Java.Lang.Object Put (Java.Lang.Object key, Java.Lang.Object value)
		{
			var old = Get (key);
			map [key] = value;
			return old;
		}
		public bool ContainsKey (Java.Lang.Object key) => key != null && map.ContainsKey (key);
		/// <summary>
		/// Returns copies, so later changes to the map don't show, unlike the backed views Java's
		/// HashMap returns.
		/// </summary>
		public ICollection KeySet () => new ArrayList (map.Keys.ToList ());
		public ICollection Values () => new ArrayList (map.Values.ToList ());
		public int Size () => map.Count;
		public bool IsEmpty => map.Count == 0;
		public void Clear () => map.Clear ();
	}

	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public partial class Date : Java.Lang.Object, Java.IO.ISerializable, Java.Lang.ICloneable, Java.Lang.IComparable {
		long time;
		public Date () : this (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ()) {}
		public Date (long milliseconds) { time = milliseconds; }
		protected Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public virtual long Time { get => time; set => time = value; }
		public bool After (Date when) => time > when.Time;
		public bool Before (Date when) => time < when.Time;
		public int CompareTo (Java.Lang.Object o) => time.CompareTo (((Date) o).Time);
		public override bool Equals (object obj) => obj is Date d && d.Time == Time;
		public override int GetHashCode () => time.GetHashCode ();
		/// <summary>
		/// Prints in UTC with a fixed "UTC" label, where Java's Date uses the default time zone.
		/// </summary>
		public override string ToString () => DateTimeOffset.FromUnixTimeMilliseconds (time).ToString ("ddd MMM dd HH:mm:ss 'UTC' yyyy", System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register ("java/util/Locale", DoNotGenerateAcw = true)]
	public sealed partial class Locale : Java.Lang.Object {
		public static readonly Locale English = new Locale ("en");
		public static readonly Locale Us = new Locale ("en", "US");
		static Locale defaultLocale = new Locale (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName, "");
		public Locale (string language) : this (language, "") {}
		public Locale (string language, string country)
		{
			Language = (language ?? "").ToLowerInvariant ();
			Country = (country ?? "").ToUpperInvariant ();
		}
		public string Language { get; }
		public string Country { get; }
		/// <summary>
		/// Always English and language only; Java's display names follow the default locale, and
		/// its DisplayName adds the country, as in "English (United States)".
		/// </summary>
		public string DisplayLanguage => Language.Length == 0 ? "" : new System.Globalization.CultureInfo (Language).EnglishName;
		public string DisplayName => DisplayLanguage;
		public static Locale Default { get => defaultLocale; set => defaultLocale = value; }
		public static Locale GetDefault () => defaultLocale;
		public static void SetDefault (Locale locale) => defaultLocale = locale;
		public static Locale ForLanguageTag (string languageTag)
		{
			var parts = (languageTag ?? "").Split ('-', '_');
			// Takes only the first two subtags, so "zh-Hans-CN" becomes language "zh" and country
			// "HANS", while Java reads the script and the region.
			return new Locale (parts [0], parts.Length > 1 ? parts [1] : "");
		}
		public string ToLanguageTag () => Country.Length == 0 ? Language : Language + "-" + Country;
		public override string ToString () => Country.Length == 0 ? Language : Language + "_" + Country;
		public override bool Equals (object obj) => obj is Locale l && l.ToString () == ToString ();
		public override int GetHashCode () => ToString ().GetHashCode ();
	}

	[Register ("java/util/UUID", DoNotGenerateAcw = true)]
	public sealed partial class UUID : Java.Lang.Object {
		readonly Guid guid;
		UUID (Guid guid) { this.guid = guid; }
		public static UUID RandomUUID () => new UUID (Guid.NewGuid ());
		public static UUID FromString (string name) => new UUID (Guid.Parse (name));
		/// <summary>
		/// Equals and GetHashCode are not overridden, so two UUIDs parsed from the same string are
		/// unequal here, unlike Java.
		/// </summary>
		public override string ToString () => guid.ToString ();
	}

	[Register ("java/util/Observer", DoNotGenerateAcw = true)]
	public partial interface IObserver : IJavaObject {
		void Update (Observable observable, Java.Lang.Object data);
	}

	[Register ("java/util/Observable", DoNotGenerateAcw = true)]
	public partial class Observable : Java.Lang.Object {
		readonly List<IObserver> observers = new List<IObserver> ();
		bool changed;
		public Observable () {}
		protected Observable (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public virtual void AddObserver (IObserver observer) { if (observer != null && !observers.Contains (observer)) observers.Add (observer); }
		public virtual void DeleteObserver (IObserver observer) => observers.Remove (observer);
		public virtual void DeleteObservers () => observers.Clear ();
		public virtual int CountObservers () => observers.Count;
		protected virtual void SetChanged () => changed = true;
		protected virtual void ClearChanged () => changed = false;
		public virtual bool HasChanged => changed;
		public virtual void NotifyObservers () => NotifyObservers (null);
		public virtual void NotifyObservers (Java.Lang.Object data)
		{
			if (!changed)
				return;
			var list = observers.ToArray ();
			ClearChanged ();
			// Notifies in order of addition, while Java's Observable walks its observers from the
			// last added to the first.
			foreach (var o in list)
				o.Update (this, data);
		}
	}

	[Register ("java/util/EventListener", DoNotGenerateAcw = true)]
	public partial interface IEventListener : IJavaObject {}

	internal static class JavaConvert {
		public static Java.Lang.Object ToJavaObject (object o)
		{
			switch (o) {
			case null: return null;
			case Java.Lang.Object j: return j;
			case string s: return new Java.Lang.String (s);
			case bool b: return new Java.Lang.Boolean (b);
			case int i: return new Java.Lang.Integer (i);
			case long l: return new Java.Lang.Long (l);
			case float f: return new Java.Lang.Float (f);
			case double d: return new Java.Lang.Double (d);
			default: return new Java.Lang.String (o.ToString ());
			}
		}

		public static object FromJavaObject (Java.Lang.Object o, Type type)
		{
			if (o == null)
				return type.IsValueType ? Activator.CreateInstance (type) : null;
			if (type.IsInstanceOfType (o))
				return o;
			if (type == typeof (string))
				return o.ToString ();
			if (type == typeof (bool))
				return ((Java.Lang.Boolean) o).BooleanValue ();
			if (o is Java.Lang.Number n) {
				if (type == typeof (int)) return n.IntValue ();
				if (type == typeof (long)) return n.LongValue ();
				if (type == typeof (float)) return n.FloatValue ();
				if (type == typeof (double)) return n.DoubleValue ();
			}
			return Convert.ChangeType (o.ToString (), type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}

namespace Java.Util.Concurrent {
	[Register ("java/util/concurrent/Callable", DoNotGenerateAcw = true)]
	public partial interface ICallable : IJavaObject {
		Java.Lang.Object Call ();
	}

	[Register ("java/util/concurrent/Future", DoNotGenerateAcw = true)]
	public partial interface IFuture : IJavaObject {
		bool Cancel (bool mayInterruptIfRunning);
		Java.Lang.Object Get ();
		Java.Lang.Object Get (long timeout, TimeUnit unit);
		bool IsCancelled { get; }
		bool IsDone { get; }
	}

	[Register ("java/util/concurrent/Executor", DoNotGenerateAcw = true)]
	public partial interface IExecutor : IJavaObject {
		void Execute (Java.Lang.IRunnable command);
	}

	[Register ("java/util/concurrent/ExecutorService", DoNotGenerateAcw = true)]
	public partial interface IExecutorService : IExecutor {
		void Shutdown ();
	}

	[Register ("java/util/concurrent/TimeUnit", DoNotGenerateAcw = true)]
	public sealed partial class TimeUnit : Java.Lang.Enum {
		public static readonly TimeUnit Nanoseconds = new TimeUnit ("NANOSECONDS", 0, 1L);
		public static readonly TimeUnit Microseconds = new TimeUnit ("MICROSECONDS", 1, 1000L);
		public static readonly TimeUnit Milliseconds = new TimeUnit ("MILLISECONDS", 2, 1000_000L);
		public static readonly TimeUnit Seconds = new TimeUnit ("SECONDS", 3, 1000_000_000L);
		public static readonly TimeUnit Minutes = new TimeUnit ("MINUTES", 4, 60_000_000_000L);
		public static readonly TimeUnit Hours = new TimeUnit ("HOURS", 5, 3600_000_000_000L);
		public static readonly TimeUnit Days = new TimeUnit ("DAYS", 6, 86400_000_000_000L);
		readonly long nanos;
		TimeUnit (string name, int ordinal, long nanos) : base (name, ordinal) { this.nanos = nanos; }
		internal TimeUnit (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// The product can overflow and wrap, e.g. Days beyond about 106751 in ToNanos; Java's
		/// TimeUnit saturates at Long.MAX_VALUE instead.
		/// </summary>
		public long ToMillis (long duration) => duration * nanos / 1000_000L;
		public long ToSeconds (long duration) => duration * nanos / 1000_000_000L;
		public long ToNanos (long duration) => duration * nanos;
	}

	[Register ("java/util/concurrent/ExecutionException", DoNotGenerateAcw = true)]
	public partial class ExecutionException : Java.Lang.Exception {
		public ExecutionException () {}
		public ExecutionException (string message) : base (message) {}
	}

	[Register ("java/util/concurrent/TimeoutException", DoNotGenerateAcw = true)]
	public partial class TimeoutException : Java.Lang.Exception {
		public TimeoutException () {}
		public TimeoutException (string message) : base (message) {}
	}
}

namespace Java.Util {
	// java.util.Formatter over a StringBuilder: printf-style %[flags][width][.precision]conversion with s, d, x, X, f, c, %% and n.
	[Register ("java/util/Formatter", DoNotGenerateAcw = true)]
	public sealed partial class Formatter : Java.Lang.Object, Java.IO.ICloseable {
		readonly System.Text.StringBuilder sb = new System.Text.StringBuilder ();
		public Formatter () {}
		public Formatter Format (string format, params object [] args)
		{
			sb.Append (PrintfFormat (format, args));
			return this;
		}
		public void Close () {}
		public override string ToString () => sb.ToString ();

		internal static string PrintfFormat (string format, object [] args)
		{
			var r = new System.Text.StringBuilder ();
			var ci = System.Globalization.CultureInfo.InvariantCulture;
			int argi = 0;
			for (int i = 0; i < format.Length; i++) {
				char ch = format [i];
				if (ch != '%') { r.Append (ch); continue; }
				int j = i + 1;
				string flags = "";
				while (j < format.Length && "-0+ #".IndexOf (format [j]) >= 0) flags += format [j++];
				int width = 0;
				while (j < format.Length && char.IsDigit (format [j])) width = width * 10 + (format [j++] - '0');
				int precision = -1;
				if (j < format.Length && format [j] == '.') {
					j++; precision = 0;
					while (j < format.Length && char.IsDigit (format [j])) precision = precision * 10 + (format [j++] - '0');
				}
				char conv = format [j];
				i = j;
				string text;
				switch (conv) {
				case '%': text = "%"; break;
				case 'n': text = "\n"; break;
				default:
					// Running out of arguments throws IndexOutOfRangeException, as does a trailing
					// '%' at format [j], where Java throws MissingFormatArgumentException or
					// UnknownFormatConversionException; indices such as %1$ aren't parsed.
					var a = Unwrap (args [argi++]);
					switch (conv) {
					case 'd': text = Convert.ToInt64 (a, ci).ToString (ci); break;
					case 'x': case 'X':
						// Negative bytes print as two's complement of their own width, as Java does.
						text = a is sbyte sb8 ? ((byte) sb8).ToString ("x") : a is short s16 ? ((ushort) s16).ToString ("x") : a is int i32 ? ((uint) i32).ToString ("x") : Convert.ToInt64 (a, ci).ToString ("x");
						if (conv == 'X') text = text.ToUpperInvariant ();
						break;
					case 'f': text = Convert.ToDouble (a, ci).ToString ("F" + (precision < 0 ? 6 : precision), ci); break;
					case 'c': text = Convert.ToChar (a, ci).ToString (); break;
					// Every other conversion lands here, so %b, %e and %o print ToString, and a
					// boolean prints "True" where Java prints "true".
					default: text = a?.ToString () ?? "null"; if (precision >= 0 && text.Length > precision) text = text.Substring (0, precision); break;
					}
					break;
				}
				if (text.Length < width)
					text = flags.Contains ("-") ? text.PadRight (width) : text.PadLeft (width, flags.Contains ("0") ? '0' : ' ');
				r.Append (text);
			}
			return r.ToString ();
		}

		static object Unwrap (object a)
		{
			switch (a) {
			case Java.Lang.Integer i: return i.IntValue ();
			case Java.Lang.Long l: return l.LongValue ();
			case Java.Lang.Float f: return f.FloatValue ();
			case Java.Lang.Double d: return d.DoubleValue ();
			case Java.Lang.Boolean b: return b.BooleanValue ();
			case Java.Lang.String s: return s.ToString ();
			default: return a;
			}
		}
	}
}
