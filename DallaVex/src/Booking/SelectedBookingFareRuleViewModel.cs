/*
 * Fetches the segment fare rules for the current session and flattens them into name/value rows.
 * PrepareViewModel picks the booking or the exchange service and sends the session cookies held in
 * SabreCookieGlobalVariables. It then builds a new row collection that replaces SegmentFareRules
 * in one assignment. IsFromBooking must be set before the command runs, and the Arabic subclass
 * sets it before loading.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The fare rules of the flights in the current session, one row per rule of each segment's
    /// fare basis: from the booking service while booking, from the exchange service otherwise.
    /// </summary>
    public class SelectedBookingFareRuleViewModel : BaseViewModel
    {
        private ObservableCollection<CompareFare> segmentFareRules;

        public ObservableCollection<CompareFare> SegmentFareRules
        {
            get { return segmentFareRules; }
            set { SetPropertyChanged(ref segmentFareRules, value); }
        }

        /// <summary>
        /// This is read on each PrepareViewModel call, so it must be set before
        /// OnPrepareViewModelCommand runs.
        /// </summary>
        public bool IsFromBooking { get; set; }

        public ICommand OnPrepareViewModelCommand { get; private set; }

        public SelectedBookingFareRuleViewModel()
        {
            SegmentFareRules = new ObservableCollection<CompareFare>();
            OnPrepareViewModelCommand = new Command(async () => await PrepareViewModel());
        }

        public async Task PrepareViewModel()
        {
            try
            {
                SegmentFareRuleResponse response;
                var request = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies };
                // The HUD object is disposed when the call returns, before the rows are built.
                using (new HUD())
                {
                    // The booking service is used only when IsFromBooking is true and the selected
                    // flight is not an exchange flight. A null selection counts as not an exchange
                    // flight, since null is not equal to true. Every other case calls the exchange
                    // service.
                    if (IsFromBooking && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.IsExchangeFlight != true)
                        response = await new BookingService(new ApiBookingService()).GetSegmentFareRulesAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    else
                        response = await new ExchangeService(new ApiExchangeService()).GetSegmentFareRuleAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                }
                // The rows are built in a separate collection and assigned once, so the binding
                // gets one change instead of one notice per row.
                var rows = new ObservableCollection<CompareFare>();
                if (response?.segmentFareRules != null)
                {
                    foreach (var segmentRule in response.segmentFareRules)
                    {
                        // All segment keys of the rule are joined. Example: keys A-B and B-C give
                        // "A-B, B-C", and no keys give an empty route.
                        var route = string.Join(", ", segmentRule.segmentKeys?.Select(k => k.origin + "-" + k.destination) ?? Enumerable.Empty<string>());
                        foreach (var rule in segmentRule.fareBasisRules?.fareRules ?? Enumerable.Empty<FareRuleSegment>())
                        {
                            // The row name is the route, the fare basis in brackets, then the rule
                            // category, e.g. "A-B, B-C (X) C". The value is the rule text.
                            rows.Add(new CompareFare { Name = $"{route} ({segmentRule.fareBasisRules.fareBasis}) {rule.category}", Value = rule.ruleText });
                        }
                    }
                }
                SegmentFareRules = rows;
                // When no rows come out, the service's message is shown as an error toast, or a
                // general error text if no response came back.
                if (rows.Count == 0)
                {
                    (response?.MessageAPI ?? Resources.ErrorHasOccuredPleaseTryAgain).ToToast(ToastNotificationType.Error);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }
    }

    /// <summary>
    /// The fare rules page shown in Arabic: the same rules, loaded when the page is made.
    /// </summary>
    public class FareRuleForArabicViewmodel : SelectedBookingFareRuleViewModel
    {
        /// <summary>
        /// IsFromBooking is set before the command runs, so the first load already takes the
        /// booking path. The load starts from the constructor and is not awaited.
        /// </summary>
        public FareRuleForArabicViewmodel()
        {
            IsFromBooking = true;
            OnPrepareViewModelCommand.Execute(null);
        }
    }
}
