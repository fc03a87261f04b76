// Stand-in for Mono.Android's Java.IO: streams over .NET streams, files over System.IO.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.IO {
	[Register ("java/io/Closeable", DoNotGenerateAcw = true)]
	public partial interface ICloseable : Java.Lang.IAutoCloseable {}

	[Register ("java/io/Serializable", DoNotGenerateAcw = true)]
	public partial interface ISerializable : IJavaObject {}

	[Register ("java/io/Flushable", DoNotGenerateAcw = true)]
	public partial interface IFlushable : IJavaObject {
		void Flush ();
	}

	[Register ("java/io/IOException", DoNotGenerateAcw = true)]
	public partial class IOException : Java.Lang.Exception {
		public IOException () {}
		public IOException (string message) : base (message) {}
		public IOException (string message, Java.Lang.Throwable cause) : base (message, cause) {}
		public IOException (Java.Lang.Throwable cause) : base (cause) {}
		protected IOException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/io/UnsupportedEncodingException", DoNotGenerateAcw = true)]
	public partial class UnsupportedEncodingException : IOException {
		public UnsupportedEncodingException () {}
		public UnsupportedEncodingException (string message) : base (message) {}
	}

	[Register ("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
	public partial class FileNotFoundException : IOException {
		public FileNotFoundException () {}
		public FileNotFoundException (string message) : base (message) {}
	}

	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public abstract partial class InputStream : Java.Lang.Object, ICloseable {
		protected InputStream () {}
		protected InputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public abstract int Read ();
		public virtual int Read (byte [] buffer) => Read (buffer, 0, buffer.Length);
		public virtual int Read (byte [] buffer, int offset, int length)
		{
			int n = 0;
			for (; n < length; n++) {
				int b = Read ();
				if (b < 0)
					return n == 0 ? -1 : n;
				buffer [offset + n] = (byte) b;
			}
			return n;
		}
		public virtual int Available () => 0;
		public virtual void Close () {}
	}

	internal sealed class InputStreamInvoker : InputStream {
		public InputStreamInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// This always reports end of stream, so a stream wrapped from a Java handle gives no
		/// bytes, where the real invoker reads the Java stream.
		/// </summary>
		public override int Read () => -1;
	}

	[Register ("java/io/OutputStream", DoNotGenerateAcw = true)]
	public abstract partial class OutputStream : Java.Lang.Object, ICloseable, IFlushable {
		protected OutputStream () {}
		protected OutputStream (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public abstract void Write (int oneByte);
		public virtual void Write (byte [] buffer) => Write (buffer, 0, buffer.Length);
		public virtual void Write (byte [] buffer, int offset, int count)
		{
			for (int i = 0; i < count; i++)
				Write (buffer [offset + i]);
		}
		public virtual void Flush () {}
		public virtual void Close () {}
	}

	internal sealed class OutputStreamInvoker : OutputStream {
		public OutputStreamInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// Bytes written to a stream wrapped from a Java handle are dropped.
		/// </summary>
		public override void Write (int oneByte) {}
	}

	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public partial class File : Java.Lang.Object, ISerializable, Java.Lang.IComparable {
		public static readonly string Separator = System.IO.Path.DirectorySeparatorChar.ToString ();
		public File (string pathname) { Path = pathname; }
		public File (File parent, string child) { Path = System.IO.Path.Combine (parent?.Path ?? "", child); }
		public File (string parent, string child) { Path = System.IO.Path.Combine (parent ?? "", child); }
		protected File (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public string Name => System.IO.Path.GetFileName (Path);
		public string Parent => System.IO.Path.GetDirectoryName (Path);
		public File ParentFile => Parent == null ? null : new File (Parent);
		public bool IsDirectory => System.IO.Directory.Exists (Path);
		public bool IsFile => System.IO.File.Exists (Path);
		public bool Exists () => System.IO.File.Exists (Path) || System.IO.Directory.Exists (Path);
		public long Length () => IsFile ? new System.IO.FileInfo (Path).Length : 0;
		/// <summary>
		/// This returns true even when the directory already existed, and a failure throws from
		/// .NET, where Java's mkdirs returns false in both cases.
		/// </summary>
		public bool Mkdirs () { System.IO.Directory.CreateDirectory (Path); return true; }
		/// <summary>
		/// Missing parent directories are made too, where Java's mkdir fails and returns false.
		/// </summary>
		public bool Mkdir () => Mkdirs ();
		public bool Delete ()
		{
			if (IsFile) { System.IO.File.Delete (Path); return true; }
			// A directory that still holds entries makes .NET throw here, where Java's delete
			// returns false for it.
			if (IsDirectory) { System.IO.Directory.Delete (Path); return true; }
			return false;
		}
		public File [] ListFiles () => IsDirectory ? Array.ConvertAll (System.IO.Directory.GetFileSystemEntries (Path), p => new File (p)) : null;
		public int CompareTo (Java.Lang.Object o) => string.CompareOrdinal (Path, (o as File)?.Path);
		public override string ToString () => Path;
	}
}
