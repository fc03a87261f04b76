/*
 * Android implementation of the shared app-version service, registered with the Xamarin.Forms
 * dependency service by the assembly attribute below. Version name, version code and package name
 * are read from the application context each time a property is accessed, and nothing is cached.
 * The same class also closes the app's task and runs a rooted-device check.
 */
using Android.Content.PM;
using Plugin.CurrentActivity;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.AppVersionProvider))]

namespace DallaVex.Droid
{
    public class AppVersionProvider : IAppVersionProvider
    {
        public string AppVersion
        {
            get
            {
                var context = Android.App.Application.Context;
                // Flag 0 asks GetPackageInfo for basic package info only; VersionName is the
                // user-facing version string from the manifest.
                var version = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
                return version;
            }
        }

        public int AppBuild
        {
            get
            {
                var context = Android.App.Application.Context;
                // VersionCode is the integer build number, unlike the string VersionName above.
                var version = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;
                return version;
            }
        }

        public string PackageName
        {
            get
            {
                var context = Android.App.Application.Context;
                return context.PackageName;
            }
        }


        public string AppFormat => "sa+Am";

        public void ExitApplication()
        {
            // FinishAffinity finishes the current activity and every activity below it in the task
            // that shares its affinity, so the whole stack closes, not just the top screen.
            CrossCurrentActivity.Current.Activity.FinishAffinity();
        }

        // A device counts as rooted when its build is signed with test keys or an su binary is
        // present in one of the usual places.
        public bool CheckIfRooted()
        {
            // Build.Tags can be null, hence the null check before Contains.
            if (Android.OS.Build.Tags != null && Android.OS.Build.Tags.Contains("test-keys"))
            {
                return true;
            }
            string[] paths = { "/system/app/Superuser.apk", "/sbin/su", "/system/bin/su", "/system/xbin/su", "/data/local/xbin/su", "/data/local/bin/su", "/system/sd/xbin/su", "/system/bin/failsafe/su", "/data/local/su" };
            // Returns at the first path found; the method returns false only when none of these
            // files exist.
            foreach (var path in paths)
            {
                if (System.IO.File.Exists(path))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
