// Stand-in for the handle side of Mono.Android (Xamarin.Android's JNI bridge): there is no Java VM here.
// A "handle" is a number that names a managed object in this table (Java peers, strings, arrays), so that
// handles round-trip through the generated binding code the way JNI references do on the phone.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Runtime {
	internal static class HandleTable {
		static long next = 0x1000;
		static readonly Dictionary<IntPtr, object> strong = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<IntPtr, WeakReference> peers = new Dictionary<IntPtr, WeakReference> ();
		static readonly object gate = new object ();

		public static IntPtr NewHandle ()
		{
			return new IntPtr (Interlocked.Add (ref next, 4));
		}

		// Values (strings, arrays, boxed results) are held until DeleteLocalRef.
		public static IntPtr Add (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var h = NewHandle ();
			lock (gate)
				strong [h] = value;
			return h;
		}

		// Java peers are held weakly: their handle is their identity.
		public static void AddPeer (IntPtr handle, object peer)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (gate)
				peers [handle] = new WeakReference (peer);
		}

		public static void RemovePeer (IntPtr handle)
		{
			lock (gate)
				peers.Remove (handle);
		}

		public static object Get (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate) {
				if (peers.TryGetValue (handle, out var w)) {
					var t = w.Target;
					if (t != null)
						return t;
					peers.Remove (handle);
				}
				return strong.TryGetValue (handle, out var v) ? v : null;
			}
		}

		public static void Delete (IntPtr handle)
		{
			lock (gate)
				strong.Remove (handle);
		}
	}
}
