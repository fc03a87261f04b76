/*
 * Shows the shared booking alerts and then navigates, all through the single PageService instance.
 * Each method awaits its dialog before it touches the navigation stack. The session-expiry alert
 * resets the stack, the error alert pops one page, and the action sheet returns the label of the
 * button the user chose.
 */
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Booking.Models.Booking;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking.Helpers
{
    public class BookingUtility
    {
        public static async Task BookingSessionExpired(bool isFromMyReservation = false, bool isFromTermAndConditions = false)
        {
            await PageService.GetPageServiceInstance.OnDisplayAlertAsync(
                Resources.YourSessionHasExpired,
                Resources.ToStartOverClickTheButtonBelow, Resources.StartOver, null);
            // The flags are checked in order, so isFromMyReservation wins. With both flags true,
            // the stack resets to the reservation list. With both false, it resets to
            // FlightBookingPage. With only isFromTermAndConditions true, only the root page is
            // left.
            if (isFromMyReservation)
            {
                await PageService.GetPageServiceInstance.OnPopToRoot();
                await PageService.GetPageServiceInstance.OnPushAsync(new MyReservationListPage());
            }
            else if (!isFromTermAndConditions)
            {
                await PageService.GetPageServiceInstance.OnPopToRoot();
                await PageService.GetPageServiceInstance.OnPushAsync(new FlightBookingPage());
            }
            else
            {
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }

        public static async Task ErrorNotification(string titile, string message)
        {
            var isAlertResult = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(titile ?? Resources.Error,
                message ?? Resources.ErrorHasOccured, Resources.Ok, null);
            // One page is popped whichever button closed the alert.
            if (isAlertResult)
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
            else
            {
                await PageService.GetPageServiceInstance.OnPopAsync();
            }
        }

        public static async Task<string> ChooseNotification(string titile, string[] buttons)
        {
            // A null titile falls back to Resources.Choose. The buttons array is copied with
            // ToArray, so a null array throws before the sheet is shown.
            return await PageService.GetPageServiceInstance.OnDisplayActionSheet(titile ?? Resources.Choose,
                Resources.Cancel, Resources.Ok, buttons.ToArray());
        }
    }
}
