/*
 * Toggles notification tracking for a flight group from today's flight-status results and exposes
 * bindable properties that raise change notifications. The tracking command takes the tapped row,
 * selects every leg sharing its flightGroupId and compares those legs with the stored tracked
 * flights. A matching stored entry is unregistered and deleted. With no match and fewer than five
 * stored entries, the legs are registered, the rows are relabelled and the legs are saved. Only
 * rows whose status is not departed or in route are acted on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public class FlightStatusResultTodayViewModel : BaseViewModel
    {
        private bool _trackingIsVisible;
        private string _trakingText;
        /// <summary>
        /// Public backing field of SelectedFlightStatus; assigning it directly bypasses the change
        /// notification raised by the property setter.
        /// </summary>
        public FlightDetailViewModel _selectedFlightStatus;
        /// <summary>
        /// Public backing field of TodayListItem; like the field above, writing it directly raises
        /// no notification.
        /// </summary>
        public FlightDetailViewModel todayListItem;
        private bool _noRouteInfoAvaiable;
        private IFlightStatusNotificationService NotificationService;

        /// <summary>
        /// The setter raises the notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool TrackingIsVisible
        {
            get => _trackingIsVisible;
            set
            {
                _trackingIsVisible = value;
                SetPropertyChanged("TrackingIsVisible");
            }
        }

        public string TrackingText
        {
            get => _trakingText;
            set
            {
                _trakingText = value;
                SetPropertyChanged("TrackingText");
            }
        }

        public bool NoRouteInfoAvaiable
        {
            get => _noRouteInfoAvaiable;
            set
            {
                _noRouteInfoAvaiable = value;
                SetPropertyChanged("NoRouteInfoAvaiable");
            }
        }

        private ObservableCollection<FlightDetailViewModel> _flightStatusSummaryList;
        public ObservableCollection<FlightDetailViewModel> FlightStatusSummaryList
        {
            get => _flightStatusSummaryList;
            set
            {
                _flightStatusSummaryList = value;
                SetPropertyChanged("FlightStatusSummaryList");
            }
        }

        /// <summary>
        /// The ref overload of SetPropertyChanged is given the field and stores the new value
        /// itself, which is why the setter has no assignment of its own.
        /// </summary>
        public FlightDetailViewModel SelectedFlightStatus
        {
            get => _selectedFlightStatus;
            set
            {
                SetPropertyChanged(ref _selectedFlightStatus, value, "SelectedFlightStatus");
            }
        }

        public FlightDetailViewModel TodayListItem
        {
            get => todayListItem;
            set => SetPropertyChanged(ref todayListItem, value, "TodayListItem");
        }

        /// <summary>
        /// Searched first by the tracking command; when this is non-null it wins even if empty, and
        /// the by-flight-number list is then ignored.
        /// </summary>
        public List<FlightDetailViewModel> FlightDetailViewModelListByRoute { get; set; }

        /// <summary>
        /// Searched only when the by-route list is null; if both are null nothing is selected and
        /// the command does nothing.
        /// </summary>
        public ObservableCollection<FlightDetailViewModel> FlightDetailViewModelListByFlightNumber { get; set; }


        public ICommand TrackingButtonCommand { get; private set; }

        /// <summary>
        /// The command passes the tapped row to the handler, and the label starts in the "track"
        /// state.
        /// </summary>
        public FlightStatusResultTodayViewModel()
        {
            TrackingButtonCommand = new Command<FlightDetailViewModel>(TodayTrackFlightStatus);
            TrackingIsVisible = true;
            TrackingText = Shared.Resources.TrackFlight;
            NotificationService = new FlightStatusNotificationService(new ApiFlightStatusNotificationService((Keys.MicroServiceUrl)));
        }

        /// <summary>
        /// Async void, so failures cannot reach the caller; the catch below logs them. Busy and HUD
        /// are disposed on every exit, including the early returns.
        /// </summary>
        private async void TodayTrackFlightStatus(FlightDetailViewModel flightDetail)
        {
            try
            {
                using (new Busy(this))
                {
                    using (new HUD())
                    {
                        FlightStatusTrackingViewModel FlightStatusTracking = new FlightStatusTrackingViewModel();
                        MyFlightStatus myFlightStatus = new MyFlightStatus();
                        List<FlightDetailViewModel> selectedFlightDetails = new List<FlightDetailViewModel>();

                        // Selection keys on flightGroupId, so a multi-leg trip is tracked or
                        // untracked as one unit of all its legs.
                        if (FlightDetailViewModelListByRoute != null)
                        {
                            selectedFlightDetails = FlightDetailViewModelListByRoute.Where(c => (c.flightGroupId == flightDetail.flightGroupId)).ToList();
                        }
                        else if (FlightDetailViewModelListByFlightNumber != null)
                        {
                            selectedFlightDetails = FlightDetailViewModelListByFlightNumber.Where(c => (c.flightGroupId == flightDetail.flightGroupId)).ToList();
                        }

                        if (selectedFlightDetails != null)
                        {
                            if (selectedFlightDetails?.Count > 0)
                            {
                                // The status string is compared case-insensitively with the enum
                                // member names, so "not_departed" matches NOT_DEPARTED; any other
                                // status falls through and nothing is registered or cancelled.
                                if (String.Equals(flightDetail?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED), StringComparison.OrdinalIgnoreCase) ||
                                    String.Equals(flightDetail?.generalStatusEnum, Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE), StringComparison.OrdinalIgnoreCase))
                                {
                                    // Each stored entry is itself a list of legs, which is why
                                    // first-leg and last-leg values are compared separately below.
                                    var allSavedStatus = await myFlightStatus.GetMyFlightStatusAsync();
                                    if (allSavedStatus?.Count > 0)
                                    {
                                        foreach (var Status in allSavedStatus)
                                        {
                                            // A stored entry counts as the same trip only if all
                                            // six checks pass: origin, flight date, scheduled
                                            // arrival date and origin time are taken from the
                                            // first legs, while destination and destination time
                                            // come from the last legs. For a trip A→B→C, a stored
                                            // entry starting at A and ending at C with the same
                                            // dates and times matches even if its middle leg
                                            // differs.
                                            if (Status?.FirstOrDefault()?.origin == selectedFlightDetails?.FirstOrDefault()?.origin)
                                            {
                                                if (Status?.LastOrDefault()?.destination == selectedFlightDetails?.LastOrDefault()?.destination)
                                                {
                                                    if (Status?.FirstOrDefault()?.flightDate == selectedFlightDetails?.FirstOrDefault()?.flightDate)
                                                    {
                                                        if (Status?.FirstOrDefault()?.FlightDateScheduleArrival == selectedFlightDetails?.FirstOrDefault()?.FlightDateScheduleArrival)
                                                        {
                                                            if (Status?.FirstOrDefault()?.OriginScheduleTime == selectedFlightDetails?.FirstOrDefault()?.OriginScheduleTime)
                                                            {
                                                                if (Status?.LastOrDefault()?.DestinationScheduledTime == selectedFlightDetails?.LastOrDefault()?.DestinationScheduledTime)
                                                                {
                                                                    // Passing false cancels the notification
                                                                    // registration. Only when cancellation succeeds are
                                                                    // the row labels reset and the stored entry deleted;
                                                                    // if it fails, the method returns without registering
                                                                    // the flight again.
                                                                    if (await FlightStatusTracking.FlightStatusNotificationRegister(selectedFlightDetails, false))
                                                                    {
                                                                        // Rows in the summary list that share the group id
                                                                        // go back to the "track" label; the list must be
                                                                        // non-null here.
                                                                        foreach (FlightDetailViewModel item in FlightStatusSummaryList)
                                                                        {
                                                                            if (item.flightGroupId == selectedFlightDetails.FirstOrDefault().flightGroupId)
                                                                            {
                                                                                item.TrackingText = (Resources.TrackFlight);
                                                                            }
                                                                        }
                                                                        await myFlightStatus.DeleteMyFlightStatusAsync(selectedFlightDetails);

                                                                        return;
                                                                    }

                                                                    // The method also returns when cancellation fails,
                                                                    // so a matched flight is never registered again in
                                                                    // the same call.
                                                                    return;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Reached only when no stored entry matched, so untracking
                                    // still works at the limit. With five or more stored entries
                                    // (for example exactly five) a message is shown and nothing is
                                    // registered.
                                    if (allSavedStatus?.Count >= 5)
                                    {
                                        PageService.GetPageServiceInstance.OnDisplayInfoAsync("", Shared.Resources.MoreThatFiveTrackingNotAllowed, Shared.Resources.Ok.ToUpper());

                                        return;
                                    }

                                    // Passing true registers the selected legs for notifications;
                                    // the labels are updated and the legs saved only if this
                                    // returns true.
                                    if (await FlightStatusTracking.FlightStatusNotificationRegister(selectedFlightDetails, true))
                                    {
                                        // Every summary row in the same flight group switches to
                                        // the "untrack" label so that the next tap cancels
                                        // tracking.
                                        foreach (FlightDetailViewModel item in FlightStatusSummaryList)
                                        {
                                            if (item.flightGroupId == selectedFlightDetails.FirstOrDefault().flightGroupId)
                                            {
                                                item.TrackingText = (Resources.UntrackFlight);
                                            }
                                        }

                                        if (selectedFlightDetails.Count > 0)
                                        {
                                            // Only the first leg gets the UTC timestamp and the
                                            // tapped row's description, and then the whole leg
                                            // list is saved as one entry.
                                            selectedFlightDetails.FirstOrDefault().StoredDateTime = DateTime.UtcNow;
                                            selectedFlightDetails.FirstOrDefault().FlightDescription = flightDetail.FlightDescription;

                                            await myFlightStatus.SaveFlightStatusAsync(selectedFlightDetails);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with this type's full name rather than shown to the user, so a
                // failed registration or save leaves the labels as they were before the failing
                // step.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
    }
}
