// Stand-in for Xamarin.Forms.Platform.Android.PlatformEffect: an effect on Android's
// ViewGroup (Container) and View (Control).
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public abstract class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, AView>
    {
    }
}
