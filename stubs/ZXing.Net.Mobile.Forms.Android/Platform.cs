// Stand-in for ZXing.Net.Mobile.Forms' Android Platform.Init (namespace as the app names it).
namespace ZXing.NvelvaTia.Forms.Android
{
    public static class Platform
    {
        public static bool Initialized { get; private set; }
        public static void Init() => Initialized = true;
    }
}
