// Stand-in for the Plugin.Permissions package, old enum API (not served by NuGet here): every
// permission the app asks for is granted on this machine.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Unknown,
        Calendar,
        Camera,
        Contacts,
        Location,
        Microphone,
        Phone,
        Photos,
        Reminders,
        Sensors,
        Sms,
        Storage,
        Speech,
        LocationAlways,
        LocationWhenInUse,
        MediaLibrary,
    }

    public enum PermissionStatus
    {
        Denied,
        Disabled,
        Granted,
        Restricted,
        Unknown,
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);
        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
        bool OpenAppSettings();
    }
}

namespace Plugin.Permissions
{
    using Plugin.Permissions.Abstractions;

    public static class CrossPermissions
    {
        static readonly IPermissions current = new PermissionsImplementation();

        public static IPermissions Current => current;

        public static bool IsSupported => true;
    }

    public class PermissionsImplementation : IPermissions
    {
        /// <summary>The Android entry point (MainActivity forwards permission results to it).</summary>
        public static PermissionsImplementation Current => (PermissionsImplementation)CrossPermissions.Current;

        /// <summary>Every permission is already granted here, so no request waits on a result.</summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, System.Array grantResults)
        {
        }

        /// <summary>There is no settings screen to open without a phone.</summary>
        public bool OpenAppSettings()
        {
            return false;
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var results = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
                results[permission] = PermissionStatus.Granted;
            return Task.FromResult(results);
        }
    }
}
