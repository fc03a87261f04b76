/*
 * Shows an alert through the shared page service, then pops the current page whichever result the
 * alert returns.
 */
using System;
using System.Threading.Tasks;

namespace DallaVex.Shared.Helpers
{
    public class NotificationUtility
    {
        public static async Task Notification(string titile, string message)
        {
            // A null title or message falls back to the Resources error texts, and Resources.Ok
            // labels the button.
            bool tryAgain = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(titile ?? Resources.Error, message ?? Resources.ErrorHasOccured, Resources.Ok);

            if (tryAgain)
            {
                //Go Back
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
            else
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
        }
    }
}
