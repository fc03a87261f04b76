/*
 * Builds a list of summary rows, one per flight group, from either a route search (a
 * DayRouteFlightStatusResponse plus a destination code) or a flight-number search (a
 * FlightStatusResponse). Each constructor loads the XAML and hides the navigation bar, and when it
 * gets data it starts one of two async void initializers. The initializer expands the response
 * into per-flight view models and groups them by flightGroupId. It then derives one combined
 * status per group, decides whether a track or untrack button shows by checking the saved flights
 * from MyFlightStatus, and publishes the rows through ViewModel.FlightStatusSummaryList. Tapping a
 * row gathers every flight of that group from the detail list that is set and pushes
 * FlightStatusResultDetailNew with them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.FlightStatus
{
    public partial class FlightStatusResultTomorrow : FlightStatusResultTomorrowXaml
    {

        /// <summary>
        /// Route-search constructor. A null response leaves the page with no rows. Otherwise the
        /// initializer runs synchronously up to its first await, and the rest continues after the
        /// constructor has returned.
        /// </summary>
        public FlightStatusResultTomorrow(DayRouteFlightStatusResponse RoutetListToday, string destination)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "day.png";
            }
            if (RoutetListToday == null) {
                return;
            }
            InitilalizeFlightStatusViewModelByRoute(RoutetListToday, destination);
        }

        /// <summary>
        /// Flight-number constructor. It takes the same steps as the route constructor, except that
        /// the iOS icon is assigned before InitializeComponent. A null response returns early with
        /// no rows.
        /// </summary>
        public FlightStatusResultTomorrow(FlightStatusResponse FlightListTomorrow)
        {
            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "day.png";
            }
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            if (FlightListTomorrow == null) {
                return;
            }
            InitilalizeFlightStatusViewModelByFlightNumber(FlightListTomorrow);
        }

        /// <summary>
        /// Fills FlightDetailViewModelListByRoute with every flight of every leg and tags each
        /// flight with its leg index as flightGroupId. It then turns the first flight of each group
        /// into that group's summary row. Any exception, including one thrown after the await, is
        /// caught and logged, so the page keeps whatever state it had reached.
        /// </summary>
        public async void InitilalizeFlightStatusViewModelByRoute(DayRouteFlightStatusResponse RoutetListToday, string destination) {
            FlightDetailViewModel a;
            try
            {
                a = new FlightDetailViewModel();

                // Starts each run from an empty detail list and with the "no info" flag set, so an
                // empty or unusable response shows the no-info state.
                ViewModel.FlightDetailViewModelListByRoute = new List<FlightDetailViewModel>();
                ViewModel.NoRouteInfoAvaiable = true;

                if (RoutetListToday != null)
                {
                    // Only the first segment of the first leg is checked for flights. Later legs
                    // or segments with null flights are skipped inside the loops instead.
                    if (RoutetListToday?.RouteFlightStatusResponses?.Count > 0 && RoutetListToday?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.flights?.Count > 0)
                    {
                        ViewModel.NoRouteInfoAvaiable = false;
                        var legCount = 0;
                        // legCount is the group id shared by all flights of one leg. Leg 0 gets
                        // group 0, leg 1 gets group 1, and so on.
                        foreach (var Leg in RoutetListToday.RouteFlightStatusResponses)   //layover leg
                        {
                            var stopCount = 0;
                            var legCities = 0;
                            var airports = new List<string>();
                            foreach (var Segment in Leg.SegmentFlightStatusResponses)   //Routes related segments
                            {
                                if (Segment.flights != null)
                                {
                                    // stopCount counts every flight in the leg across all its
                                    // segments, so a leg of three flights ends with stopCount 3.
                                    stopCount += Segment.flights.Count();
                                    foreach (var flightInfo in Segment.flights)
                                    {
                                        // Collects each flight's arrival airport in order. A
                                        // flight with a null arrivalInfo throws here and ends the
                                        // whole method through the catch.
                                        airports.Add(flightInfo.arrivalInfo.airportCode);
                                        legCities++;
                                    }
                                    // Both the detail item and its FlightStatusSummery are tagged,
                                    // because later grouping uses the item's id and the summary
                                    // row keeps its own copy.
                                    foreach (var flight in a.CreateFlightStatusObservableCollection(Segment))
                                    {
                                        flight.flightGroupId = legCount;
                                        flight.FlightStatusSummery.flightGroupId = legCount;
                                        flight.SearchType = "Route";
                                        flight.FlightStatusSummery.SearchType = "Route";
                                        ViewModel.FlightDetailViewModelListByRoute.Add(flight);
                                    }
                                }
                            }
                            // A leg with one flight gets no stop text. For three flights arriving
                            // at A, B and C, the last airport C is removed and the text becomes "2
                            // <Stops>: A,B", listing only the intermediate stops.
                            if (stopCount > 1)
                            {
                                if (airports.Count > legCities - 1)
                                {
                                    airports.RemoveAt(legCities - 1);
                                }
                                var airportString = string.Join(",", airports.ToArray());
                                airportString = $"{stopCount - 1} {Shared.Resources.Stops}: {airportString}";

                                // Writes the same stop text onto every flight of this leg, so
                                // whichever item later becomes the summary carries it.
                                foreach (var s in ViewModel.FlightDetailViewModelListByRoute.Where(f => f.FlightStatusSummery.flightGroupId == legCount))
                                {
                                    s.FlightStatusSummery.FlightDescription = airportString;
                                }
                            }
                            legCount++;
                        }
                    }
                }

                var tempFlightStatusSummaryList = new List<FlightDetailViewModel>();

                // GroupBy keeps groups in order of first appearance, so summ holds the first
                // flight of each leg in leg order. Those items' FlightStatusSummery objects become
                // the rows.
                var summ = ViewModel.FlightDetailViewModelListByRoute.GroupBy(grp => grp.flightGroupId).Select(x => x.FirstOrDefault()).ToList();

                // Saved (tracked) flights, each entry a list of FlightDetailViewModel, used below
                // to choose between the Track and Untrack text.
                var MyFlightStatus = await new MyFlightStatus().GetMyFlightStatusAsync();

                // The city of the searched destination is taken from the first flight whose
                // destination equals the parameter. It is then applied to every row, or null if no
                // flight matches.
                var DestinationCity = ViewModel.FlightDetailViewModelListByRoute.Where(f => f.destination == destination).Select(f => f.ArrivalAirportCity).FirstOrDefault();

                foreach (var flight in summ)
                {
                    flight.FlightStatusSummery.destination = destination;
                    flight.FlightStatusSummery.ArrivalAirportCity = DestinationCity;
                    // Departure city is the city of the first flight anywhere in the list whose
                    // origin matches this summary's origin.
                    var DepartureCity = ViewModel.FlightDetailViewModelListByRoute.Where(f => f.origin == flight.FlightStatusSummery.origin).Select(f => f.DepartureAirportCity).FirstOrDefault();

                    // The row shows the arrival time of the group's last flight, so a connecting
                    // leg displays when the final flight lands.
                    flight.FlightStatusSummery.arrivalTime = ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.arrivalTime).LastOrDefault();


                    // Flights of this group in insertion order. FirstOrDefault is the first flight
                    // of the leg and LastOrDefault the final one, and the combined status is
                    // derived from these two.
                    var flightStatus = ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId);

                    if (flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.Arrived.ToUpper();
                    }
                    // If the first flight has arrived or is in the air but the last is not yet
                    // done, the leg as a whole shows IN_ROUTE. For example, a first flight
                    // IN_ROUTE with a last NOT_DEPARTED gives IN_ROUTE. Any other pairing copies
                    // the last flight's status text and enum.
                    if (flightStatus?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED)
                        || flightStatus?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE))
                    {
                        if (flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)
                            || flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE)
                            || flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO))
                        {
                            flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE).ToString();
                            flight.FlightStatusSummery.generalStatus = Shared.Resources.IN_ROUTE.ToUpper();
                        }
                        else {
                            flight.FlightStatusSummery.generalStatus = flightStatus?.LastOrDefault()?.generalStatus;
                            flight.FlightStatusSummery.generalStatusEnum = flightStatus?.LastOrDefault()?.generalStatusEnum;
                        }
                    }
                    else if (flightStatus?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)
                          || (flightStatus?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO)
                            && flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.NOT_DEPARTED.ToUpper();
                    }
                    else
                    {
                        flight.FlightStatusSummery.generalStatus = flightStatus?.LastOrDefault()?.generalStatus;
                        flight.FlightStatusSummery.generalStatusEnum = flightStatus?.LastOrDefault()?.generalStatusEnum;

                    }

                    // Rows whose combined status is null, ARRIVED, NO_TAKEOFF_INFO, ERROR or
                    // NO_ARRIVAL_INFO (compared ignoring case) get no tracking button. Any other
                    // status shows the button.
                    if (flight?.FlightStatusSummery?.generalStatusEnum == null ||
                          (
                            string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase)
                            )
                         )
                    {
                        flight.FlightStatusSummery.TrackingIsVisible = false;
                        flight.FlightStatusSummery.NoTrackButton = true;
                    }
                    else
                    {
                        flight.FlightStatusSummery.TrackingIsVisible = true;
                        flight.FlightStatusSummery.NoTrackButton = false;
                        flight.FlightStatusSummery.TrackingText = Shared.Resources.TrackFlight;
                        // The text switches to Untrack when any saved list contains a flight that
                        // matches this group's first flight on origin, destination, flight date
                        // and both scheduled times.
                        if (MyFlightStatus.Count > 0)
                        {
                            foreach (List<FlightDetailViewModel> FD in MyFlightStatus)
                            {

                                if (FD?.Find(f => f?.origin == flight?.origin
                                                && f?.destination == flight?.destination
                                                && f?.flightDate == flight?.flightDate
                                                && f?.OriginScheduleTime == flight?.OriginScheduleTime
                                                && f?.DestinationScheduledTime == flight?.DestinationScheduledTime) != null)
                                {
                                    flight.FlightStatusSummery.TrackingText = Shared.Resources.UntrackFlight;
                                }

                            }

                        }
                    }

                    flight.FlightStatusSummery.DepartureAirportCity = DepartureCity;
                    flight.FlightStatusSummery.FlightDateScheduleArrival = ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.FlightDateScheduleArrival).LastOrDefault();
                    // Under the OR_ET language setting the plane icon on the row is rotated by -90
                    // degrees.
                    if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.OR_ET))
                    {
                        flight.FlightStatusSummery.PlanIconRotation = -90;
                    }
                    tempFlightStatusSummaryList.Add(flight.FlightStatusSummery);
                }
                // FlightStatusSummaryList is replaced only when at least one row was built. With
                // no rows the previous list stays and NoRouteInfoAvaiable keeps the value set
                // above.
                if (tempFlightStatusSummaryList?.Count > 0)
                {
                    ViewModel.NoRouteInfoAvaiable = false;
                    ViewModel.FlightStatusSummaryList = new ObservableCollection<FlightDetailViewModel>(tempFlightStatusSummaryList);
                }
                tempFlightStatusSummaryList = null;
                summ = null;
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, this.GetType().FullName);
            }
        }

        /// <summary>
        /// Flight-number counterpart of the route initializer.
        /// CreateFlightStatusObservableCollection supplies the items and their flightGroupId
        /// values. From there it follows the same grouping, status and tracking steps, but saved
        /// flights are matched by flight number and date.
        /// </summary>
        public async void InitilalizeFlightStatusViewModelByFlightNumber(FlightStatusResponse FlightListTomorrow)
        {
            FlightDetailViewModel a;
            try
            {
                a = new FlightDetailViewModel();
                // Reset before the await, so the tap handler sees a non-null flight-number list
                // even while the saved flights are still loading.
                ViewModel.FlightDetailViewModelListByFlightNumber = new ObservableCollection<FlightDetailViewModel>();
                var MyFlightStatus = await new MyFlightStatus().GetMyFlightStatusAsync();

                // The flag is raised only after the saved flights are fetched. It is cleared again
                // only when at least one summary row is produced.
                ViewModel.NoRouteInfoAvaiable = true;

                if (FlightListTomorrow != null)
                {
                    // The null check is needed because this method is public and can be called
                    // without going through the constructor's own check.
                    ViewModel.FlightDetailViewModelListByFlightNumber = a.CreateFlightStatusObservableCollection(FlightListTomorrow);
                }

                ObservableCollection<FlightDetailViewModel> ObservableCollectionOfFlightDetailSummery = new ObservableCollection<FlightDetailViewModel>();

                // One representative per flightGroupId, the first item of each group, whose
                // FlightStatusSummery becomes the row.
                var summ = ViewModel.FlightDetailViewModelListByFlightNumber.GroupBy(grp => grp?.flightGroupId).Select(x => x.FirstOrDefault()).ToList();
                foreach (var flight in summ)
                {
                    // Departure and arrival cities come from the first items whose origin or
                    // destination matches the summary's values. Either can be null when nothing
                    // matches.
                    var DepartureCity = ViewModel.FlightDetailViewModelListByFlightNumber.Where(f => f?.origin == flight?.FlightStatusSummery?.origin).Select(f => f?.DepartureAirportCity).FirstOrDefault();
                    flight.FlightStatusSummery.DepartureAirportCity = DepartureCity;
                    var ArrivalCity = ViewModel.FlightDetailViewModelListByFlightNumber.Where(f => f?.destination == flight?.FlightStatusSummery?.destination).Select(f => f?.ArrivalAirportCity).FirstOrDefault();
                    flight.FlightStatusSummery.ArrivalAirportCity = ArrivalCity;

                    // Flights sharing this group id, in collection order. The status is derived
                    // from the first and the last of them.
                    var flightStatus = ViewModel.FlightDetailViewModelListByFlightNumber.Where(fd => fd.flightGroupId == flight.flightGroupId);

                    // In this method the checks form one else-if chain, so an arrived last flight
                    // always yields ARRIVED with the localized upper-case text. Only later
                    // branches fall back to the last flight's own status.
                    if (flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.Arrived.ToUpper();
                    }
                    else if (flightStatus?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED)
                        || flightStatus?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE))
                    {
                        if (flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)
                            || flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE)
                            || flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO))
                        {
                            flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE).ToString();
                            flight.FlightStatusSummery.generalStatus = Shared.Resources.IN_ROUTE.ToUpper();
                        }
                        else {
                            flight.FlightStatusSummery.generalStatus = flightStatus?.LastOrDefault()?.generalStatus;
                            flight.FlightStatusSummery.generalStatusEnum = flightStatus?.LastOrDefault()?.generalStatusEnum;
                        }
                    }
                    else if (flightStatus?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)
                          || (flightStatus?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO)
                            && flightStatus?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.NOT_DEPARTED.ToUpper();
                    }
                    else
                    {
                        flight.FlightStatusSummery.generalStatus = flightStatus?.LastOrDefault()?.generalStatus;
                        flight.FlightStatusSummery.generalStatusEnum = flightStatus?.LastOrDefault()?.generalStatusEnum;

                    }

                    // Same visibility rule as for routes: no button for null, ARRIVED,
                    // NO_TAKEOFF_INFO, ERROR or NO_ARRIVAL_INFO.
                    if (flight?.FlightStatusSummery?.generalStatusEnum == null ||
                          (
                            string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase)
                            )
                         )
                    {
                        flight.FlightStatusSummery.TrackingIsVisible = false;
                        flight.FlightStatusSummery.NoTrackButton = true;
                    }
                    else
                    {
                        flight.FlightStatusSummery.TrackingIsVisible = true;
                        flight.FlightStatusSummery.NoTrackButton = false;
                        flight.FlightStatusSummery.TrackingText = Shared.Resources.TrackFlight;
                        if (MyFlightStatus.Count > 0)
                        {
                            foreach (List<FlightDetailViewModel> FD in MyFlightStatus)
                            {
                                // Empty saved lists are skipped. Only the first flight of each
                                // saved list is compared.
                                if (FD?.Count > 0)
                                {
                                    // Keeps only the digits of both flight numbers, so "XY123" and
                                    // "123" both reduce to "123" and count as the same flight. Two
                                    // numbers with no digits reduce to empty strings and also
                                    // compare equal.
                                    var myFlightNumber = string.Join("", FD?.FirstOrDefault()?.flightNumber?.ToCharArray()?.Where(c => Char.IsDigit(c)));
                                    var searchFlightNumber = string.Join("", flight?.flightNumber?.ToCharArray()?.Where(c => Char.IsDigit(c)));

                                    if (myFlightNumber == searchFlightNumber)
                                    {
                                        // A number match alone is not enough. The flight date must
                                        // match too before the row shows Untrack.
                                        if (FD?.FirstOrDefault()?.flightDate == flight?.flightDate)
                                        {
                                            flight.FlightStatusSummery.TrackingText = Shared.Resources.UntrackFlight;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Same OR_ET icon rotation as in the route rows.
                    if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.OR_ET))
                    {
                        flight.FlightStatusSummery.PlanIconRotation = -90;
                    }
                    ObservableCollectionOfFlightDetailSummery.Add(flight.FlightStatusSummery);
                }
                // As in the route method, the visible list changes only when rows exist.
                if (ObservableCollectionOfFlightDetailSummery?.Count > 0)
                {
                    ViewModel.NoRouteInfoAvaiable = false;
                    ViewModel.FlightStatusSummaryList = new ObservableCollection<FlightDetailViewModel>(ObservableCollectionOfFlightDetailSummery);
                }
                ObservableCollectionOfFlightDetailSummery = null;
            }
            catch (Exception exc)
            {
                Utility.ErrorLog(exc, this.GetType().FullName);
            }
        }

        /// <summary>
        /// Handles a tap on a summary row by collecting every flight with the same flightGroupId
        /// and opening the detail page with them. Exceptions are logged rather than shown.
        /// </summary>
        void FlightStatusSummeryOnTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // The tapped row is read from ViewModel.TomorrowListItem, not from e.Item. The
                // ListView selection is then cleared so the row does not stay highlighted.
                ViewModel.SelectedFlightStatus = ViewModel.TomorrowListItem;
                ((ListView)sender).SelectedItem = null;
                if (ViewModel.SelectedFlightStatus != null)
                {
                    // The flight-number list is used whenever it is non-null, and the route list
                    // otherwise. This choice depends on which initializer ran, since only the
                    // flight-number method assigns that list.
                    if (ViewModel.FlightDetailViewModelListByFlightNumber != null)
                    {
                        ObservableCollection<FlightDetailViewModel> FlightDetails = new ObservableCollection<FlightDetailViewModel>();
                        foreach (var fl in ViewModel.FlightDetailViewModelListByFlightNumber.Where(FD => FD?.flightGroupId == ViewModel.SelectedFlightStatus?.flightGroupId).ToList())
                        {
                            if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.OR_ET))
                            {
                                fl.PlanIconRotation = -90;
                            }
                            FlightDetails.Add(fl);
                        }
                        // The selection is cleared before navigating, so returning to this page
                        // does not keep a stale selected row.
                        ViewModel.SelectedFlightStatus = null;

                        // PushAsync is not awaited, so the handler returns while navigation is
                        // still in progress. The detail page gets a new collection holding the
                        // group's items.
                        NavigationService.PushAsync(Navigation, new FlightStatusResultDetailNew(new ObservableCollection<FlightDetailViewModel>(FlightDetails)));
                    }
                    else {
                        // Route branch. It builds a plain list of the group's flights, applies the
                        // same OR_ET rotation to each detail item, and wraps them in an
                        // ObservableCollection for the detail page.
                        List<FlightDetailViewModel> LstFlightDetail = new List<FlightDetailViewModel>();

                        foreach (var fl in (ViewModel.FlightDetailViewModelListByRoute.Where(FD => FD?.flightGroupId == ViewModel.SelectedFlightStatus?.flightGroupId).ToList()))
                        {
                            if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.OR_ET))
                            {
                                fl.PlanIconRotation = -90;
                            }
                            LstFlightDetail.Add(fl);
                        }
                        ViewModel.SelectedFlightStatus = null;

                        NavigationService.PushAsync(Navigation, new FlightStatusResultDetailNew(new ObservableCollection<FlightDetailViewModel>(LstFlightDetail)));

                    }
                }
            }
            catch (Exception exc)
            {
                // Logged under this page's full type name, like the two initializers.
                Utility.ErrorLog(exc, this.GetType().FullName);
            }
        }

    }
}
