/*
 * Dials a bank's USSD code from the app. It checks the phone permission and asks for it if needed.
 * Once the permission is granted, it builds a tel: URI with each '#' percent-encoded and starts a
 * direct call intent. Any failure is logged and shown to the user as an error toast.
 */
using Android.Content;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Providers.BankUSSDPayment))]

namespace DallaVex.Droid.Providers
{
    public class BankUSSDPayment : IBankUSSDPayment
    {
        public BankUSSDPayment()
        {

        }
        /// <summary>
        /// Completes without doing anything when the user denies the phone permission. The call
        /// starts only after a granted status.
        /// </summary>
        public async Task USSD(string BankUSSD)
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Phone);
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Phone);
                    // The request returns a map from permission to status; only the phone entry
                    // decides whether dialing goes ahead.
                    status = results[Permission.Phone];
                }
                if (status == PermissionStatus.Granted)
                {
                    string ussd = "tel:";
                    // In a URI, '#' starts a fragment and would cut off the rest of the code, so
                    // it becomes %23. For example, "*123#" becomes "tel:*123%23". Other characters
                    // are copied unchanged, and a null code throws into the catch.
                    foreach (char c in BankUSSD.ToCharArray())
                    {
                        if (c == '#')
                            ussd += Android.Net.Uri.Encode("#");
                        else
                            ussd += c.ToString();
                    }
                    var uri = Android.Net.Uri.Parse(ussd);
                    // ActionCall places the call directly, without showing the dialer first.
                    var intent = new Intent(Intent.ActionCall, uri);
                    // NewTask is required because the activity is started from the application
                    // context, not from an activity.
                    intent.AddFlags(ActivityFlags.NewTask);
                    Android.App.Application.Context.StartActivity(intent);
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                // The user sees a generic error toast; the details go only to the error log.
                Extensions.ToToast(Resources.ErrorHasOccured, ToastNotificationType.Error);
            }
        }
    }
}
