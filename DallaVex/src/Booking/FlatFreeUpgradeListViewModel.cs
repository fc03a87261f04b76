/*
 * Turns an upgrade-offer answer into list rows and buys the chosen one. GetUpgradeOfferResponse
 * must be set before PrepareListView, which makes one row per travel-part offer. The same response
 * later supplies the cookie data for the add request and is handed to the login page. Selecting a
 * row goes through status, login and connectivity checks before AddUpgradeOffers is called. Only a
 * successful operation leads to the payment page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// View model of the flat-fee upgrade list: one row per upgrade offer and travel part of the
    /// GetUpgradeOffers answer; choosing a row adds that offer (AddUpgradeOffers) and opens the
    /// miles payment page. A guest is asked to log in first, since the upgrade is paid with miles.
    /// </summary>
    public class FlatFreeUpgradeListViewModel : BaseViewModel
    {
        public GetUpgradeOfferResponse GetUpgradeOfferResponse { get; set; }

        public ICommand ItemSelectedCommand { get; set; }

        private ObservableCollection<FlatFreeUpgradeItem> flatFreeUpgradeList;
        public ObservableCollection<FlatFreeUpgradeItem> FlatFreeUpgradeList
        {
            get
            {
                return flatFreeUpgradeList;
            }
            set
            {
                flatFreeUpgradeList = value;
                // Raises the change notice on every set, so assigning a new list refreshes the
                // bound view.
                SetPropertyChanged(nameof(FlatFreeUpgradeList));
            }
        }

        public FlatFreeUpgradeListViewModel()
        {
            FlatFreeUpgradeList = new ObservableCollection<FlatFreeUpgradeItem>();
            // Anything that is not a FlatFreeUpgradeItem arrives as null and is ignored by the
            // selection method.
            ItemSelectedCommand = new Command<object>(async (item) => await UpgradeItem_Selected(item as FlatFreeUpgradeItem));
        }

        public void PrepareListView()
        {
            try
            {
                var list = new ObservableCollection<FlatFreeUpgradeItem>();
                // A null response or offer list gives an empty list, and an offer without
                // travel-part offers adds no rows.
                foreach (var offer in GetUpgradeOfferResponse?.upgradeOffers ?? new List<UpgradeOffer>())
                {
                    foreach (var partOffer in offer.travelPartUpgradeOffers ?? new List<TravelPartUpgradeOffer>())
                    {
                        var part = partOffer.travelPart;
                        if (part == null)
                        {
                            continue;
                        }
                        // Miles are the sum of every FFCURRENCY amount across the nested
                        // alternatives. Alternatives [[20000 FFCURRENCY, 150 other], [5000
                        // FFCURRENCY]] give 25000, and a missing total price gives 0.
                        var miles = partOffer.totalPrice?.alternatives?.SelectMany(a => a).Where(a => a.currency == "FFCURRENCY").Sum(a => a.amount) ?? 0;
                        // The flight number comes from the first segment, else from the travel
                        // part itself, else it stays empty.
                        var flight = part.segments?.FirstOrDefault()?.flight ?? part.flight;
                        var available = string.Equals(partOffer.status, "AVAILABLE", StringComparison.OrdinalIgnoreCase);
                        list.Add(new FlatFreeUpgradeItem
                        {
                            Id = part.@ref,
                            Origin = part.origin,
                            Destination = part.destination,
                            DepartureAirport = part.origin,
                            ArrivalAirport = part.destination,
                            FlightNumber = flight != null ? flight.airlineCode + flight.flightNumber : string.Empty,
                            DepartureDate = part.departure.ToString("ddd, dd MMM yyyy"),
                            departure_date = part.departure.ToString("yyyy-MM-ddTHH:mm:ss"),
                            departure_DateTime = part.departure,
                            Miles = miles,
                            MilePrice = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(miles)) + " " + Resources.Miles,
                            CabinClass = offer.cabinClass,
                            Code = offer.code,
                            Status = partOffer.status,
                            StatusLabel = available ? string.Empty : partOffer.status,
                            IsBrandSelected = partOffer.selected,
                        });
                    }
                }
                FlatFreeUpgradeList = list;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName, this.GetType().Name);
            }
        }

        /// <summary>
        /// Adds the chosen offer to the booking and opens the payment page with the answer.
        /// </summary>
        public async Task UpgradeItem_Selected(FlatFreeUpgradeItem item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }
                // Rows that are not AVAILABLE, compared without case, only show their status label
                // and go no further.
                if (!string.Equals(item.Status, "AVAILABLE", StringComparison.OrdinalIgnoreCase))
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(item.StatusLabel);
                    return;
                }
                // A user with no flyer ID, no login type, or the withOutLogin type counts as a
                // guest. After a successful login, the callback runs this method again with the
                // same item, so every check is repeated.
                if (string.IsNullOrEmpty(Settings.Current.FlyerID) || Settings.Current.LoginType == null || Settings.Current.LoginType == Enum.GetName(typeof(LoginType), LoginType.withOutLogin))
                {
                    await PageService.GetPageServiceInstance.OnPushAsync(new LoginPage(false, async (loggedIn) => { if (loggedIn) await UpgradeItem_Selected(item); }, false, true, GetUpgradeOfferResponse));
                    return;
                }
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                // The HUD object is disposed when the block ends, also when the request throws.
                using (new HUD())
                {
                    // Exactly one operation is sent, for the chosen travel part as a Segment, and
                    // the same list is passed on to the payment page.
                    var operations = new List<UpgradeOfferOperation>
                    {
                        new UpgradeOfferOperation
                        {
                            code = item.Code,
                            offerSelected = true,
                            Miles = item.Miles,
                            CabinClass = item.CabinClass,
                            selectedTravelPart = new SelectedTravelPart1 { id = item.Id, origin = item.DepartureAirport, destination = item.ArrivalAirport, departure = item.departure_date, type = "Segment" },
                        }
                    };
                    // The cookie data of the offer answer is reused here; it is null if that
                    // answer is missing.
                    var request = new AddUpgradeOfferRequest { upgradeOfferOperations = operations, CookieSabreDataRequest = GetUpgradeOfferResponse?.cookieSabreDataRequest };

                    IFlatFreeUpgradeService flatFreeUpgradeService = new FlatFreeUpgradeService(new ApiFlatFreeUpgradeService(Keys.MicroServiceUrl));
                    var response = await flatFreeUpgradeService.AddUpgradeOffersAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");

                    // No answer or no StatusAPI gives the null-value message. Success needs at
                    // least one successful operation result; otherwise the service message, API
                    // message or generic error is shown, in that order.
                    if (response?.StatusAPI == null)
                    {
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                    else if (response.upgradeOfferOperationResults?.Any(r => r.successful) == true)
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new FlatFreeUpgradePaymentPage(operations, response));
                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(response.Message ?? response.MessageAPI ?? Resources.ErrorHasOccuredPleaseTryAgain);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName, this.GetType().Name);
            }
        }
    }
}
