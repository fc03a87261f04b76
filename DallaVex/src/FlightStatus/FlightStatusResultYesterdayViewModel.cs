/*
 * Toggles notification tracking for a flight journey picked from a list of flight status results.
 * The command receives the tapped item and collects every leg that shares its flightGroupId from
 * the route list or the flight-number list. If the journey is not departed or in route, the
 * locally saved tracked journeys are loaded. When a saved journey matches, notifications are
 * unregistered and the local entry is deleted. Otherwise, if fewer than five journeys are saved,
 * notifications are registered and the legs are saved. Either way, the TrackingText of the summary
 * items is updated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public class FlightStatusResultYesterdayViewModel : BaseViewModel
    {
        IFlightStatusNotificationService NotificationService;

        bool _noRouteInfoAvaiable;

        bool _trackingIsVisible;

        string _trakingText;

        public FlightDetailViewModel _selectedFlightStatus;

        public FlightDetailViewModel yesterdayListItem;


        ObservableCollection<FlightDetailViewModel> _flightStatusSummaryList;

        public ICommand TrackingButtonCommand { private set; get; }

        /// <summary>
        /// Rows whose TrackingText labels the toggle update after registering or unregistering.
        /// This must be set before the tracking command succeeds, because the toggle iterates it.
        /// </summary>
        public ObservableCollection<FlightDetailViewModel> FlightStatusSummaryList
        {
            get
            {
                return _flightStatusSummaryList;
            }

            set
            {
                _flightStatusSummaryList = value;
                SetPropertyChanged("FlightStatusSummaryList");
            }
        }

        public FlightDetailViewModel SelectedFlightStatus
        {
            get
            {
                return _selectedFlightStatus;
            }

            set
            {
                SetPropertyChanged(ref _selectedFlightStatus, value, nameof(SelectedFlightStatus));
            }
        }

        public FlightDetailViewModel YesterdayListItem
        {
            get
            {
                return yesterdayListItem;
            }

            set
            {
                SetPropertyChanged(ref yesterdayListItem, value, nameof(YesterdayListItem));
            }
        }

        public bool NoRouteInfoAvaiable
        {
            get
            {
                return _noRouteInfoAvaiable;
            }

            set
            {
                _noRouteInfoAvaiable = value;
                SetPropertyChanged("NoRouteInfoAvaiable");
            }
        }

        public bool TrackingIsVisible
        {
            get
            {
                return _trackingIsVisible;
            }

            set
            {
                _trackingIsVisible = value;
                SetPropertyChanged("TrackingIsVisible");
            }
        }

        public string TrackingText
        {
            get
            {
                return _trakingText;
            }

            set
            {
                _trakingText = value;
                SetPropertyChanged("TrackingText");
            }
        }

        /// <summary>
        /// Legs searched when results came from a route query. If both lists are set, this one wins
        /// and the flight-number list is ignored.
        /// </summary>
        public List<FlightDetailViewModel> FlightDetailViewModelListByRoute { get; set; }

        /// <summary>
        /// Legs searched only when FlightDetailViewModelListByRoute is null.
        /// </summary>
        public ObservableCollection<FlightDetailViewModel> FlightDetailViewModelListByFlightNumber { get; set; }

        //Here to initialize Comand
        public FlightStatusResultYesterdayViewModel()
        {
            // The command parameter is the tapped row, so a row binds its own item to toggle that
            // journey.
            TrackingButtonCommand = new Command<FlightDetailViewModel>(YesterdayTrackFlightStatus);
            TrackingIsVisible = true;
            TrackingText = Resources.TrackFlight;
            // Builds a notification service for the microservice URL. Register and unregister
            // calls in the toggle go through a separate FlightStatusTrackingViewModel.
            NotificationService = new FlightStatusNotificationService(new ApiFlightStatusNotificationService(Keys.MicroServiceUrl));
        }

        /// <summary>
        /// Acts as a toggle: the same command either untracks a saved matching journey or tracks a
        /// new one. It is async void, so the catch below is the only place its exceptions are
        /// handled.
        /// </summary>
        async void YesterdayTrackFlightStatus(FlightDetailViewModel flightDetail)
        {
            try
            {
                // Both scopes are disposed on every exit, including the early returns, which
                // clears the busy flag and the HUD.
                using (new BaseViewModel.Busy(this))
                using (new HUD())
                {
                    FlightStatusTrackingViewModel FlightStatusTracking = new FlightStatusTrackingViewModel();

                    MyFlightStatus myFlightStatus = new MyFlightStatus();

                    List<FlightDetailViewModel> selectedFlightDetails = new List<FlightDetailViewModel>();

                    if (FlightDetailViewModelListByRoute != null)
                    {
                        // Gathers all legs of the tapped journey. For example, if group 7 has two
                        // legs, both are returned in list order, and later checks use the first
                        // leg's origin and the last leg's destination.
                        selectedFlightDetails = FlightDetailViewModelListByRoute.Where(FD => FD.flightGroupId == flightDetail.flightGroupId).ToList();
                    }
                    else if (FlightDetailViewModelListByFlightNumber != null)
                    {
                        selectedFlightDetails = FlightDetailViewModelListByFlightNumber.Where(FD => FD.flightGroupId == flightDetail.flightGroupId).ToList();
                    }

                    if (selectedFlightDetails != null)
                    {
                        // If neither list is set or no leg shares the group id, nothing happens.
                        if (selectedFlightDetails?.Count > 0)
                        {
                            // Only journeys whose status name equals NOT_DEPARTED or IN_ROUTE,
                            // ignoring case, can be tracked or untracked. Any other status, or a
                            // null tapped item, is a no-op.
                            if (string.Equals(flightDetail?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED), StringComparison.OrdinalIgnoreCase)
                                || string.Equals(flightDetail?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE), StringComparison.OrdinalIgnoreCase))
                            {
                                // Each saved entry is the leg list of one tracked journey, stored
                                // as it was saved below.
                                List<List<FlightDetailViewModel>> allSavedStatus = await myFlightStatus.GetMyFlightStatusAsync();

                                if (allSavedStatus?.Count > 0)
                                {
                                    foreach (var savedDetails in allSavedStatus)
                                    {
                                        // A saved journey matches only when six fields agree:
                                        // first-leg origin, last-leg destination, first-leg flight
                                        // date, first-leg scheduled arrival date, first-leg origin
                                        // schedule time, and last-leg destination scheduled time.
                                        // The flight number and group id are not compared.
                                        if (savedDetails?.FirstOrDefault()?.origin == selectedFlightDetails?.FirstOrDefault()?.origin)
                                        {
                                            if (savedDetails?.LastOrDefault()?.destination == selectedFlightDetails?.LastOrDefault()?.destination)
                                            {
                                                if (savedDetails?.FirstOrDefault()?.flightDate == selectedFlightDetails?.FirstOrDefault()?.flightDate)
                                                {
                                                    if (savedDetails?.FirstOrDefault()?.FlightDateScheduleArrival == selectedFlightDetails?.FirstOrDefault()?.FlightDateScheduleArrival)
                                                    {
                                                        if (savedDetails?.FirstOrDefault()?.OriginScheduleTime == selectedFlightDetails?.FirstOrDefault()?.OriginScheduleTime)
                                                        {
                                                            if (savedDetails?.LastOrDefault()?.DestinationScheduledTime == selectedFlightDetails?.LastOrDefault()?.DestinationScheduledTime)
                                                            {
                                                                // Passing false unregisters notifications. The local
                                                                // entry is deleted only after unregistering
                                                                // succeeds; if it fails, the method returns without
                                                                // tracking the journey again.
                                                                if (await FlightStatusTracking.FlightStatusNotificationRegister(selectedFlightDetails, false))
                                                                {
                                                                    // Resets the label on every row of the journey's
                                                                    // group, not just the tapped one.
                                                                    foreach (FlightDetailViewModel FD in FlightStatusSummaryList)
                                                                    {
                                                                        if (FD.flightGroupId == selectedFlightDetails?.FirstOrDefault().flightGroupId)
                                                                        {
                                                                            FD.TrackingText = Resources.TrackFlight;
                                                                        }
                                                                    }

                                                                    // The saved entry is removed only after the labels
                                                                    // are reset. The return then skips the registration
                                                                    // path below.
                                                                    await myFlightStatus.DeleteMyFlightStatusAsync(selectedFlightDetails);

                                                                    return;
                                                                }

                                                                return;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Caps tracking at five saved journeys. For example, with 5 saved
                                // and no match, an info dialog is shown and nothing is registered.
                                // With 4 saved, registration proceeds.
                                if (allSavedStatus?.Count >= 5)
                                {
                                    PageService.GetPageServiceInstance.OnDisplayInfoAsync("", Resources.MoreThatFiveTrackingNotAllowed, Resources.Ok.ToUpper());

                                    return;
                                }

                                // Passing true registers notifications. If registration fails,
                                // labels and local storage stay unchanged.
                                if (await FlightStatusTracking.FlightStatusNotificationRegister(selectedFlightDetails, true))
                                {
                                    foreach (FlightDetailViewModel FD in FlightStatusSummaryList)
                                    {
                                        if (FD.flightGroupId == selectedFlightDetails?.FirstOrDefault().flightGroupId)
                                        {
                                            // Every row in the group now offers untracking,
                                            // matching what the next tap will do.
                                            FD.TrackingText = Resources.UntrackFlight;
                                        }
                                    }
                                    if (selectedFlightDetails.Count > 0)
                                    {
                                        // The timestamp and description are set only on the first
                                        // leg, in UTC. The description comes from the tapped row,
                                        // which may not be the first leg.
                                        selectedFlightDetails.FirstOrDefault().StoredDateTime = DateTime.UtcNow;
                                        selectedFlightDetails.FirstOrDefault().FlightDescription = flightDetail.FlightDescription;

                                        // Saves the whole leg list as one entry. This is the shape
                                        // that the matching loop above reads back.
                                        await myFlightStatus.SaveFlightStatusAsync(selectedFlightDetails);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including in storage or notification calls, is logged under this
                // type's full name. No message is shown to the user.
                Utility.ErrorLog(e, GetType().FullName);
            }
        }
    }
}
