/*
 * Opens the passenger contact step of a cancel-and-refund flow. It warns when offline, then pushes
 * a PaxContact page seeded with the booking reference, authentication and refund total under a
 * HUD, and returns a newly constructed response.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Booking.UI.Pages.CancelAndRefund;
using DallaVex.Shared;
using Plugin.Connectivity;
using DallaVex.Booking.Models.CancelAndRefund;

namespace DallaVex.Booking.ViewModels.CancelAndRefund
{
    public class LogRefund
    {
        internal static async Task<RefundLogResponse> LogCancelAndRefund(string reloc, string authentication, string totalRefund)
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
            }
            using (new HUD())
            {
                // The three arguments are passed on unchanged, in the same order.
                PaxContact paxContactView = new PaxContact(reloc,authentication, totalRefund);
                await PageService.GetPageServiceInstance.OnPushAsync(paxContactView);
            }
            return new RefundLogResponse();
        }
    }
}
