// Stand-in for FFImageLoading.Forms.Platform.CachedImageRenderer (Android): Init registers the
// renderer on the phone; here it only marks the library initialised.
namespace FFImageLoading.Forms.Platform
{
    public class CachedImageRenderer
    {
        public static bool Initialized { get; private set; }
        public static bool FastRenderers { get; private set; }
        public static void Init(bool? enableFastRenderer) { Initialized = true; FastRenderers = enableFastRenderer ?? false; }
    }
}
