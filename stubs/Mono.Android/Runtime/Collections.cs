// Stand-in for Mono.Android's Android.Runtime JavaDictionary/JavaList/JavaSet/JavaCollection and the stream
// invokers/adapters: the handle names the managed collection or stream, so it round-trips unchanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Android.Runtime {
	public class JavaDictionary : Java.Lang.Object, IDictionary {
		readonly Hashtable items = new Hashtable ();
		public JavaDictionary () {}
		public JavaDictionary (IDictionary items) { foreach (DictionaryEntry e in items) this.items [e.Key] = e.Value; }
		/// <summary>
		/// The instance starts empty and does not show the collection the handle names, while in
		/// Mono.Android it is a view of that Java map. The other handle constructors in this file
		/// behave the same way.
		/// </summary>
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public object this [object key] { get => items [key]; set => items [key] = value; }
		public ICollection Keys => items.Keys;
		public ICollection Values => items.Values;
		public bool IsReadOnly => false;
		public bool IsFixedSize => false;
		public int Count => items.Count;
		public object SyncRoot => items.SyncRoot;
		public bool IsSynchronized => false;
		public void Add (object key, object value) => items.Add (key, value);
		public void Clear () => items.Clear ();
		public bool Contains (object key) => items.Contains (key);
		public void CopyTo (Array array, int index) => items.CopyTo (array, index);
		public IDictionaryEnumerator GetEnumerator () => items.GetEnumerator ();
		public void Remove (object key) => items.Remove (key);
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();

		/// <summary>
		/// The transfer argument is ignored, so a transferred handle is not released as it is in
		/// Mono.Android. A handle naming anything that is not an IDictionary gives null rather than
		/// a new wrapper, and the other FromJniHandle methods here behave alike.
		/// </summary>
		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => HandleTable.Get (handle) as IDictionary;
		/// <summary>
		/// Mono.Android copies a dictionary that is not already a JavaDictionary into a new Java
		/// map, while here the table is handed the dictionary object itself.
		/// </summary>
		public static IntPtr ToLocalJniHandle (IDictionary dictionary) => dictionary == null ? IntPtr.Zero : HandleTable.Add (dictionary);
	}

	public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V> {
		readonly Dictionary<K, V> items = new Dictionary<K, V> ();
		public JavaDictionary () {}
		public JavaDictionary (IDictionary<K, V> items) { foreach (var e in items) this.items [e.Key] = e.Value; }
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public V this [K key] { get => items.TryGetValue (key, out var v) ? v : default; set => items [key] = value; }
		public ICollection<K> Keys => items.Keys;
		public ICollection<V> Values => items.Values;
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (K key, V value) => items.Add (key, value);
		public void Add (KeyValuePair<K, V> item) => items.Add (item.Key, item.Value);
		public void Clear () => items.Clear ();
		public bool Contains (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Contains (item);
		public bool ContainsKey (K key) => items.ContainsKey (key);
		public void CopyTo (KeyValuePair<K, V> [] array, int arrayIndex) => ((ICollection<KeyValuePair<K, V>>) items).CopyTo (array, arrayIndex);
		public IEnumerator<KeyValuePair<K, V>> GetEnumerator () => items.GetEnumerator ();
		public bool Remove (K key) => items.Remove (key);
		public bool Remove (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Remove (item);
		public bool TryGetValue (K key, out V value) => items.TryGetValue (key, out value);
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();

		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => HandleTable.Get (handle) as IDictionary<K, V>;
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary) => dictionary == null ? IntPtr.Zero : HandleTable.Add (dictionary);
	}

	public class JavaList : Java.Lang.Object, IList {
		readonly ArrayList items = new ArrayList ();
		public JavaList () {}
		public JavaList (IEnumerable items) { foreach (var o in items) this.items.Add (o); }
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public object this [int index] { get => items [index]; set => items [index] = value; }
		public bool IsReadOnly => false;
		public bool IsFixedSize => false;
		public int Count => items.Count;
		public object SyncRoot => items.SyncRoot;
		public bool IsSynchronized => false;
		public int Add (object value) => items.Add (value);
		public void Clear () => items.Clear ();
		public bool Contains (object value) => items.Contains (value);
		public void CopyTo (Array array, int index) => items.CopyTo (array, index);
		public IEnumerator GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (object value) => items.IndexOf (value);
		public void Insert (int index, object value) => items.Insert (index, value);
		public void Remove (object value) => items.Remove (value);
		public void RemoveAt (int index) => items.RemoveAt (index);

		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => HandleTable.Get (handle) as IList;
		public static IntPtr ToLocalJniHandle (IList list) => list == null ? IntPtr.Zero : HandleTable.Add (list);
	}

	public class JavaList<T> : Java.Lang.Object, IList<T> {
		readonly List<T> items = new List<T> ();
		public JavaList () {}
		public JavaList (IEnumerable<T> items) { this.items.AddRange (items); }
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public T this [int index] { get => items [index]; set => items [index] = value; }
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => items.Add (item);
		public void Clear () => items.Clear ();
		public bool Contains (T item) => items.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) => items.CopyTo (array, arrayIndex);
		public IEnumerator<T> GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (T item) => items.IndexOf (item);
		public void Insert (int index, T item) => items.Insert (index, item);
		public bool Remove (T item) => items.Remove (item);
		public void RemoveAt (int index) => items.RemoveAt (index);
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => HandleTable.Get (handle) as IList<T>;
		public static IntPtr ToLocalJniHandle (IList<T> list) => list == null ? IntPtr.Zero : HandleTable.Add (list);
	}

	public class JavaSet<T> : Java.Lang.Object, ICollection<T> {
		readonly HashSet<T> items = new HashSet<T> ();
		public JavaSet () {}
		public JavaSet (IEnumerable<T> items) { foreach (var i in items) this.items.Add (i); }
		public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => items.Add (item);
		public void Clear () => items.Clear ();
		public bool Contains (T item) => items.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) => items.CopyTo (array, arrayIndex);
		public IEnumerator<T> GetEnumerator () => items.GetEnumerator ();
		public bool Remove (T item) => items.Remove (item);
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();

		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => HandleTable.Get (handle) as ICollection<T>;
		public static IntPtr ToLocalJniHandle (ICollection<T> set) => set == null ? IntPtr.Zero : HandleTable.Add (set);
	}

	public class JavaCollection<T> : JavaList<T> {
		public JavaCollection () {}
		public JavaCollection (IEnumerable<T> items) : base (items) {}
		public static new ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => HandleTable.Get (handle) as ICollection<T>;
		public static IntPtr ToLocalJniHandle (ICollection<T> items) => items == null ? IntPtr.Zero : HandleTable.Add (items);
	}

	public static class InputStreamInvoker {
		/// <summary>
		/// The transfer argument is ignored here as well. A stored Stream is returned as is, and a
		/// Java.IO.InputStream gets a new wrapper on every call.
		/// </summary>
		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var o = HandleTable.Get (handle);
			if (o is Stream s)
				return s;
			if (o is Java.IO.InputStream j)
				return new JavaInputStream (j);
			return null;
		}

		sealed class JavaInputStream : Stream {
			readonly Java.IO.InputStream stream;
			public JavaInputStream (Java.IO.InputStream stream) { this.stream = stream; }
			public override bool CanRead => true;
			public override bool CanSeek => false;
			public override bool CanWrite => false;
			public override long Length => throw new NotSupportedException ();
			public override long Position { get => throw new NotSupportedException (); set => throw new NotSupportedException (); }
			public override void Flush () {}
			public override int Read (byte [] buffer, int offset, int count) => Math.Max (0, stream.Read (buffer, offset, count));
			public override long Seek (long offset, SeekOrigin origin) => throw new NotSupportedException ();
			public override void SetLength (long value) => throw new NotSupportedException ();
			public override void Write (byte [] buffer, int offset, int count) => throw new NotSupportedException ();
			protected override void Dispose (bool disposing) { if (disposing) stream.Close (); base.Dispose (disposing); }
		}
	}

	public static class OutputStreamInvoker {
		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var o = HandleTable.Get (handle);
			if (o is Stream s)
				return s;
			if (o is Java.IO.OutputStream j)
				return new JavaOutputStream (j);
			return null;
		}

		sealed class JavaOutputStream : Stream {
			readonly Java.IO.OutputStream stream;
			public JavaOutputStream (Java.IO.OutputStream stream) { this.stream = stream; }
			public override bool CanRead => false;
			public override bool CanSeek => false;
			public override bool CanWrite => true;
			public override long Length => throw new NotSupportedException ();
			public override long Position { get => throw new NotSupportedException (); set => throw new NotSupportedException (); }
			public override void Flush () => stream.Flush ();
			public override int Read (byte [] buffer, int offset, int count) => throw new NotSupportedException ();
			public override long Seek (long offset, SeekOrigin origin) => throw new NotSupportedException ();
			public override void SetLength (long value) => throw new NotSupportedException ();
			public override void Write (byte [] buffer, int offset, int count) => stream.Write (buffer, offset, count);
			protected override void Dispose (bool disposing) { if (disposing) stream.Close (); base.Dispose (disposing); }
		}
	}

	public static class InputStreamAdapter {
		public static IntPtr ToLocalJniHandle (Stream value) => value == null ? IntPtr.Zero : HandleTable.Add (value);
	}

	public static class OutputStreamAdapter {
		public static IntPtr ToLocalJniHandle (Stream value) => value == null ? IntPtr.Zero : HandleTable.Add (value);
	}

	public static class CharSequence {
		public static IntPtr ToLocalJniHandle (string value) => JNIEnv.NewString (value);
		public static IntPtr ToLocalJniHandle (Java.Lang.ICharSequence value) => JNIEnv.NewString (value?.ToString ());
	}
}
