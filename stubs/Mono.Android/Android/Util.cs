// Stand-in for Mono.Android's Android.Util (Log, TypedValue, DisplayMetrics, IAttributeSet):
// plain .NET, no Java behind it. Log writes to standard error as logcat would show it.
using System;
using System.Collections.Generic;

namespace Android.Util
{
    /// <summary>
    /// Log formats each message as the priority's first letter, a slash, the tag, a colon and the
    /// text; it keeps the last 1000 such lines in Lines and prints to standard error only those at
    /// or above MinPriority, which is Warn unless changed. DisplayMetrics carries fixed values for
    /// one screen instead of reading them from a device display, and ApplyDimension converts units
    /// with them.
    /// </summary>
    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

    public static class Log
    {
        /// <summary>Lowest priority written (host side: raise it to quieten the log).</summary>
        public static LogPriority MinPriority { get; set; } = LogPriority.Warn;
        public static readonly List<string> Lines = new List<string>();
        static int Write(LogPriority p, string tag, string msg)
        {
            var line = p.ToString()[0] + "/" + tag + ": " + msg;
            lock (Lines) { Lines.Add(line); if (Lines.Count > 1000) Lines.RemoveAt(0); }
            if (p >= MinPriority) Console.Error.WriteLine(line);
            return line.Length;
        }
        public static int Verbose(string tag, string msg) => Write(LogPriority.Verbose, tag, msg);
        public static int Debug(string tag, string msg) => Write(LogPriority.Debug, tag, msg);
        public static int Info(string tag, string msg) => Write(LogPriority.Info, tag, msg);
        public static int Warn(string tag, string msg) => Write(LogPriority.Warn, tag, msg);
        public static int Error(string tag, string msg) => Write(LogPriority.Error, tag, msg);
        public static int Error(string tag, string msg, Exception tr) => Write(LogPriority.Error, tag, msg + "\n" + tr);
        public static int Wtf(string tag, string msg) => Write(LogPriority.Assert, tag, msg);
        public static int Debug(string tag, string format, params object[] args) => Write(LogPriority.Debug, tag, string.Format(format, args));
        public static int Info(string tag, string format, params object[] args) => Write(LogPriority.Info, tag, string.Format(format, args));
        public static int Error(string tag, string format, params object[] args) => Write(LogPriority.Error, tag, string.Format(format, args));
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }
    public enum DataType { Null = 0, Reference = 1, Attribute = 2, String = 3, Float = 4, Dimension = 5, Fraction = 6, IntDec = 16, IntHex = 17, IntBoolean = 18, IntColorArgb8 = 28, IntColorRgb8 = 29 }

    public class TypedValue : Java.Lang.Object
    {
        public int Data { get; set; }
        public DataType Type { get; set; }
        public int ResourceId { get; set; }
        public string String { get; set; }
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                // A unit outside the enum gives the value back unchanged here, whereas Android's
                // applyDimension returns 0.
                default: return value;
            }
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 2400;
        public float Density { get; set; } = 2.625f;
        public float ScaledDensity { get; set; } = 2.625f;
        public int DensityDpi { get; set; } = 420;
        public float Xdpi { get; set; } = 420f;
        public float Ydpi { get; set; } = 420f;
    }

    /// <summary>The attributes of one element of a layout file.</summary>
    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
        string IdAttribute { get; }
    }

    [Android.Runtime.Register("android/util/SparseArray", DoNotGenerateAcw = true)]
    public class SparseArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, Java.Lang.Object> map = new SortedDictionary<int, Java.Lang.Object>();
        public SparseArray() { }
        public SparseArray(int capacity) { }
        public virtual Java.Lang.Object Get(int key) => map.TryGetValue(key, out var v) ? v : null;
        public virtual void Put(int key, Java.Lang.Object value) => map[key] = value;
        public virtual void Append(int key, Java.Lang.Object value) => map[key] = value;
        public virtual void Remove(int key) => map.Remove(key);
        public virtual int Size() => map.Count;
    }
}
