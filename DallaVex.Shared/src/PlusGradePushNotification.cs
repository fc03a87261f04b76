/*
 * Sends a request built from a last name, a booking reference and device details to a service
 * while a HUD object is alive. Any exception is logged instead of rethrown.
 */
using System;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class PlusGradePushNotification
    {
        readonly IPlusGradeService getPlusGrade;

        public PlusGradePushNotification()
        {
            getPlusGrade = new PlusGradeService(new APIPlusGradeService(null));
        }

        public void GetPlusGrade(string lastName, string bookingReferenceNo)
        {
            try
            {
                string auth = "Bearer" + " " + $"{"OAUTH-TOKEN"}";
                using (new HUD())
                {
                    // DeviceId is ChannelId only when IsNotificationNotEnabled equals 1, and empty
                    // otherwise. Android maps to its own device type and every other platform to
                    // iOS.
                    getPlusGrade.GetPlusGrade(Fusillade.Priority.UserInitiated,
                        new PlusGradeRequest { DeviceType = Device.RuntimePlatform == "Android" ? DeviceType.Android : DeviceType.iOS, LastName = lastName, Pnr = bookingReferenceNo, DeviceId = Settings.Current.IsNotificationNotEnabled == 1 ? Settings.Current.ChannelId : "" }, auth);
                }
            }
            catch (Exception ex)
            {
                // The logged name joins the full and short type names, for example
                // DallaVex.Shared.PlusGradePushNotification.PlusGradePushNotification.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
