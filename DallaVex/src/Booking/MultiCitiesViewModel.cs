/*
 * Rebuilds the list of multi-city legs from the flight details shared in BookingGlobalVariables.
 * It then sets the flags the page binds to: whether legs can be removed, whether more can be
 * added, and whether the search can continue. The page runs PrepareViewModelCommand to load.
 * TravelRestriction then writes the trip type and leg index into the same shared details and
 * pushes the availability page for the first leg.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The legs of a multi-city search (two to six); continuing searches the first leg.
    /// </summary>
    public class MultiCitiesViewModel : BaseViewModel
    {
        /// <summary>
        /// The collection is created once and cleared on each load, so bindings keep the same
        /// instance.
        /// </summary>
        ObservableCollection<Destination> multiCities = new ObservableCollection<Destination>();
        public ObservableCollection<Destination> MultiCities
        {
            get => multiCities;
            set => SetPropertyChanged(ref multiCities, value, nameof(MultiCities));
        }

        /// <summary>
        /// Id of the next leg added.
        /// </summary>
        public int FlightId { get; set; } = 1;

        /// <summary>
        /// The value starts at today. PrepareViewModel only ever raises it, moving it forward as
        /// later legs are read.
        /// </summary>
        DateTime minimumDepartureDate = DateTime.Today;
        /// <summary>
        /// A leg cannot leave before the latest leg already chosen.
        /// </summary>
        public DateTime MinimumDepartureDate
        {
            get => minimumDepartureDate;
            set => SetPropertyChanged(ref minimumDepartureDate, value, nameof(MinimumDepartureDate));
        }

        bool canAddDestination = true;
        public bool CanAddDestination
        {
            get => canAddDestination;
            set => SetPropertyChanged(ref canAddDestination, value, nameof(CanAddDestination));
        }

        bool canContinue;
        public bool CanContinue
        {
            get => canContinue;
            set => SetPropertyChanged(ref canContinue, value, nameof(CanContinue));
        }

        public ICommand PrepareViewModelCommand { get; }

        public MultiCitiesViewModel()
        {
            PrepareViewModelCommand = new Command(PrepareViewModel);
        }

        /// <summary>
        /// Lists the legs of the multi-city search kept in the shared flight details, so a recent
        /// search is offered again.
        /// </summary>
        void PrepareViewModel()
        {
            try
            {
                // FlightId is not reset here, so each reload continues numbering where the last
                // one stopped. Two legs get ids 1 and 2, and a reload gives them 3 and 4.
                MultiCities.Clear();
                var segments = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments;
                if (segments != null)
                {
                    // Null segments and legs whose departure day is before today are skipped. A
                    // leg leaving today is kept, because only the date part is compared.
                    foreach (var segment in segments.Where(s => s != null && s.DepartureDate.Date >= DateTime.Today))
                    {
                        // Departure and Arrival show the short name with the code in brackets. A
                        // null airport formats as " ()", since null arguments print as empty text.
                        MultiCities.Add(new Destination
                        {
                            Id = FlightId++,
                            DepartureAirport = segment.DepartureAirport,
                            ArrivalAirport = segment.ArrivalAirport,
                            Departure = string.Format("{0} ({1})", segment.DepartureAirport?.AirportShortName, segment.DepartureAirport?.AirportCode),
                            Arrival = string.Format("{0} ({1})", segment.ArrivalAirport?.AirportShortName, segment.ArrivalAirport?.AirportCode),
                            DepartureDate = segment.DepartureDate.ToString("dd MMMM yyyy", DallaVex.Shared.Resources.Culture),
                            DepartureDateTime = segment.DepartureDate,
                            FlightNumber = segment.FlightNumber,
                            multicityIdentifiers = segment.Id,
                        });
                        // The full departure time is compared, so the minimum ends on the latest
                        // leg's date and time. For example, legs two days and nine days out leave
                        // it at nine days out.
                        if (segment.DepartureDate > MinimumDepartureDate)
                            MinimumDepartureDate = segment.DepartureDate;
                    }
                }
                // With exactly two legs none can be removed, which keeps the two-leg minimum.
                // Three or more legs make every leg removable.
                foreach (var item in MultiCities)
                    item.CanRemove = MultiCities.Count > 2;
                // Six is the cap: five legs still allow adding and six do not. Continuing needs at
                // least two legs.
                CanAddDestination = MultiCities.Count < 6;
                CanContinue = MultiCities.Count >= 2;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Multi-city trips skip the travel-restriction check (as on the booking page) and go on
        /// to the first leg's flights.
        /// </summary>
        public async Task TravelRestriction()
        {
            try
            {
                var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                // Index 0 marks the first leg as current in the shared details before the page for
                // it is pushed.
                details.TripType = TripType.MultiCities;
                details.MultiCityCurrentFlightIndex = 0;
                var page = new MultiCityFlightAvailabilityPage(1, null, 0);
                page.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushAsync(page);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
            }
        }
    }
}
