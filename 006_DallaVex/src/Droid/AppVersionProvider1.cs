using Android.Content.PM;
using DallaVex.Util;
using Plugin.CurrentActivity;

namespace DallaVex.Droid
{
    public class AppVersionProvider1 : IAppVersionProvider
    {
        public string AppVersion
        {
            get
            {
                var context = Android.App.Application.Context;
                var version = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
                return version;
            }
        }

        public int AppBuild
        {
            get
            {
                var context = Android.App.Application.Context;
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
            CrossCurrentActivity.Current.Activity.FinishAffinity();
        }
    }
}
