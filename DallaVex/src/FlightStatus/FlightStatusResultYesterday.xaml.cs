/*
 * Builds the yesterday flight-status result page from either a flight-number response or a route
 * response, reducing each group of flight segments to one summary row with a combined status, city
 * names, stop list and track or untrack label. Both constructors hide the navigation bar, set the
 * tab icon on iOS, then start an async void initializer that is not awaited, so the constructor
 * returns before the ViewModel lists are filled. The route initializer fills
 * FlightDetailViewModelListByRoute and the flight-number initializer fills
 * FlightDetailViewModelListByFlightNumber; both publish summaries through FlightStatusSummaryList.
 * Tapping a summary gathers every row sharing its flightGroupId and pushes a detail page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.FlightStatus
{
    public partial class FlightStatusResultYesterday : FlightStatusResultYesterdayXaml
    {
        /// <summary>
        /// Page for a search by flight number; when the response is null no initializer runs and
        /// the ViewModel lists are left as they were.
        /// </summary>
        public FlightStatusResultYesterday(FlightStatusResponse FlightListYesterday)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "day.png";
            }
            if (FlightListYesterday != null)
            {
                InitilalizeFlightStatusViewModelByFlightNumber(FlightListYesterday);
            }
        }

        /// <summary>
        /// Page for a search by route; destination is the searched arrival code, used later to pick
        /// the arrival city shown on every summary row.
        /// </summary>
        public FlightStatusResultYesterday(DayRouteFlightStatusResponse RoutetListYesterday,string destination)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "day.png";
            }
            if (RoutetListYesterday != null)
            {
                InitilalizeFlightStatusViewModelByRoute(RoutetListYesterday,destination);
            }
        }
        /// <summary>
        /// Each route in the response becomes one group: all its segment rows get the route's index
        /// as flightGroupId, then the first row of each group carries a FlightStatusSummery that
        /// receives the stop list, cities, last arrival time, combined status and tracking label.
        /// </summary>
        public async void InitilalizeFlightStatusViewModelByRoute(DayRouteFlightStatusResponse RoutetListYesterday, string destination)
        {
            try
            {
            FlightDetailViewModel FDVM = new FlightDetailViewModel();
            this.ViewModel.FlightDetailViewModelListByRoute = new List<FlightDetailViewModel>();
            // Starts as true and is cleared only when at least one summary row is produced, so an
            // empty or failing response leaves the no-info state showing.
            ViewModel.NoRouteInfoAvaiable = true;

            if (RoutetListYesterday != null)
            {
                // Only the first route's first segment is checked for flights here; later segments
                // with null flights are skipped by the inner check instead.
                if (RoutetListYesterday.RouteFlightStatusResponses?.Count > 0 && RoutetListYesterday.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.flights?.Count > 0)
                {
                    // legCount numbers the routes in response order, so route 0 gives
                    // flightGroupId 0, route 1 gives 1, and so on.
                    var legCount = 0;
                    foreach (var route in RoutetListYesterday.RouteFlightStatusResponses)
                    {
                        var count = 0;
                        var totalIteration = 0;
                        List<string> airportCodes = new List<string>();
                        foreach (var segments in route.SegmentFlightStatusResponses)
                        {
                            if (segments.flights != null)
                            {
                                // count is the number of flights across all segments of this
                                // route, so the number of stops shown is count - 1.
                                count += segments.flights.Count();
                                foreach (var flight in segments.flights)
                                {
                                    airportCodes.Add(flight.arrivalInfo.airportCode);
                                    totalIteration++;
                                }
                                // Rows built from one segment are tagged with the route's id on
                                // both the row and its summary, which is what later groups
                                // segments of the same route together.
                                foreach (var FlightGroup in FDVM.CreateFlightStatusObservableCollection(segments))
                                {
                                    FlightGroup.flightGroupId = legCount;
                                    // summery
                                    FlightGroup.FlightStatusSummery.flightGroupId = legCount;
                                    FlightGroup.SearchType = "Route";
                                    FlightGroup.FlightStatusSummery.SearchType = "Route";
                                    this.ViewModel.FlightDetailViewModelListByRoute.Add(FlightGroup);
                                }
                            }
                        }
                        // Example: flights A to B, B to C, C to D give count 3 and airportCodes
                        // B,C,D; the last code, the final arrival, is removed, giving "2 Stops:
                        // B,C". A direct route with count 1 gets no FlightDescription here.
                        if (count > 1)
                        {
                            if (airportCodes.Count > totalIteration - 1)
                            {
                                airportCodes.RemoveAt(--totalIteration);
                            }
                            var codes = string.Join(",", airportCodes.ToArray());
                            codes = $"{count - 1} {Shared.Resources.Stops}: {codes}";
                            // The stop text is written to the summary of every row in this route's
                            // group, so whichever row is picked as the group's first carries it.
                            foreach (var flight in this.ViewModel.FlightDetailViewModelListByRoute.Where(f => f.FlightStatusSummery.flightGroupId == legCount))
                            {
                                flight.FlightStatusSummery.FlightDescription = codes;
                            }
                        }
                        legCount++;
                    }
                }
            }

            List<FlightDetailViewModel> flights = new List<FlightDetailViewModel>();
            // The user's tracked flights, one inner list per tracked journey; they are used only
            // to switch the label to untrack.
            List<List<FlightDetailViewModel>> legs = await new MyFlightStatus().GetMyFlightStatusAsync();
            // GroupBy keeps the first row of each flightGroupId, and that row's
            // FlightStatusSummery becomes the displayed summary.
            var FlightlistDay = this.ViewModel.FlightDetailViewModelListByRoute.ToList().GroupBy(grp => grp.flightGroupId).Select(x => x.FirstOrDefault()).ToList();
            // Arrival city comes from the first row whose destination equals the searched code; if
            // none matches it is null for every summary.
            var destinationCity = this.ViewModel.FlightDetailViewModelListByRoute.Where(f => f.destination == destination).Select(f=>f.ArrivalAirportCity).FirstOrDefault();
            foreach (var flight in FlightlistDay)
            {
                flight.FlightStatusSummery.destination = destination;
                flight.FlightStatusSummery.ArrivalAirportCity = destinationCity;
                // Adding indivudial segments departure, arrival and date
                flight.FlightStatusSummery.DepartureAirportCity = this.ViewModel.FlightDetailViewModelListByRoute.Where(f => f.origin == flight.FlightStatusSummery.origin).Select(f => f.DepartureAirportCity).FirstOrDefault();
                // Arrival time is taken from the group's last row, i.e. the final segment's
                // arrival.
                flight.FlightStatusSummery.arrivalTime = this.ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.arrivalTime).LastOrDefault();
                // Setting status for all flights
                var searchedGroup = this.ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId);
                // Statuses are compared as enum-name strings, case-sensitively here. First segment
                // ARRIVED or IN_ROUTE with last NOT_DEPARTED, IN_ROUTE or NO_ARRIVAL_INFO means
                // the journey is partly flown; e.g. leg 1 ARRIVED and leg 2 NOT_DEPARTED gives
                // IN_ROUTE.
                if (((searchedGroup?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED)) ||
                    searchedGroup?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE)) &&
                    ((searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)) ||
                    (searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE)) ||
                    searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO)))
                {
                    flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE).ToString();
                    flight.FlightStatusSummery.generalStatus = Shared.Resources.IN_ROUTE.ToUpper();
                }
                else if ((searchedGroup?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)) ||
                    (searchedGroup?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO) &&
                    searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)))
                {
                    // Reached when the first segment is NOT_DEPARTED (whatever the last is), or
                    // the first has NO_TAKEOFF_INFO and the last is NOT_DEPARTED.
                    flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED).ToString();
                    flight.FlightStatusSummery.generalStatus = Shared.Resources.NOT_DEPARTED.ToUpper();
                }
                else if ((searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED)))
                {
                    // Only reached when the earlier rules failed, so a group whose first segment
                    // is NOT_DEPARTED and last ARRIVED stays NOT_DEPARTED in this method.
                    flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED).ToString();
                    flight.FlightStatusSummery.generalStatus = Shared.Resources.Arrived.ToUpper();
                }

                else
                {
                    // Any other combination copies the last segment's status text and name
                    // unchanged; both are null for an empty group.
                    flight.FlightStatusSummery.generalStatus = searchedGroup?.LastOrDefault()?.generalStatus;
                    flight.FlightStatusSummery.generalStatusEnum = searchedGroup?.LastOrDefault()?.generalStatusEnum;
                }

                // show tracking button if not arrived
                if (flight?.FlightStatusSummery?.generalStatusEnum == null ||
                    string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase)
                     || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase)
                     || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase)
                     || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase))
                {
                    // Tracking is hidden when the combined status is null, ARRIVED,
                    // NO_TAKEOFF_INFO, ERROR or NO_ARRIVAL_INFO, matched ignoring case.
                    flight.FlightStatusSummery.TrackingIsVisible = false;
                    flight.FlightStatusSummery.NoTrackButton = true;
                }
                else
                {
                    flight.FlightStatusSummery.TrackingIsVisible = true;
                    flight.FlightStatusSummery.NoTrackButton = false;
                    // Route summaries default to the TrackingFlight text, whereas flight-number
                    // summaries use TrackFlight.
                    flight.FlightStatusSummery.TrackingText = Shared.Resources.TrackingFlight;
                    if (legs.Count > 0)
                    {
                        foreach (var leg in legs)
                        {
                            // A tracked journey matches when any of its rows has the same origin,
                            // destination, date and both scheduled times as this group's first
                            // row; several matches just set the same label again.
                            if (leg?.Find(FD => FD?.origin == flight?.origin
                                && FD?.destination == flight?.destination
                                && FD?.flightDate == flight?.flightDate
                                && FD?.OriginScheduleTime == flight?.OriginScheduleTime
                                && FD?.DestinationScheduledTime == flight?.DestinationScheduledTime) != null)
                            {
                                flight.FlightStatusSummery.TrackingText = Shared.Resources.UntrackFlight;
                            }
                        }
                    }
                }

                // Scheduled arrival shown on the summary is the last segment's value, like
                // arrivalTime above.
                flight.FlightStatusSummery.FlightDateScheduleArrival = this.ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.FlightDateScheduleArrival).LastOrDefault();

                if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.ArabicSaudiArabia))
                {
                    // The plane icon is rotated only when the language setting equals the
                    // ArabicSaudiArabia enum name.
                    flight.FlightStatusSummery.PlanIconRotation = -90;
                }
                // The list collects the summary objects, not the segment rows themselves.
                flights.Add(flight.FlightStatusSummery);
            }
            if (flights?.Count > 0)
            {
                this.ViewModel.NoRouteInfoAvaiable = false;
                // The collection is replaced as a whole rather than updated item by item.
                this.ViewModel.FlightStatusSummaryList = new ObservableCollection<FlightDetailViewModel>(flights);
            }
            }
            catch (Exception ex)
            {
                // Any exception is logged with this class's full name and not rethrown; the page
                // keeps whatever state was set before the failure.
                ex.ErrorLog(this.GetType().FullName);

            }
        }
        /// <summary>
        /// Converts the whole response in one call, then builds one summary per flightGroupId as
        /// produced by that call, with the same city, status and tracking steps as the route method
        /// but matching tracked flights by number and date.
        /// </summary>
        public async void InitilalizeFlightStatusViewModelByFlightNumber(FlightStatusResponse FlightListYesterday)
        {
            try
            {
                FlightDetailViewModel FDVM = new FlightDetailViewModel();
                this.ViewModel.FlightDetailViewModelListByFlightNumber = new ObservableCollection<FlightDetailViewModel>();
                // Same default as the route method: cleared only when at least one summary is
                // produced.
                ViewModel.NoRouteInfoAvaiable = true;

                if (FlightListYesterday != null)
                {
                    // Replaces the empty collection; this class assigns this list only here, and
                    // the tap handler uses its non-null value to choose the flight-number branch.
                    this.ViewModel.FlightDetailViewModelListByFlightNumber = FDVM.CreateFlightStatusObservableCollection(FlightListYesterday);
                }

                List<FlightDetailViewModel> flights = new List<FlightDetailViewModel>();
                List<List<FlightDetailViewModel>> legs = await new MyFlightStatus().GetMyFlightStatusAsync();
                var FlightOrRouteListYesterday = this.ViewModel.FlightDetailViewModelListByFlightNumber.ToList().GroupBy(grp => grp.flightGroupId).Select(x => x.FirstOrDefault()).ToList();
                foreach (var flight in FlightOrRouteListYesterday)
                {
                    // Cities are looked up among all rows by the summary's origin and destination,
                    // taking the first match for each.
                    var depCity = this.ViewModel.FlightDetailViewModelListByFlightNumber.Where(f => f.origin == flight.FlightStatusSummery.origin).Select(f => f.DepartureAirportCity).FirstOrDefault();
                    flight.FlightStatusSummery.DepartureAirportCity = depCity;
                    var arrCity = this.ViewModel.FlightDetailViewModelListByFlightNumber.Where(f => f.destination == flight.FlightStatusSummery.destination).Select(f => f.ArrivalAirportCity).FirstOrDefault();
                    flight.FlightStatusSummery.ArrivalAirportCity = arrCity;

                    var searchedGroup = this.ViewModel.FlightDetailViewModelListByFlightNumber.Where(fd => fd.flightGroupId == flight.flightGroupId);
                    // Unlike the route method, ARRIVED on the last segment is tested first, so a
                    // last ARRIVED segment always yields ARRIVED here, even if the first segment
                    // is NOT_DEPARTED.
                    if ((searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED)))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.Arrived.ToUpper();
                    }
                    // setting status for not ARRIVED flights
                    else
                    {
                        // Same rule as the route method: a first segment flown or flying with a
                        // later one not finished gives IN_ROUTE.
                        if (((searchedGroup?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED)) ||
                        searchedGroup?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE)) &&
                            ((searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)) ||
                            (searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE)) ||
                            searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO)))
                        {
                            flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE).ToString();
                            flight.FlightStatusSummery.generalStatus = Shared.Resources.IN_ROUTE.ToUpper();
                        }
                        else if ((searchedGroup?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)) ||
                            (searchedGroup?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO) &&
                            searchedGroup?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)))
                        {
                            // First segment NOT_DEPARTED, or first NO_TAKEOFF_INFO with last
                            // NOT_DEPARTED, gives NOT_DEPARTED.
                            flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED).ToString();
                            flight.FlightStatusSummery.generalStatus = Shared.Resources.NOT_DEPARTED.ToUpper();
                        }

                        else
                        {
                            // Otherwise the last segment's status is copied as is, possibly null.
                            flight.FlightStatusSummery.generalStatus = searchedGroup?.LastOrDefault()?.generalStatus;
                            flight.FlightStatusSummery.generalStatusEnum = searchedGroup?.LastOrDefault()?.generalStatusEnum;
                        }
                    }


                    // show tracking button if not arrived
                    if (flight?.FlightStatusSummery?.generalStatusEnum == null ||
                        string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase))
                    {
                        // Same hiding rule as the route method for null, ARRIVED, NO_TAKEOFF_INFO,
                        // ERROR and NO_ARRIVAL_INFO.
                        flight.FlightStatusSummery.TrackingIsVisible = false;
                        flight.FlightStatusSummery.NoTrackButton = true;
                    }
                    else
                    {
                        flight.FlightStatusSummery.TrackingIsVisible = true;
                        flight.FlightStatusSummery.NoTrackButton = false;
                        flight.FlightStatusSummery.TrackingText = Shared.Resources.TrackFlight;
                        if (legs.Count > 0)
                        {
                            foreach (var leg in legs)
                            {
                                // Empty tracked journeys are skipped; only the first row of each
                                // journey is compared.
                                if (leg?.Count > 0)
                                {
                                    //remove any character from the flight number, because the API can be sending the flight number without the alpha portion.
                                    string trackFlightNumber = String.Join("", leg?.FirstOrDefault()?.flightNumber?.ToCharArray()?.Where(Char.IsDigit));
                                    // Only digits are kept on both sides, so "AB123" and "123"
                                    // compare equal; the dates must also be equal for the label to
                                    // become untrack.
                                    string origFlightNumber = String.Join("", flight?.flightNumber?.ToCharArray()?.Where(Char.IsDigit));
                                    if (trackFlightNumber == origFlightNumber
                                        && leg?.FirstOrDefault()?.flightDate == flight?.flightDate)
                                    {
                                        flight.FlightStatusSummery.TrackingText = Shared.Resources.UntrackFlight;
                                    }
                                }
                            }
                        }
                    }

                    if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.ArabicSaudiArabia))
                    {
                        // Same language-dependent rotation as in the route method.
                        flight.FlightStatusSummery.PlanIconRotation = -90;
                    }
                    flights.Add(flight.FlightStatusSummery);
                }

                if (flights?.Count > 0)
                {
                    this.ViewModel.NoRouteInfoAvaiable = false;
                    // A fresh collection replaces the old summary list when there is anything to
                    // show.
                    this.ViewModel.FlightStatusSummaryList = new ObservableCollection<FlightDetailViewModel>(flights);
                }
                flights = null;
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the class name and swallowed, as in the route method.
                ex.ErrorLog(this.GetType().FullName);

            }
        }
        /// <summary>
        /// The tapped summary is read from ViewModel.YesterdayListItem rather than from the event
        /// argument, and the ListView selection is cleared so the same row can be tapped again.
        /// </summary>
        private void FlightStatusSummeryOnTapped(object sender, ItemTappedEventArgs e)
        {

            this.ViewModel.SelectedFlightStatus = this.ViewModel.YesterdayListItem;
            ((ListView)sender).SelectedItem = null;

            if (this.ViewModel.SelectedFlightStatus != null)
            {
                List<FlightDetailViewModel> flightgroup;
                if (ViewModel.FlightDetailViewModelListByFlightNumber != null)
                {
                    // ToList runs the filter before SelectedFlightStatus is set to null on the
                    // next line; a deferred query would read the null selection inside the lambda.
                    var TempflightgroupList = ViewModel.FlightDetailViewModelListByFlightNumber.Where(FD => FD.flightGroupId == this.ViewModel.SelectedFlightStatus.flightGroupId).ToList();
                    this.ViewModel.SelectedFlightStatus = null;
                    var listGroup = new ObservableCollection<FlightDetailViewModel>();
                    foreach (var flight in TempflightgroupList)
                    {
                        if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.ArabicSaudiArabia))
                        {
                            // The rotation is set on the shared row objects, so it stays on them
                            // after the detail page closes.
                            flight.PlanIconRotation = -90;
                        }
                        listGroup.Add(flight);
                    }

                    // The detail page receives a new collection holding every segment of the
                    // tapped group; PushAsync is not awaited.
                    NavigationService.PushAsync(Navigation, new FlightStatusResultDetailNew(new ObservableCollection<FlightDetailViewModel>(listGroup)), true);
                }
                else
                {
                    var tempflightgroup = new List<FlightDetailViewModel>();
                    // As in the other branch, the group is materialised with ToList before the
                    // selection is cleared.
                    flightgroup = ViewModel.FlightDetailViewModelListByRoute.Where(FD => FD.flightGroupId == this.ViewModel.SelectedFlightStatus.flightGroupId).ToList();
                    this.ViewModel.SelectedFlightStatus = null;
                    foreach (var flight in flightgroup)
                    {
                        if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.ArabicSaudiArabia))
                        {
                            flight.PlanIconRotation = -90;
                        }
                        tempflightgroup.Add(flight);
                    }
                    // The route group's segments are copied into a new collection for the detail
                    // page, again without awaiting the push.
                    NavigationService.PushAsync(Navigation, new FlightStatusResultDetailNew(new ObservableCollection<FlightDetailViewModel>(tempflightgroup)), true);
                }
            }
        }
    }
}
