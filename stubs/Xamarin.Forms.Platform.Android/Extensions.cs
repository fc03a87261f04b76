// Stand-in for Xamarin.Forms.Platform.Android's ColorExtensions and FontExtensions (the
// conversions between Forms colours/fonts and Android's).
using AColor = Android.Graphics.Color;

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        public static AColor ToAndroid(this Color self)
        {
            return new AColor((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
        }

        public static AColor ToAndroid(this Color self, Color defaultColor)
        {
            if (self.IsDefault)
                return defaultColor.ToAndroid();
            return ToAndroid(self);
        }

        public static Color ToColor(this AColor color)
        {
            return Color.FromUint((uint)color.ToArgb());
        }
    }

    public static class FontExtensions
    {
        public static float ToScaledPixel(this Font self)
        {
            if (self.IsDefault)
                return 14;
            if (self.UseNamedSize)
            {
                switch (self.NamedSize)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Default:
                    case NamedSize.Medium: return 14;
                    case NamedSize.Large: return 18;
                }
            }
            return (float)self.FontSize;
        }
    }
}
