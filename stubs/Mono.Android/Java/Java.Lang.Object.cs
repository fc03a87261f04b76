// Stand-in for Mono.Android's Java.Lang.Object / Throwable peers: plain managed objects, no Java behind them.
// Each peer has a handle naming it in the handle table, so generated binding code finds it again from the handle.
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		IntPtr handle;

		public Object ()
		{
			SetHandle (HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => typeof (Object);
		public bool IsDisposed { get; private set; }

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero && (transfer & JniHandleOwnership.DoNotRegister) == 0 && !(HandleTable.Get (value) is IJavaObject))
				HandleTable.AddPeer (value, this);
		}

		public Class Class => new Class (GetType ());

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			IsDisposed = true;
		}

		public virtual bool Equals (Object obj) => ReferenceEquals (this, obj);
		public override bool Equals (object obj) => ReferenceEquals (this, obj);
		public override int GetHashCode () => handle.GetHashCode ();
		public override string ToString () => GetType ().FullName + "@" + handle.ToString ("x");
		/// <summary>
		/// The copy keeps the same handle and never throws, unlike Java's clone, which throws
		/// CloneNotSupportedException for classes that are not Cloneable.
		/// </summary>
		public virtual Object JavaClone () => (Object) MemberwiseClone ();
		/// <summary>
		/// Notify, NotifyAll and both Wait overloads return at once in this stub, unlike Java,
		/// where wait blocks until notified or timed out and each of these calls throws
		/// IllegalMonitorStateException when the monitor is not held.
		/// </summary>
		public void Notify () {}
		public void NotifyAll () {}
		public void Wait () {}
		public void Wait (long millis) {}

		public T JavaCast<T> () where T : class, IJavaObject => JavaObjectExtensions.JavaCast<T> (this);

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : IJavaObject
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : IJavaObject
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		public static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject (handle, transfer, null);
		}

		public static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			return (IJavaObject) GetObject (handle, transfer, type, false);
		}

		/// <summary>
		/// transfer is never read or passed on here, so no reference is released, unlike
		/// Mono.Android, where the Transfer kinds delete the reference they hand over.
		/// </summary>
		internal static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type, bool fresh)
		{
			if (handle == IntPtr.Zero)
				return null;
			type = type ?? typeof (Object);
			var o = HandleTable.Get (handle);
			if (!fresh && o != null && type.IsInstanceOfType (o))
				return o;
			if (o is string s && type.IsAssignableFrom (typeof (String)))
				return new String (s);
			if (o is Array a && type.IsAssignableFrom (typeof (Object)))
				return new JavaArrayObject (a);
			var peer = CreatePeer (type, handle);
			if (peer == null)
				throw new InvalidCastException ($"Unable to make a '{type.FullName}' for handle 0x{handle.ToString ("x")}.");
			return peer;
		}

		// Makes the managed peer of `type` (or of its Invoker, for interfaces and abstract classes) for a handle.
		internal static IJavaObject CreatePeer (Type type, IntPtr handle)
		{
			var t = type;
			if (t.IsInterface || t.IsAbstract) {
				var inv = t.Assembly.GetType (t.FullName + "Invoker");
				if (inv == null && t.IsInterface && t.Name.StartsWith ("I"))
					inv = t.Assembly.GetType (t.FullName + "Invoker");
				if (inv == null && t == typeof (IJavaObject))
					inv = typeof (Object);
				if (inv == null)
					return null;
				t = inv;
			}
			var ctor = t.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			if (ctor == null)
				return null;
			return (IJavaObject) ctor.Invoke (new object [] { handle, JniHandleOwnership.DoNotTransfer });
		}

		public static implicit operator Object (string value) => value == null ? null : new String (value);
		public static implicit operator Object (bool value) => new Boolean (value);
		public static implicit operator Object (int value) => new Integer (value);
		public static implicit operator Object (long value) => new Long (value);
		public static implicit operator Object (float value) => new Float (value);
		public static implicit operator Object (double value) => new Double (value);
		public static explicit operator string (Object value) => value?.ToString ();
		public static explicit operator bool (Object value) => ((Boolean) value).BooleanValue ();
		public static explicit operator int (Object value) => ((Number) value).IntValue ();
		public static explicit operator long (Object value) => ((Number) value).LongValue ();
		public static explicit operator float (Object value) => ((Number) value).FloatValue ();
		public static explicit operator double (Object value) => ((Number) value).DoubleValue ();
	}

	// What a Java array handed around as a java.lang.Object wraps here.
	internal sealed class JavaArrayObject : Object {
		public JavaArrayObject (Array array) { Array = array; }
		public Array Array { get; }
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));
		IntPtr handle;

		public Throwable () : this ((string) null) {}
		public Throwable (string message) : base (message) { SetHandle (HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef); }
		public Throwable (string message, Throwable cause) : base (message, cause) { SetHandle (HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef); }
		public Throwable (Throwable cause) : this (cause?.Message, cause) {}
		public Throwable (IntPtr handle, JniHandleOwnership transfer) : base (null)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => typeof (Throwable);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero && (transfer & JniHandleOwnership.DoNotRegister) == 0 && !(HandleTable.Get (value) is IJavaObject))
				HandleTable.AddPeer (value, this);
		}

		public virtual Throwable Cause => InnerException as Throwable;
		public virtual string LocalizedMessage => Message;
		public virtual void PrintStackTrace () => Console.Error.WriteLine (ToString ());
		public Class Class => new Class (GetType ());

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}
		protected virtual void Dispose (bool disposing) {}

		/// <summary>
		/// Only the message survives, so the result holds neither the exception nor its stack,
		/// unlike Mono.Android, which wraps a managed exception in a proxy throwable that keeps it.
		/// </summary>
		public static Throwable FromException (System.Exception e) => e as Throwable ?? new Throwable (e?.Message);

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : IJavaObject => Object.GetObject<T> (handle, transfer);
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public partial class Exception : Throwable {
		public Exception () {}
		public Exception (string message) : base (message) {}
		public Exception (string message, Throwable cause) : base (message, cause) {}
		public Exception (Throwable cause) : base (cause) {}
		protected Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public partial class RuntimeException : Exception {
		public RuntimeException () {}
		public RuntimeException (string message) : base (message) {}
		public RuntimeException (string message, Throwable cause) : base (message, cause) {}
		public RuntimeException (Throwable cause) : base (cause) {}
		protected RuntimeException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
	public partial class IllegalArgumentException : RuntimeException {
		public IllegalArgumentException () {}
		public IllegalArgumentException (string message) : base (message) {}
		protected IllegalArgumentException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/IllegalStateException", DoNotGenerateAcw = true)]
	public partial class IllegalStateException : RuntimeException {
		public IllegalStateException () {}
		public IllegalStateException (string message) : base (message) {}
		protected IllegalStateException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/lang/Error", DoNotGenerateAcw = true)]
	public partial class Error : Throwable {
		public Error () {}
		public Error (string message) : base (message) {}
		protected Error (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
