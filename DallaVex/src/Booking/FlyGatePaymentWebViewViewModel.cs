/*
 * Forwards a FlyGate order once the payment page has finished and checks the service's answer. On
 * success it confirms the booking and returns to the root page. The view sets OrderId and PNR
 * before calling FlyGatePurchaseRedirect. The outcome is then a null-value message, a status
 * message, or the confirmation alert followed by navigation.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;

namespace DallaVex.Booking
{
    /// <summary>
    /// The FlyGate (TeleBirr) web page and its payment instruction. When the bank sends the page
    /// back to the Continue address the order is forwarded (FlyGate Redirect/Forward); the answer
    /// is shown and the app returns to the start.
    /// </summary>
    public class FlyGatePaymentWebViewViewModel : BaseViewModel
    {
        /// <summary>
        /// Each view model builds its own service chain against Keys.MicroServiceUrl, so no service
        /// instance is shared between pages.
        /// </summary>
        readonly IPaymentService paymentService = new PaymentService(new ApiPaymentService(Keys.MicroServiceUrl));

        string pageTitle, instructionTitle, pnr, orderId;
        bool isInstruction;

        public string PageTitle { get => pageTitle; set => SetPropertyChanged(ref pageTitle, value); }
        public string InstructionTitle { get => instructionTitle; set => SetPropertyChanged(ref instructionTitle, value); }
        public string PNR { get => pnr; set => SetPropertyChanged(ref pnr, value); }
        public string OrderId { get => orderId; set => SetPropertyChanged(ref orderId, value); }
        public bool IsInstruction { get => isInstruction; set => SetPropertyChanged(ref isInstruction, value); }

        public async Task FlyGatePurchaseRedirect()
        {
            try
            {
                FlyGatePurchaseRedirectResponse response;
                using (new HUD())
                {
                    response = await paymentService.FlyGatePurchaseRedirectAsync(Priority.UserInitiated, new FlyGatePurchaseRedirectRequest { OrderId = OrderId }, "Bearer OAUTH-TOKEN");
                }
                // A missing response and a response without StatusAPI are handled the same way.
                // The HUD is already dismissed here, because the using block ended right after the
                // await.
                if (response?.StatusAPI == null)
                {
                    AppUserFreindlyMessage.NullValueMessage();
                    return;
                }
                // Success is matched against the enum member's name with case ignored, so
                // "success" and "SUCCESS" both pass.
                if (!string.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                {
                    // The errors are joined with commas after the message. For example, "Declined"
                    // with errors A and B gives "Declined A,B". With no errors the text ends in a
                    // space.
                    AppUserFreindlyMessage.StatusNotOkMessage($"{response.MessageAPI} {(response.ErrorList?.Count > 0 ? string.Join(",", response.ErrorList) : "")}");
                    return;
                }
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Reservation, $"{Resources.YourBookingIsConfirmed}: {PNR}", Resources.Ok.ToUpper());
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
