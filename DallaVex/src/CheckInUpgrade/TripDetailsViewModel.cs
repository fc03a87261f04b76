/*
 * Builds the check-in trip summary from the first passenger's itinerary in the shared check-in
 * state. It sets the trip's origin, its destination and a formatted first departure date, then
 * fills SelectedFlightList with one row per flight leg, taken only from segments whose
 * Eligibilities is null. The view drives it through three commands: one loads the data, one
 * toggles a row open or shut, and one asks before leaving check-in. Each action returns at once if
 * IsBusy is already set, and otherwise runs inside a Busy scope.
 */
using DallaVex.Shared;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    public class TripDetailsViewModel : BaseViewModel
    {
        IAirportService _iAirportService;

        private ObservableCollection<SelectedFlightDetailViewModel> _selectedFlightList;
        public ObservableCollection<SelectedFlightDetailViewModel> SelectedFlightList
        {
            get { return _selectedFlightList; }
            set { SetPropertyChanged(ref _selectedFlightList, value); }
        }

        private string _origin;

        public string Origin
        {
            get { return _origin; }
            set { SetPropertyChanged(ref _origin, value); }
        }
        private string _destination;

        public string Destination
        {
            get { return _destination; }
            set { SetPropertyChanged(ref _destination, value); }
        }
        private string _flightDate;

        public string FlightDate
        {
            get { return _flightDate; }
            set { SetPropertyChanged(ref _flightDate, value); }
        }
        private int _numberOfStop;

        public int NumberOfStop
        {
            get { return _numberOfStop; }
            set { SetPropertyChanged(ref _numberOfStop, value); }
        }
        private string _stops;

        public string Stops
        {
            get { return _stops; }
            set { SetPropertyChanged(ref _stops, value); }
        }

        public ICommand CollapseAndExpandSelectedCommand { get; private set; }
        public ICommand PrepareOutboundAndReturnFlightDetailCommand { get; private set; }

        public ICommand CloseButtonCommand { get; private set; }

        /// <summary>
        /// Falls back to an AirportService over an ApiService at Keys.MicroServiceUrl when given
        /// null. The commands are assigned only in the parameterless constructor, which chains here
        /// with null.
        /// </summary>
        public TripDetailsViewModel(IAirportService iAirportService)
        {
            var _apiService = new ApiService(Keys.MicroServiceUrl);

            _iAirportService = iAirportService ?? new AirportService(_apiService);
        }
        /// <summary>
        /// Shows a yes/no alert. A No leaves the page as it is, and a Yes pops the navigation stack
        /// to its root. The early return still sits inside the using block, so the Busy scope is
        /// disposed on both paths.
        /// </summary>
        async void CloseButton_Clicked()
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                var isOk = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThisCheckIn, null, Resources.Yes, Resources.No);
                if (!isOk)
                    return;

                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }

        public TripDetailsViewModel() : this(null)
        {
            CollapseAndExpandSelectedCommand = new Command<SelectedFlightDetailViewModel>((vm) => CollapseAndExpandSelected(vm));
            PrepareOutboundAndReturnFlightDetailCommand = new Command(async () => await PrepareOutboundAndReturnFlightDetail());
            CloseButtonCommand = new Command(() => CloseButton_Clicked());
        }

        public async Task PrepareOutboundAndReturnFlightDetail()
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                // Takes the first passenger, the first itinerary part, its first segment with null
                // Eligibilities and that segment's first leg. It parses DepartureTime with the
                // invariant culture and formats it as "ddd, dd MMM yyyy" in Resources.Culture.
                FlightDate = Convert.ToDateTime(CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.FirstOrDefault().itinerary.ItineraryPart.FirstOrDefault().Segment.Where(seg => seg.Eligibilities == null).FirstOrDefault().FlightDetail.FirstOrDefault().DepartureTime, CultureInfo.InvariantCulture).ToString("ddd, dd MMM yyyy", Resources.Culture);
                Origin = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.FirstOrDefault().itinerary.ItineraryPart.FirstOrDefault().Segment.Where(seg => seg.Eligibilities == null).FirstOrDefault().FlightDetail.FirstOrDefault().DepartureAirport;
                // Uses the last itinerary part, its last eligible segment and that segment's last
                // leg. For a return trip, this is where the final leg lands, not the outbound
                // turnaround point.
                Destination = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.FirstOrDefault().itinerary.ItineraryPart.LastOrDefault().Segment.Where(seg => seg.Eligibilities == null).LastOrDefault().FlightDetail.LastOrDefault().ArrivalAirport;
                // A new collection is built on every load, so calling this again replaces the rows
                // instead of adding duplicates.
                SelectedFlightList = new ObservableCollection<SelectedFlightDetailViewModel>();
                // Numbering runs on across all itinerary parts. If the outbound part has two legs,
                // they get 1 and 2, and the first return leg gets 3.
                int index = 1;

                // All serves here only as a loop: the lambda returns true, so every itinerary part
                // is visited. The ?. guards CheckInInfo only on this line, since the lines above
                // already dereference it.
                CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo?.PassengerInformationList.FirstOrDefault().itinerary.ItineraryPart.All(itineraryParts =>
                {
                    foreach (var s in itineraryParts.Segment)
                    {
                        // Uses the same filter as the header fields, so segments that carry
                        // Eligibilities never produce rows.
                        if (s.Eligibilities == null)
                        {
                            foreach (var flightDetail in s.FlightDetail)
                            {

                                // An empty DepartureTime gives DateTime.MinValue and an empty time
                                // string, but ArrivalTime is always parsed. Times format as
                                // "HH:mm", so 14:05 shows as "14:05". NumberOfTotalSectors counts
                                // eligible segments in the first itinerary part only, and every
                                // row gets that same value.
                                SelectedFlightList.Add(new SelectedFlightDetailViewModel
                                {
                                    FlightNumber = flightDetail.OperatingAirline + flightDetail.FlightNumber,
                                    Origin = flightDetail.DepartureAirport,
                                    Destination = flightDetail.ArrivalAirport,
                                    FlightDate = !string.IsNullOrEmpty(flightDetail.DepartureTime) ? Convert.ToDateTime(flightDetail.DepartureTime, CultureInfo.InvariantCulture) : DateTime.MinValue,
                                    DepartureTime = !string.IsNullOrEmpty(flightDetail.DepartureTime) ? Convert.ToDateTime(flightDetail.DepartureTime, CultureInfo.InvariantCulture).ToString("HH:mm", CultureInfo.InvariantCulture) : "",
                                    ArrivalTime = Convert.ToDateTime(flightDetail.ArrivalTime, CultureInfo.InvariantCulture).ToString("HH:mm", CultureInfo.InvariantCulture),
                                    DepartureAirport = flightDetail.DepartureAirport + ": " + flightDetail.departureAirportName,
                                    ArrivalAirport = flightDetail.ArrivalAirport + ": " + flightDetail.arrivalAirportName,
                                    Class = s.CabinText,
                                    IsCollapsed = true,
                                    IsExpanded = false,
                                    NumberOfTotalSectors = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.FirstOrDefault().itinerary.ItineraryPart.FirstOrDefault().Segment.Where(seg => seg.Eligibilities == null).ToList().Count,
                                    SerialNumber = index++
                                });
                            }
                        }
                    }

                    // Returning false here would stop All after the current itinerary part and
                    // drop the legs of the remaining parts.
                    return true;
                });
            }

            return;
        }

        public void CollapseAndExpandSelected(SelectedFlightDetailViewModel selectedFlightDetail)
        {
            if (IsBusy) return;
            using (new Busy(this))
            {
                // Rows start with IsCollapsed true and IsExpanded false. Flipping both flags
                // together keeps them opposite to each other.
                var index = SelectedFlightList.IndexOf(selectedFlightDetail);
                SelectedFlightList[index].IsExpanded = !SelectedFlightList[index].IsExpanded;
                SelectedFlightList[index].IsCollapsed = !SelectedFlightList[index].IsCollapsed;
            }
        }
    }
}
