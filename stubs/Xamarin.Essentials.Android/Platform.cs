// Stand-in for Xamarin.Essentials.Platform (Android side): Init keeps the activity the APIs work on.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }
        public static global::Android.Content.Context AppContext => CurrentActivity?.ApplicationContext ?? Application.Context;
        public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;
        /// <summary>
        /// Does nothing in this stub, unlike Xamarin.Essentials, which registers activity lifecycle
        /// callbacks to track the current activity.
        /// </summary>
        public static void Init(Application application) { }
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
