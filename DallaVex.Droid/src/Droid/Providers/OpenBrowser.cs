/*
 * Writes an HTML string to a fixed file at the external storage root and asks Android to open it
 * with an app that views text/html. SaveStringAsync checks the storage permission first and
 * requests it if needed. A null string, a failed request or a write error ends in an error toast,
 * while a refused permission just returns. SaveString has an empty body.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DallaVex.Shared;
using Plugin.CurrentActivity;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
namespace DallaVex.Droid.Providers
{
    public class OpenBrowser : IOpenBrowser
    {
        /// <summary>
        /// Taken when the object is created, so the intent later starts from whichever activity was
        /// current at that time.
        /// </summary>
        public Activity thisActivity = CrossCurrentActivity.Current.Activity;
        /// <summary>
        /// Set on each save to the path of the page last written.
        /// </summary>
        string filePath;
        public void SaveString(string htmlString)
        {
        }

        public async Task SaveStringAsync(string htmlString)
        {
            if (htmlString != null)
            {
                var storagePermissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
                try
                {
                    if (storagePermissionStatus != PermissionStatus.Granted)
                    {
                        Dictionary<Permission, PermissionStatus> objPermissions = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Storage });
                        storagePermissionStatus = objPermissions[Permission.Storage];
                    }

                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    Extensions.ToToast(Resources.ErrorHasOccured, ToastNotificationType.Error, null);
                }

                try
                {

                    // A refused permission returns without a toast.
                    if (storagePermissionStatus != PermissionStatus.Granted)
                        return;
                    // The file name is fixed, so each call replaces the page written before.
                    filePath = System.IO.Path.Combine(new string[]
                     {
                    Android.OS.Environment.ExternalStorageDirectory.AbsolutePath,
                    "EthiopianHtml.html",
                     });

                    if (!File.Exists(filePath))
                    {
                        File.WriteAllText(filePath, htmlString);
                    }
                    else
                    {
                        File.Delete(filePath);
                        File.WriteAllText(filePath, htmlString);
                    }

                    Android.Net.Uri uri = Android.Net.Uri.Parse("file://" + filePath);
                    Intent intent = new Intent(Intent.ActionView);
                    intent.SetDataAndType(uri, "text/html");
                    thisActivity.StartActivity(intent);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    Extensions.ToToast(Resources.ErrorHasOccured, ToastNotificationType.Error, null);
                }
            }
            else
            {
                Extensions.ToToast(Resources.ErrorHasOccured, ToastNotificationType.Error, null);
            }
        }
    }
}
