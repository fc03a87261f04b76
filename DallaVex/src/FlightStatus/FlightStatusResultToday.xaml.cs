/*
 * A Xamarin.Forms page that shows today's flight status as one summary row per journey, built from
 * either a route search response or a flight-number search response. Each constructor passes its
 * response to an async initializer. The initializer flattens the legs into FlightDetailViewModel
 * items, groups them by flightGroupId and builds one summary per group with a combined status, a
 * track button state and departure and arrival cities, then publishes the summaries to
 * FlightStatusSummaryList. Tapping a row collects every leg with the same group id from whichever
 * per-leg list was filled and pushes a detail page with them. The initializers are async void, so
 * a constructor returns before the lists are filled, and any exception is only logged.
 */
using DallaVex.Shared;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System;
using System.Linq;

namespace DallaVex.FlightStatus
{
    public partial class FlightStatusResultToday : FlightStatusResultTodayXaml
    {
        /// <summary>
        /// Builds the page from a route search; a null response leaves the page with only its XAML
        /// content and no view model data.
        /// </summary>
        public FlightStatusResultToday(DayRouteFlightStatusResponse RoutetListToday, string destination)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "day.png";
            }
            if (RoutetListToday is null)
            {
                return;
            }
            // Not awaited: the method is async void, so loading continues after the constructor
            // returns and its exceptions stay inside its own try/catch.
            InitilalizeFlightStatusViewModelByRoute(RoutetListToday, destination);
        }

        /// <summary>
        /// Builds the page from a flight-number search; a null response leaves the view model
        /// untouched, as in the route constructor.
        /// </summary>
        public FlightStatusResultToday(FlightStatusResponse FlightListToday)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "day.png";
            }
            if (FlightListToday is null)
            {
                return;
            }

            InitilalizeFlightStatusViewModelByFlightNumber(FlightListToday);
        }

        /// <summary>
        /// Runs neither InitializeComponent nor any data loading, so the page has no XAML content
        /// and no view model data.
        /// </summary>
        public FlightStatusResultToday()
        {
        }

        /// <summary>
        /// Turns each route into a flight group (its index becomes flightGroupId), gives
        /// multi-flight routes a stops description, then reduces each group to its first item's
        /// summary. That summary gets the combined leg status, last-leg arrival data and the
        /// track/untrack state. The summaries are published to FlightStatusSummaryList, and the
        /// per-leg items stay in FlightDetailViewModelListByRoute for the tap handler.
        /// </summary>
        public async void InitilalizeFlightStatusViewModelByRoute(DayRouteFlightStatusResponse RoutetListToday, string destination)
        {
            try
            {
                // Used only to call CreateFlightStatusObservableCollection; it is never shown
                // itself.
                FlightDetailViewModel FlightStatusSummery = new FlightDetailViewModel();
                ViewModel.FlightDetailViewModelListByRoute = new System.Collections.Generic.List<FlightDetailViewModel>();
                // Starts as "no info" and is cleared only once flights are found, so an empty or
                // rejected response shows the no-info state.
                ViewModel.NoRouteInfoAvaiable = true;
                if (RoutetListToday is not null)
                {
                    // Only the first segment of the first route is checked for flights. If it has
                    // none, every route is skipped even if later ones have flights.
                    if (RoutetListToday.RouteFlightStatusResponses?.Count > 0 && RoutetListToday?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.flights?.Count > 0)
                    {
                        ViewModel.NoRouteInfoAvaiable = false;
                        // Index of the current route; it becomes flightGroupId for all of that
                        // route's items and is what the grouping and the tap handler rely on.
                        int legCount = 0;
                        foreach (var route in RoutetListToday.RouteFlightStatusResponses)
                        {
                            // stops and i both end up as the number of flights in this route;
                            // stops is summed per segment and i per flight.
                            int stops = 0;
                            int i = 0;
                            List<string> airportCodeList = new List<string>();
                            foreach (var flightSegment in route.SegmentFlightStatusResponses)
                            {
                                if (flightSegment.flights is not null)
                                {
                                    stops += flightSegment.flights.Count();
                                    foreach (FlightStatusInfo flight in flightSegment.flights)
                                    {
                                        // Collects every flight's arrival code in order, so the
                                        // final destination is the last entry.
                                        airportCodeList.Add(flight.arrivalInfo.airportCode);
                                        i++;
                                    }
                                    // Each segment is converted to per-leg items. Both the item
                                    // and its summary get the group id and "Route", because later
                                    // code reads them from either object.
                                    foreach (FlightDetailViewModel flight in FlightStatusSummery.CreateFlightStatusObservableCollection(flightSegment))
                                    {
                                        flight.flightGroupId = legCount;
                                        flight.FlightStatusSummery.flightGroupId = legCount;
                                        flight.SearchType = "Route";
                                        flight.FlightStatusSummery.SearchType = "Route";
                                        ViewModel.FlightDetailViewModelListByRoute.Add(flight);
                                    }
                                }
                            }
                            // Example: flights A→B, B→C, C→D give codes B,C,D and stops = 3. The
                            // last code (D) is removed, giving "2 Stops: B,C" with the localized
                            // word. A one-flight route gets no description.
                            if (stops > 1)
                            {
                                if (airportCodeList.Count > (i - 1))
                                    airportCodeList.RemoveAt(i - 1);
                                string codes = string.Join(",", airportCodeList.ToArray());
                                codes = string.Format("{0} {1}: {2}", (stops - 1), Shared.Resources.Stops, codes);
                                // Every item of this route gets the text, so whichever item
                                // becomes the group's representative carries it.
                                foreach (FlightDetailViewModel flight in ViewModel.FlightDetailViewModelListByRoute.Where(f => f.FlightStatusSummery.flightGroupId == legCount))
                                {
                                    flight.FlightStatusSummery.FlightDescription = codes;
                                }
                            }
                                legCount += 1;
                        }
                    }
                }
                List<FlightDetailViewModel> FlightStatusSummerys = new List<FlightDetailViewModel>();
                // Grouping keeps insertion order, so each representative is the route's first leg
                // and its summary is the one later filled in.
                var segmentGroup = ViewModel.FlightDetailViewModelListByRoute.GroupBy(grp => grp.flightGroupId);
                List<FlightDetailViewModel> segments = segmentGroup.Select(x=>x.FirstOrDefault()).ToList();

                // The city is taken from the first leg whose destination equals the searched
                // destination; if none matches it is null.
                var rebookedFlight = ViewModel.FlightDetailViewModelListByRoute.Where(f => f.destination == destination);
                var screenDestination = rebookedFlight.Select(f => f.ArrivalAirportCity).FirstOrDefault();
                // Fetched once before the loop; the loop compares each group against these saved,
                // tracked flights to choose the track or untrack label.
                var FlightDetailViewModelListByRoute = await new MyFlightStatus().GetMyFlightStatusAsync();
                foreach (var flight in segments)
                {
                    flight.FlightStatusSummery.destination = destination;

                    // Arrival time and, below, scheduled arrival date come from the group's last
                    // leg, because the journey ends there.
                    flight.FlightStatusSummery.arrivalTime = ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.arrivalTime).LastOrDefault();

                    var segments2 = ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId);

                    // Combined status from first and last legs. A last leg of ARRIVED gives
                    // ARRIVED. A first leg of ARRIVED/IN_ROUTE with a last leg of
                    // NOT_DEPARTED/IN_ROUTE/NO_ARRIVAL_INFO gives IN_ROUTE. A first leg of
                    // NOT_DEPARTED/NO_TAKEOFF_INFO with a last leg of NOT_DEPARTED gives
                    // NOT_DEPARTED. Any other combination copies the last leg's status.
                    if (segments2?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.Arrived.ToUpper();
                    }
                    else if ((segments2?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED) || segments2?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE))
                        && (segments2?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED) || segments2?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE) || segments2?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO)))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.IN_ROUTE.ToUpper();
                    }
                    else if ((segments2?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED) || segments2?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO))
                        && segments2?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.NOT_DEPARTED.ToUpper();
                    }
                    else
                    {
                        flight.FlightStatusSummery.generalStatus = segments2?.LastOrDefault()?.generalStatus;
                        flight.FlightStatusSummery.generalStatusEnum = segments2?.LastOrDefault()?.generalStatusEnum;
                    }

                    // No track button for a missing status or for ARRIVED, NO_TAKEOFF_INFO, ERROR
                    // or NO_ARRIVAL_INFO, compared without regard to case; any other status shows
                    // it.
                    if (flight?.FlightStatusSummery?.generalStatusEnum == null
                            || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase)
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
                        // The label switches to untrack when any saved route holds a flight
                        // matching this first leg's origin, destination, date and both scheduled
                        // times. All five must be equal.
                        if (FlightDetailViewModelListByRoute.Count > 0)
                        {
                            foreach (var route in FlightDetailViewModelListByRoute)
                            {
                                if (route?.Find(FD => FD?.origin == flight?.origin &&
                                        FD?.destination == flight?.destination &&
                                        FD?.flightDate == flight?.flightDate &&
                                        FD?.OriginScheduleTime == flight?.OriginScheduleTime &&
                                        FD?.DestinationScheduledTime == flight?.DestinationScheduledTime) is not null)
                                {
                                    flight.FlightStatusSummery.TrackingText = Shared.Resources.UntrackFlight;
                                }
                            }
                        }
                    }                    
                    // Every group gets the same arrival city, the one found for the searched
                    // destination.
                    flight.FlightStatusSummery.ArrivalAirportCity = screenDestination;
                    flight.FlightStatusSummery.FlightDateScheduleArrival = ViewModel.FlightDetailViewModelListByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.FlightDateScheduleArrival).LastOrDefault();
                    // Takes the city of the first leg anywhere in the list whose origin equals
                    // this summary's origin.
                    var flightDepartureAirport = ViewModel.FlightDetailViewModelListByRoute.Where(f => f.origin == flight.FlightStatusSummery.origin).Select(f => f.DepartureAirportCity).FirstOrDefault();
                    flight.FlightStatusSummery.DepartureAirportCity = flightDepartureAirport;
                    // With the AmharicLTR language setting, the plane icon is turned -90 degrees;
                    // otherwise its rotation is left as it was.
                    if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.AmharicLTR))
                    {
                        flight.FlightStatusSummery.PlanIconRotation = -90;
                    }
                    
                    FlightStatusSummerys.Add(flight.FlightStatusSummery);
                }
                // When no flights were loaded, an empty collection is still assigned, so the list
                // binding never keeps rows from an earlier load.
                if (ViewModel.FlightDetailViewModelListByRoute?.Count > 0)
                {
                    ViewModel.NoRouteInfoAvaiable = false;
                    ViewModel.FlightStatusSummaryList = new ObservableCollection<FlightDetailViewModel>(FlightStatusSummerys);
                }
                else
                {
                    ViewModel.FlightStatusSummaryList = new ObservableCollection<FlightDetailViewModel>();
                }
                FlightStatusSummerys = null;
                segments = null;
                screenDestination = null;
            }
            catch (Exception ex)
            {
                // Anything thrown above is only logged; the view model keeps whatever had been set
                // before the failure.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Builds summaries for a flight-number search. It groups the items by the flightGroupId
        /// they come back with and applies the same status and track-button rules as the route
        /// version. It fills FlightDetailViewModelListByFlightNumber, whose being non-null steers
        /// the tap handler.
        /// </summary>
        public async void InitilalizeFlightStatusViewModelByFlightNumber(FlightStatusResponse FlightListToday)
        {
            try
            {
                var FlightStatusSummery = new FlightDetailViewModel();
                ViewModel.FlightDetailViewModelListByFlightNumber = new ObservableCollection<FlightDetailViewModel>();
                // Tracked flights are fetched before the response is converted, so any exception
                // from the fetch stops this method before the list below is filled.
                var FlightDetailViewModelListByRoute = await new MyFlightStatus().GetMyFlightStatusAsync();
                ViewModel.NoRouteInfoAvaiable = true;
                if (FlightListToday is not null)
                {
                    // Replaces the empty collection set above; on a null response that empty
                    // collection remains.
                    ViewModel.FlightDetailViewModelListByFlightNumber = FlightStatusSummery.CreateFlightStatusObservableCollection(FlightListToday);                    
                }
                if (ViewModel.FlightDetailViewModelListByFlightNumber?.Count > 0)
                {
                    ViewModel.NoRouteInfoAvaiable = false;
                }
                var FlightStatusSummerys = new List<FlightDetailViewModel>();
                // One representative per group: the first item with that flightGroupId, in list
                // order.
                foreach (var flight in ViewModel.FlightDetailViewModelListByFlightNumber.GroupBy(grp => grp?.flightGroupId).Select(x => x?.FirstOrDefault()).ToList())
                {
                    // Cities come from the first items whose origin or destination equals the
                    // summary's. Unlike the route version, nothing here depends on a searched
                    // destination.
                    var flightDepert = ViewModel.FlightDetailViewModelListByFlightNumber.Where(f => f.origin == flight?.FlightStatusSummery?.origin).Select(f => f?.DepartureAirportCity)?.FirstOrDefault();
                    flight.FlightStatusSummery.DepartureAirportCity = flightDepert;
                    var flightArrival = ViewModel.FlightDetailViewModelListByFlightNumber.Where(f => f.destination == flight.FlightStatusSummery.destination).Select(f => f.ArrivalAirportCity)?.FirstOrDefault();
                    flight.FlightStatusSummery.ArrivalAirportCity = flightArrival;
                    var segments = ViewModel.FlightDetailViewModelListByFlightNumber.Where(fd => fd.flightGroupId == flight.flightGroupId);
                    if (segments?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.Arrived.ToUpper();
                    }
                    else if ((segments?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED) || segments?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE))
                        && (segments?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED) || segments?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE) || segments?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO)))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.IN_ROUTE.ToUpper();
                    }
                    else if (segments?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED) || (segments?.FirstOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO) && segments?.LastOrDefault()?.generalStatusEnum == Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)))
                    {
                        flight.FlightStatusSummery.generalStatusEnum = Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED).ToString();
                        flight.FlightStatusSummery.generalStatus = Shared.Resources.NOT_DEPARTED.ToUpper();
                    }
                    else
                    {
                        flight.FlightStatusSummery.generalStatus = segments?.LastOrDefault()?.generalStatus;
                        flight.FlightStatusSummery.generalStatusEnum = segments?.LastOrDefault()?.generalStatusEnum;
                    }
                    
                    if (flight?.FlightStatusSummery?.generalStatusEnum == null
                            || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(flight?.FlightStatusSummery?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase)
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
                        if (FlightDetailViewModelListByRoute.Count > 0)
                        {
                            foreach (var route in FlightDetailViewModelListByRoute)
                            {
                                // Only the first flight of each saved route is compared.
                                if (route.Count > 0)
                                {
                                    // Only digits are compared, with the date: "AB 123" and
                                    // "AB123" both reduce to "123" and match if flightDate is
                                    // equal too.
                                    var leg1FlightNumber = string.Join("", route?.FirstOrDefault()?.flightNumber?.ToCharArray().Where(Char.IsDigit));
                                    var leg2FlightNumber = string.Join("", flight?.flightNumber?.ToCharArray().Where(Char.IsDigit));
                                    if (leg1FlightNumber == leg2FlightNumber && route?.FirstOrDefault()?.flightDate == flight?.flightDate) 
                                    { 
                                        flight.FlightStatusSummery.TrackingText = Shared.Resources.UntrackFlight;
                                    }
                                }
                            }
                        }
                    }
                    if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.AmharicLTR))
                    {
                        flight.FlightStatusSummery.PlanIconRotation = -90;
                    }
                    FlightStatusSummerys.Add(flight.FlightStatusSummery);
                }
                // When nothing was built, FlightStatusSummaryList is not reassigned; unlike the
                // route version it keeps its previous value.
                if (FlightStatusSummerys?.Count > 0)
                {
                    ViewModel.NoRouteInfoAvaiable = false;
                    ViewModel.FlightStatusSummaryList = new ObservableCollection<FlightDetailViewModel>(FlightStatusSummerys);
                }
                FlightStatusSummery = null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
        
        /// <summary>
        /// Opens the detail page for a tapped summary with every leg sharing its flightGroupId. The
        /// legs come from the flight-number list when that list is non-null, otherwise from the
        /// route list.
        /// </summary>
        void FlightStatusSummeryOnTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // The tapped row is read from TodayListItem; after that the ListView selection is
                // cleared so the row is no longer highlighted.
                ViewModel.SelectedFlightStatus = ViewModel.TodayListItem;
                ((ListView)sender).SelectedItem = null;
                // With no current item, nothing is opened.
                if (ViewModel.SelectedFlightStatus is not null)
                {
                    if (ViewModel.FlightDetailViewModelListByFlightNumber is not null)
                    {
                        var FlightDetailViewModelList = new ObservableCollection<FlightDetailViewModel>();
                        // ToList runs before SelectedFlightStatus is set to null below; a deferred
                        // query would read null in its filter and throw.
                        List<FlightDetailViewModel> sharedFlightList = ViewModel.FlightDetailViewModelListByFlightNumber
                             .Where(FD => FD.flightGroupId == ViewModel.SelectedFlightStatus.flightGroupId).ToList();
                        ViewModel.SelectedFlightStatus = null;
                        foreach (var item in sharedFlightList)
                        {
                            // Rotation is applied again to each leg's summary so the detail page
                            // shows the same orientation as the list.
                            if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.AmharicLTR))
                            {
                                item.FlightStatusSummery.PlanIconRotation = -90;
                            }
                            FlightDetailViewModelList.Add(item);
                        }
                        // PushAsync is not awaited, so the handler returns before navigation
                        // finishes, and a failure there is not caught by this try/catch.
                        NavigationService.PushAsync(Navigation, new FlightStatusResultDetailNew(new ObservableCollection<FlightDetailViewModel>(FlightDetailViewModelList)));                        
                    }
                    else
                    {
                        var FlightDetailViewModelList = new List<FlightDetailViewModel>();
                        // Route path: legs come from FlightDetailViewModelListByRoute using the
                        // same group id filter, again materialized before the selection is
                        // cleared.
                        List<FlightDetailViewModel> legFlightDetailList = ViewModel.FlightDetailViewModelListByRoute
                             .Where(FD => FD.flightGroupId == ViewModel.SelectedFlightStatus.flightGroupId).ToList();
                        ViewModel.SelectedFlightStatus = null;
                        foreach (var item in legFlightDetailList)
                        {
                            if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.AmharicLTR))
                            {
                                item.FlightStatusSummery.PlanIconRotation = -90;
                            }
                            FlightDetailViewModelList.Add(item);
                        }
                        NavigationService.PushAsync(Navigation, new FlightStatusResultDetailNew(new ObservableCollection<FlightDetailViewModel>(FlightDetailViewModelList)));
                    }
                    
                }

            }
            catch (Exception ex)
            {
                // Errors while building or pushing the detail page are logged and the tap is
                // otherwise ignored.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }
}
