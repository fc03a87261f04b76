// Stand-in for ZXing.Net.Mobile.Forms' Android Platform.Init.
namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static bool Initialized { get; private set; }
        public static void Init() => Initialized = true;
    }
}
