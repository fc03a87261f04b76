/*
 * Exposes a bindable call-centre link and, as soon as it is constructed, checks microphone
 * permission through Plugin.Permissions and requests it when it is not granted.
 */
using DallaVex.Shared;
using System;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace DallaVex.ViewModels
{
    public class GlobalCallCenterViewModel : BaseViewModel
    {
        string globalCallCenterLink;
        public string GlobalCallCenterLink
        {
            get => globalCallCenterLink;
            set
            {
                globalCallCenterLink = value;
                SetPropertyChanged("GlobalCallCenterLink");
            }
        }

        public GlobalCallCenterViewModel()
        {
            // Started without awaiting, so the constructor returns before the permission check
            // ends; errors are caught inside the method.
            RequestPermission();
        }

        async void RequestPermission()
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Microphone);
                if (status != PermissionStatus.Granted)
                {
                    if (status != PermissionStatus.Granted)
                    {
                        // A first request that is still not granted leads to one more request
                        // below; the final status is neither stored nor reported.
                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Microphone);
                        status = results[Permission.Microphone];
                    }

                    if (status != PermissionStatus.Granted)
                    {
                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Microphone);
                        status = results[Permission.Microphone];
                    }
                }
            }
            catch (Exception ex)
            {
                DallaVex.Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
