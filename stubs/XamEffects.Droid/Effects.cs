// Stand-in for XamEffects.Droid.Effects: Init registers the Android touch effects on the phone.
namespace XamEffects.Droid
{
    public static class Effects
    {
        public static bool Initialized { get; private set; }
        public static void Init() => Initialized = true;
    }
}
