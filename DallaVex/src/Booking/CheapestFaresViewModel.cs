/*
 * Fills an observable list with the lowest fares from the home airport saved in Settings, and sets
 * a message when there are none. LoadCheapestFaresList turns the saved filter settings into a
 * request, calls the service, and refills the list in place. Message is cleared on success and
 * otherwise takes the API's message or a generic error. The work runs inside a Busy scope on this
 * view model, which is disposed when the load ends, even on failure.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// The cheapest fares from the chosen home airport (LowestFare/Search), one card a destination
    /// with its lowest fare, for the class, trip way and return range chosen in the filters.
    /// </summary>
    public class CheapestFaresViewModel : BaseViewModel
    {
        readonly ICheapestFaresService cheapestFaresService;

        public CheapestFaresViewModel()
        {
            cheapestFaresService = new CheapestFaresService(new CheapestFaresApiService());
        }

        /// <summary>
        /// The collection is never replaced, only cleared and refilled, so bindings keep the same
        /// instance.
        /// </summary>
        public ObservableCollection<LowestFareSearchOD> CheapestFaresList { get; } = new ObservableCollection<LowestFareSearchOD>();

        string message;
        public string Message
        {
            get => message;
            set => SetPropertyChanged(ref message, value, nameof(Message));
        }

        public async Task LoadCheapestFaresList()
        {
            try
            {
                using (new Busy(this))
                {
                    // An empty saved home airport is replaced by a fixed code and written back to
                    // Settings, so later loads use that code as well.
                    if (string.IsNullOrEmpty(Settings.Current.TopDestinationAirportCode))
                        Settings.Current.TopDestinationAirportCode = "ADD";
                    // A class setting of "1" maps to 1, and anything else, including empty, maps
                    // to 2. An empty return range becomes 0, while a non-numeric one makes Convert
                    // throw into the catch. "oneway" in any letter case gives a one-way trip; any
                    // other value gives a round trip.
                    var request = new LowestFareSearchRequest()
                    {
                        cabinClass = Settings.Current.ChooseFlightClass == "1" ? 1 : 2,
                        ReturnDateRange = Convert.ToInt32(string.IsNullOrEmpty(Settings.Current.DefaultReturnDateRange) ? "0" : Settings.Current.DefaultReturnDateRange, CultureInfo.InvariantCulture),
                        Airport = Settings.Current.TopDestinationAirportCode,
                        TripType = string.Equals(Settings.Current.ChooseFlightWay, "oneway", StringComparison.OrdinalIgnoreCase) ? TripType.OneWay : TripType.RoundTrip
                    };
                    var response = await cheapestFaresService.GetAllCheapestFares(Fusillade.Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                    // The list is cleared only after an answer arrives, so the old cards stay
                    // visible while waiting. If the call throws, the list is left untouched.
                    CheapestFaresList.Clear();
                    // Success needs the exact upper-case status. A success without a fare list
                    // falls through to the error message.
                    if (response?.StatusAPI == "SUCCESS" && response.lowestFareSearches != null)
                    {
                        foreach (var fare in response.lowestFareSearches)
                            CheapestFaresList.Add(fare);
                        Message = null;
                    }
                    else
                    {
                        Message = !string.IsNullOrEmpty(response?.MessageAPI) ? response.MessageAPI : DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
