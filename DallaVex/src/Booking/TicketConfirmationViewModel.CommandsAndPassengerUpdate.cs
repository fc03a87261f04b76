/*
 * Declares the booking confirmation's command properties and two filters that match seat or
 * reservation records to the current PNR, and loads a reservation's passenger data before opening
 * the passenger-options page. The update method checks connectivity, calls the reservation service
 * under a progress HUD and validates the response in stages. It then saves the returned
 * reservation and stops for past trips; otherwise it stores Sabre cookies, resets the selected
 * flight details and pushes the page. Exceptions are logged, not rethrown.
 */
using System;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;

using System.Linq;



namespace DallaVex.Booking
{
    public partial class TicketConfirmationViewModel : BaseViewModel
    {
        /// <summary>
        /// Private setters mean these commands can only be assigned from inside this class.
        /// </summary>
        public ICommand BookaCarCommand { get; private set; }

        public ICommand PrepareViewModelCommand { get; private set; }
        public ICommand ChangeSeatButtonClicked { get; private set; }
        public ICommand AddAncillaryCommand { get; private set; }
        public ICommand UpdateMealButtonClicked { get; private set; }
        public ICommand OnCloseButtonClickedCommand { get; private set; }
        public ICommand ContinueToPaymentButtonClicked { get; private set; }
        public ICommand AddFrequentFlyerNumberButtonClicked { get; private set; }
        public ICommand PreOrderMealCommand { get; private set; }


        bool Predicate(PnrInitializeSeats p) => p.reloc == PNR;
        /// <summary>
        /// The null-conditional makes a null reservation yield false instead of throwing.
        /// </summary>
        bool PredicateTwo(MyReservation r) => r?.PNR == PNR;

        /// <summary>
        /// Because this is async void, callers cannot await it; updateType is passed unchanged to
        /// the pushed page.
        /// </summary>
        public async void UpdateMealAndFrequentFlyer(string updateType)
        {
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += OnUpdateOption_Tapped;

            // Going offline returns before the HUD is shown or any service call is made.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            // The HUD is disposed when the using block ends, including after an early return or a
            // logged exception.
            using (new HUD())//activity 
            {
                IMyReservationService myReservationService = new MyReservationService(new ApiMyReservationService());

                try
                {
                    var initializeSeats = await myReservationService.InitializePassengerPNR(Priority.UserInitiated, new InitializeSeatsMTORequest() { PNR = PNR, LastName = LastName }, "Bearer OAUTH-TOKEN");

                    if (initializeSeats is null)
                    {
                        Extensions.ToToast(Resources.FailedToInitializingPassengerInfo, ToastNotificationType.Error);
                        return;
                    }

                    if (initializeSeats.StatusAPI is null)
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                        return;
                    }

                    // Status matches OK by name, ignoring case, so "ok" passes; for a failure the
                    // message is MessageAPI followed by the errors joined with commas.
                    if (!string.Equals(initializeSeats.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage($"{initializeSeats?.MessageAPI} {(initializeSeats.ErrorList?.Count > 0 ? string.Join(",", initializeSeats.ErrorList) : "")}");
                        return;
                    }

                    // Saving runs before the past-reservation check, so past reservations are
                    // still stored.
                    await reservation.SaveReservationAsync(initializeSeats.pnr);

                    if (initializeSeats.pnr.IsPastReservation)
                    {
                        Resources.YouCanNotChangePassengerInfoForPastReservation.ToToast(ToastNotificationType.Error);
                        return;
                    }

                    // The global cookies are overwritten, and become null if the response carries
                    // none.
                    SabreCookieGlobalVariables.SabreCookies = initializeSeats?.cookieSabreDataRequest?.SabreCookies;
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();

                    MyTripOptionPaxList optionPaxListPage = new MyTripOptionPaxList(initializeSeats, updateType, true)
                    {
                        BarBackgroundColor = Color.White,
                    };
                    await PageService.GetPageServiceInstance.OnPushAsync(optionPaxListPage);
                }

                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                }
            }
        }
    }
}
