// Stand-in for Mono.Android's Android.Graphics (Color, Typeface, Bitmap, Paint) and
// Android.Graphics.Drawables (Drawable, ColorDrawable, BitmapDrawable...): plain .NET, no drawing.
using System;
using System.IO;

namespace Android.Graphics
{
    /// <summary>
    /// Color packs alpha, red, green and blue into one int, 0xAARRGGBB; the other types only hold
    /// what they are given and draw nothing.
    /// </summary>
    public struct Color : IEquatable<Color>
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }
        public Color(byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public Color(int r, int g, int b) : this((byte)r, (byte)g, (byte)b, (byte)255) { }
        public Color(int r, int g, int b, int a) : this((byte)r, (byte)g, (byte)b, (byte)a) { }
        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
        public int ToArgb() => argb;
        public static implicit operator int(Color c) => c.argb;
        public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
        public static Color Rgb(int r, int g, int b) => new Color(r, g, b);
        /// <summary>
        /// Only #RRGGBB and #AARRGGBB are read; color names such as red throw here, and bad hex
        /// digits throw FormatException, unlike Android, which accepts the names.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            if (string.IsNullOrEmpty(colorString) || colorString[0] != '#') throw new Java.Lang.IllegalArgumentException("Unknown color");
            var v = Convert.ToUInt32(colorString.Substring(1), 16);
            if (colorString.Length == 7) v |= 0xFF000000;
            else if (colorString.Length != 9) throw new Java.Lang.IllegalArgumentException("Unknown color");
            return new Color(unchecked((int)v));
        }
        public static int GetAlphaComponent(int color) => (color >> 24) & 0xFF;
        public static int GetRedComponent(int color) => (color >> 16) & 0xFF;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xFF;
        public static int GetBlueComponent(int color) => color & 0xFF;
        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color DarkGray => new Color(unchecked((int)0xFF444444));
        public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));
        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
        public bool Equals(Color other) => argb == other.argb;
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => argb;
        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public override string ToString() => "#" + ((uint)argb).ToString("X8");
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object
    {
        Typeface(string source, TypefaceStyle style) { Source = source; Style = style; }
        public string Source { get; }
        public TypefaceStyle Style { get; }
        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;
        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;
        public static readonly Typeface Default = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface DefaultBold = new Typeface("sans-serif", TypefaceStyle.Bold);
        public static readonly Typeface SansSerif = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface Serif = new Typeface("serif", TypefaceStyle.Normal);
        public static readonly Typeface Monospace = new Typeface("monospace", TypefaceStyle.Normal);
        /// <summary>Loads a font from the app's assets; a missing asset throws as on the phone.</summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            using (var s = mgr.Open(path)) { }
            return new Typeface(path, TypefaceStyle.Normal);
        }
        public static Typeface CreateFromFile(string path) { if (!File.Exists(path)) throw new Java.Lang.RuntimeException("Font asset not found " + path); return new Typeface(path, TypefaceStyle.Normal); }
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Source, style);
    }

    public class Bitmap : Java.Lang.Object
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public byte[] Data { get; set; }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// Nothing is decoded: offset and length are ignored and Width and Height stay 0, where
        /// Android returns null for data it can't decode.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => new Bitmap { Data = data };
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => new Bitmap();
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }
        public float TextSize { get; set; }
        public bool AntiAlias { get; set; }
        public Typeface Typeface { get; set; }
        public Paint() { }
        public Paint(PaintFlags flags) { }
        public virtual Typeface SetTypeface(Typeface typeface) { Typeface = typeface; return typeface; }
    }
    [Flags] public enum PaintFlags { AntiAlias = 1 }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
    }

    public class Canvas : Java.Lang.Object { }
    public enum PorterDuff_Mode { SrcIn = 5, SrcAtop = 9, Multiply = 13 }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public virtual Rect Bounds { get; set; } = new Rect();
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public virtual int Alpha { get; set; } = 255;
        public virtual void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        /// <summary>
        /// Colour filters and tints are ignored.
        /// </summary>
        public virtual void SetColorFilter(Color color, PorterDuff_Mode mode) { }
        public virtual void SetTint(int tintColor) { }
        public virtual void InvalidateSelf() { }
        public virtual Drawable Mutate() => this;
        public virtual void Draw(Canvas canvas) { }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }

    public class GradientDrawable : Drawable
    {
        public Color Color { get; private set; }
        public float CornerRadius { get; private set; }
        public virtual void SetColor(int argb) => Color = new Color(argb);
        public virtual void SetCornerRadius(float radius) => CornerRadius = radius;
        public virtual void SetStroke(int width, Color color) { }
    }

    public class LayerDrawable : Drawable
    {
        public LayerDrawable(Drawable[] layers) { Layers = layers; }
        public Drawable[] Layers { get; }
        /// <summary>
        /// Always null and false, whatever layer ids the drawable has.
        /// </summary>
        public virtual Drawable FindDrawableByLayerId(int id) => null;
        public virtual bool SetDrawableByLayerId(int id, Drawable drawable) => false;
    }
}
