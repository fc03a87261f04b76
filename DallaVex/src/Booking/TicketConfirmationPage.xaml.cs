/*
 * Builds a confirmation screen in one of three modes from constructor flags and from the shared
 * booking held by BookingGlobalVariables: an ancillary confirmation, a booking confirmation, or a
 * ticket confirmation. The constructor copies the flags into the view model and lets it
 * initialise. It then shows or hides named XAML elements and fills message templates by replacing
 * their {0} and {1} placeholders. The tap handlers play a short press animation and then hand off
 * to the view model.
 */
namespace DallaVex.Booking
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using DallaVex.Shared;
    using XamEffects;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class TicketConfirmationPage : TicketConfirmationPageXaml
    {
        /// <summary>
        /// Every parameter is optional. The mode is chosen in a fixed order. A ticketed booking
        /// from My Reservation whose ancillary breakdown has alternatives gets the ancillary
        /// layout. Otherwise, an unticketed booking or a flight upgrade gets the booking layout.
        /// Anything else gets the ticket layout. Any exception is logged, so the page may appear
        /// only partly configured.
        /// </summary>
        public TicketConfirmationPage(string timeTicketed = null, bool isPayAtAgent = false, bool isTicketed = false, bool IsFromMyReservation = false, bool isForFlightUpgrade = false, bool isFromDrareviaPay = false, bool isFromFlyGate = false)
        {
            try
            {
                // Must run first, because every named element used below (bookingeVisaStack,
                // btnContinueToPayment and so on) is created here.
                this.InitializeComponent();
                // IsBooking is only ever set to true here; a ticketed page keeps whatever value
                // the view model already holds.
                if (!isTicketed)
                {
                    this.ViewModel.IsBooking = true;
                }

                this.ViewModel.IsTicketed = isTicketed;
                this.ViewModel.IsForFlyGate = isFromFlyGate;
                this.ViewModel.TimeTicketed = timeTicketed;
                this.ViewModel.IsFromMyReservation = IsFromMyReservation;
                // IsNewBooking is always the inverse of IsFromMyReservation.
                this.ViewModel.IsNewBooking = !IsFromMyReservation;
                this.ViewModel.IsForFlatFreeUpgrade = isForFlightUpgrade;
                this.ViewModel.IsFromDrareviaPay = isFromDrareviaPay;
                // Runs after all the flags above are assigned, so the view model's initialisation
                // can read them.
                this.ViewModel.InitializeConfirmationPage();
                var eVisaMessage = E_visaToast.EVisaToastNotification(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType.ToString(), BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments);
                this.ViewModel.eVisaMessage = eVisaMessage;
                // Both e-visa stacks are hidden when the message is null or empty; otherwise they
                // keep their XAML visibility.
                if (string.IsNullOrEmpty(this.ViewModel.eVisaMessage))
                {
                    this.bookingeVisaStack.IsVisible = false;
                    this.ticketeVisaStack.IsVisible = false;
                }

                // Car rental visibility is only decided for a ticketed booking that did not come
                // from My Reservation; in every other case IsCarTrawlerVisible is left untouched.
                if (this.ViewModel.IsTicketed == true && !this.ViewModel.IsFromMyReservation)
                {
                    // For multi-city, the rental offer shows when any segment has a non-domestic
                    // departure or arrival. For example, two segments that are both domestic make
                    // FirstOrDefault return null, so the offer is hidden.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0
                      && BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.TripType == TripType.MultiCity)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments
                            .Where(x => x.DepartureAirport.IsDomestic == false || x.ArrivalAirport.IsDomestic == false).FirstOrDefault() == null)
                        {
                            this.ViewModel.IsCarTrawlerVisible = false;
                        }
                        else
                        {
                            this.ViewModel.IsCarTrawlerVisible = true;
                        }
                    }
                    else if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport != null
                        && BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureAirport != null
                        && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport.IsDomestic && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport.IsDomestic)
                    {
                        this.ViewModel.IsCarTrawlerVisible = false;
                    }
                    else
                    {
                        this.ViewModel.IsCarTrawlerVisible = true;
                    }
                }

                // Starts as an empty instance. When the list has entries, it is replaced by the
                // first entry labelled exactly "ancillary", or by null if there is none. An empty
                // list leaves the empty instance, which then fails the alternatives check below.
                ProductBreakdown productBreakdown = new ProductBreakdown();
                if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ProductBreakdowns.Count > 0)
                {
                    productBreakdown = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns.Where(anci => anci.label.Equals("ancillary")).FirstOrDefault();
                }

                // Requires a ticketed booking from My Reservation and at least one alternative in
                // the ancillary total.
                if (this.ViewModel.IsTicketed == true && this.ViewModel.IsFromMyReservation == true && productBreakdown != null && productBreakdown.total?.alternatives?.Count > 0)
                {
                    this.bookingCardView.IsVisible = false;
                    this.confirmationPageListView.IsVisible = false;
                    this.btnContinueToPayment.IsVisible = false;
                    this.ticketInfoWithArrivalAirportStack.IsVisible = false;
                    this.ViewModel.ConfirmationPageTitle = DallaVex.Shared.Resources.Confirmation;
                    // The arrival airport fills {0}: the trip's arrival for non-multi-city trips,
                    // or the first segment's arrival for multi-city.
                    this.ViewModel.AncillaryInfoWithArrivalAirport = DallaVex.Shared.Resources.AncillaryConfirmationInfo;
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                        {
                            this.ViewModel.AncillaryInfoWithArrivalAirport = this.ViewModel.AncillaryInfoWithArrivalAirport.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport?.AirportName);
                        }
                        else
                        {
                            this.ViewModel.AncillaryInfoWithArrivalAirport = this.ViewModel.AncillaryInfoWithArrivalAirport.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.AirportName);
                        }
                    }
                    else
                    {
                        // Without flight details the template keeps its {0} placeholder; the error
                        // is logged without throwing, so setup continues.
                        Utility.ErrorLog(new Exception(DallaVex.Shared.Resources.AddAncillaryResponseIsNullCanNottAddAncillary), this.GetType().FullName + "." + this.GetType().Name);
                    }
                }
                else if (!isTicketed || isForFlightUpgrade == true)
                {
                    this.ticketConfirmationStack.IsVisible = false;
                    // Pay-at-agent with a ticketing time shows the airport ticket info. Without a
                    // time, it shows the pay-at-agent text instead. When not paying at an agent,
                    // the payment button keeps its XAML visibility.
                    if (this.ViewModel.TimeTicketed != null && isPayAtAgent == true)
                    {
                        this.btnContinueToPayment.IsVisible = false;
                        this.ticketInfoWithAirport.IsVisible = true;
                        this.payAtAgentInfo.IsVisible = false;
                    }
                    else if (isPayAtAgent == true)
                    {
                        this.btnContinueToPayment.IsVisible = false;
                        this.ticketInfoWithAirport.IsVisible = false;
                        this.payAtAgentInfo.IsVisible = true;
                        this.ViewModel.BookingPayAtAgentInfo = DallaVex.Shared.Resources.PaymentInfoForPayatAgent;
                    }

                    // FlyGate reuses the DrareviaPay message with the first passenger's first
                    // name. A ticketing time set below overwrites this text.
                    if (isFromFlyGate)
                    {
                        this.btnContinueToPayment.IsVisible = false;
                        this.ViewModel.BookingConfirmationInfoWithTime = DallaVex.Shared.Resources.BookingConfirmationMessageForDrareviaPay;
                        this.ViewModel.BookingConfirmationInfoWithTime = this.ViewModel.BookingConfirmationInfoWithTime.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PassengerDetails[0]?.passengerDetails?.firstName);
                    }

                    this.TicketConfirmationFrame.IsVisible = false;
                    this.bookingPageListView.IsVisible = false;
                    this.ViewModel.ConfirmationPageTitle = DallaVex.Shared.Resources.BookingConfirmation;
                    this.ViewModel.BookingConfirmationInfoWithPNR = DallaVex.Shared.Resources.BookingConfirmationInfoWithPNR;
                    // Runs after the title is set to BookingConfirmation, so an upgrade ends with
                    // the Confirmation title instead.
                    if (isForFlightUpgrade == true)
                    {
                        this.btnContinueToPayment.IsVisible = false;
                        this.ViewModel.ConfirmationPageTitle = DallaVex.Shared.Resources.Confirmation;
                        this.bookingCardView.IsVisible = false;
                    }

                    // {1} takes the ticketing time and {0} the first passenger's first name. For
                    // example, with TimeTicketed "18:00", every "{1}" in the template becomes
                    // "18:00".
                    if (this.ViewModel.TimeTicketed != null)
                    {
                        this.ViewModel.BookingConfirmationInfoWithTime = DallaVex.Shared.Resources.BookingConfirmationInfoWithTimeToTicket;
                        this.ViewModel.BookingConfirmationInfoWithTime = this.ViewModel.BookingConfirmationInfoWithTime.Replace("{1}", this.ViewModel.TimeTicketed);
                        this.ViewModel.BookingConfirmationInfoWithTime = this.ViewModel.BookingConfirmationInfoWithTime.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PassengerDetails[0]?.passengerDetails?.firstName);
                    }

                    // The DrareviaPay message is assigned last, so it overrides both the FlyGate text
                    // and the ticketing-deadline text when several flags are set.
                    if (this.ViewModel.IsFromDrareviaPay)
                    {
                        this.ViewModel.BookingConfirmationInfoWithTime = DallaVex.Shared.Resources.BookingConfirmationMessageForDrareviaPay;
                        this.ViewModel.BookingConfirmationInfoWithTime = this.ViewModel.BookingConfirmationInfoWithTime.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PassengerDetails[0]?.passengerDetails?.firstName);
                    }
                }
                else
                {
                    // Ticket mode hides every booking, upgrade, ancillary and payment element,
                    // leaving only the ticket confirmation parts.
                    this.bookingCardView.IsVisible = false;
                    this.upgradeCardView.IsVisible = false;
                    this.confirmationPageListView.IsVisible = false;
                    this.btnContinueToPayment.IsVisible = false;
                    this.ancillaryInfoWithArrivalAirportStack.IsVisible = false;
                    this.ViewModel.ConfirmationPageTitle = DallaVex.Shared.Resources.TicketConfirmation;
                    // Only this label's Text is read below. A missing "lighterGreen" resource
                    // makes the indexer throw; the outer catch then logs it and the ticket text
                    // stays unset.
                    Label pnr = new Label
                    {
                        Text = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR,
                        TextColor = (Color)Xamarin.Forms.Application.Current.Resources["lighterGreen"],
                    };
                    this.ViewModel.TicketInfoWithPNR = DallaVex.Shared.Resources.BookingReference;
                    this.ViewModel.TicketInfoWithArrivalAirport = DallaVex.Shared.Resources.TicketInfoWithArrivalAirport;
                    // As in the ancillary branch, multi-city uses the first segment's arrival
                    // airport. The PNR fills {1} in both cases.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                    {
                        this.ViewModel.TicketInfoWithArrivalAirport = this.ViewModel.TicketInfoWithArrivalAirport.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport?.AirportName);
                        this.ViewModel.TicketInfoWithArrivalAirport = this.ViewModel.TicketInfoWithArrivalAirport.Replace("{1}", pnr?.Text);
                    }
                    else
                    {
                        this.ViewModel.TicketInfoWithArrivalAirport = this.ViewModel.TicketInfoWithArrivalAirport.Replace("{0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault()?.ArrivalAirport?.AirportName);
                        this.ViewModel.TicketInfoWithArrivalAirport = this.ViewModel.TicketInfoWithArrivalAirport.Replace("{1}", pnr?.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log key is the full type name followed by the short type name.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private void BtnCopyClickAsync(object sender, EventArgs e)
        {
            // The clipboard work runs on the main thread. The toast is shown only when the
            // clipboard reports text after the copy request; the text read back is not used.
            Device.BeginInvokeOnMainThread(async () =>
            {
                Xamarin.Essentials.Clipboard.SetTextAsync(this.ViewModel.PNR);
                if (Xamarin.Essentials.Clipboard.HasText)
                {
                    await Xamarin.Essentials.Clipboard.GetTextAsync();
                    DallaVex.Shared.Resources.PNRIsCopied.ToToast();
                }
            });
        }

        /// <summary>
        /// The sender must be a View. The press effect scales it to 0.9 over 50 ms, waits 50 ms,
        /// and scales it back to 1 over 50 ms. The view-model action starts only after this roughly
        /// 150 ms animation.
        /// </summary>
        private async void AddFrequentFlyerNumberTapped(object sender, EventArgs e)
        {
            View frame = sender as View;
            TouchEffect.SetColor(frame, Color.WhiteSmoke);
            await frame.ScaleTo(.9, 50, Easing.Linear);
            await Task.Delay(50);
            await frame.ScaleTo(1, 50, Easing.Linear);
            this.ViewModel.AddFrequentFlyerNumber_ButtonClicked();
        }

        /// <summary>
        /// Uses the same roughly 150 ms press animation before the view-model call.
        /// </summary>
        private async void UpdateMealTapped(object sender, EventArgs e)
        {
            View frame = sender as View;
            TouchEffect.SetColor(frame, Color.WhiteSmoke);
            await frame.ScaleTo(.9, 50, Easing.Linear);
            await Task.Delay(50);
            await frame.ScaleTo(1, 50, Easing.Linear);
            this.ViewModel.UpdateMealButton_Clicked();
        }

        /// <summary>
        /// The view-model task is awaited, so this handler finishes only after the seat change flow
        /// completes.
        /// </summary>
        private async void ChangeSeatTapped(object sender, EventArgs e)
        {
            View frame = sender as View;
            TouchEffect.SetColor(frame, Color.WhiteSmoke);
            await frame.ScaleTo(.9, 50, Easing.Linear);
            await Task.Delay(50);
            await frame.ScaleTo(1, 50, Easing.Linear);
            await this.ViewModel.ChangeSeatButton_Clicked();
        }

        /// <summary>
        /// Like the seat handler, this awaits the view-model task after the press animation.
        /// </summary>
        private async void AddAncillaryTapped(object sender, EventArgs e)
        {
            View frame = sender as View;
            TouchEffect.SetColor(frame, Color.WhiteSmoke);
            await frame.ScaleTo(.9, 50, Easing.Linear);
            await Task.Delay(50);
            await frame.ScaleTo(1, 50, Easing.Linear);
            await this.ViewModel.AddAncillaryButton_Clicked();
        }

        /// <summary>
        /// Clearing SelectedItem removes the row highlight, so the same row can raise a tap again.
        /// </summary>
        private void BookingConfirmationListTapped(object sender, ItemTappedEventArgs e)
        {
            this.confirmationPageListView.SelectedItem = null;
        }

        /// <summary>
        /// Clears bookingPageListView's selection the same way, whichever list raised the tap.
        /// </summary>
        private void TicketConfirmationListTapped(object sender, ItemTappedEventArgs e)
        {
            this.bookingPageListView.SelectedItem = null;
        }
    }

    /// <summary>
    /// Closes the generic base over TicketConfirmationViewModel, which gives the partial page its
    /// typed ViewModel property.
    /// </summary>
    public class TicketConfirmationPageXaml : BaseContentPage<TicketConfirmationViewModel>
    {
    }
}
