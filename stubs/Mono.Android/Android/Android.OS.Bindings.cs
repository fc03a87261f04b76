// Stand-in for Mono.Android's Android.OS parcel types the bindings name (Parcel, IParcelableCreator, ParcelableWriteFlags).
// A Parcel keeps written values in order and reads them back in the same order.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Android.OS {
	[Flags]
	public enum ParcelableWriteFlags {
		None = 0,
		ReturnValue = 1,
	}

	[Register ("android/os/Parcelable$Creator", "", "Android.OS.IParcelableCreatorInvoker")]
	public partial interface IParcelableCreator : IJavaObject {
		Java.Lang.Object CreateFromParcel (Parcel source);
		Java.Lang.Object [] NewArray (int size);
	}

	internal sealed class IParcelableCreatorInvoker : Java.Lang.Object, IParcelableCreator {
		public IParcelableCreatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public Java.Lang.Object CreateFromParcel (Parcel source) => null;
		public Java.Lang.Object [] NewArray (int size) => new Java.Lang.Object [size];
	}

	[Register ("android/os/Parcel", DoNotGenerateAcw = true)]
	public sealed partial class Parcel : Java.Lang.Object {
		readonly List<object> values = new List<object> ();
		int position;
		Parcel () {}
		internal Parcel (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public static Parcel Obtain () => new Parcel ();
		public void Recycle () { values.Clear (); position = 0; }
		/// <summary>
		/// Positions and DataSize count written values here, not bytes as in Android's Parcel.
		/// </summary>
		public int DataPosition () => position;
		public void SetDataPosition (int pos) => position = pos;
		public int DataSize () => values.Count;
		object Next () => position < values.Count ? values [position++] : null;
		public void WriteString (string val) => values.Add (val);
		public void WriteInt (int val) => values.Add (val);
		public void WriteLong (long val) => values.Add (val);
		public void WriteFloat (float val) => values.Add (val);
		public void WriteDouble (double val) => values.Add (val);
		public void WriteByte (sbyte val) => values.Add (val);
		public void WriteValue (Java.Lang.Object val) => values.Add (val);
		public void WriteParcelable (IParcelable p, ParcelableWriteFlags flags) => values.Add (p);
		public string ReadString () => Next () as string;
		/// <summary>
		/// A stored value of another type reads as zero here and still advances the position,
		/// unlike Android, which reinterprets the bytes.
		/// </summary>
		public int ReadInt () => Next () is int v ? v : 0;
		public long ReadLong () => Next () is long v ? v : 0;
		public float ReadFloat () => Next () is float v ? v : 0;
		public double ReadDouble () => Next () is double v ? v : 0;
		public sbyte ReadByte () => Next () is sbyte v ? v : (sbyte) 0;
		public Java.Lang.Object ReadValue (Java.Lang.ClassLoader loader) => Next () as Java.Lang.Object;
	}
}
