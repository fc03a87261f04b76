/*
 * Keeps the user's saved flight-status tracking list. Each saved entry is a list of legs, and one
 * instance of this same class is built per entry as a row in FlightStatusTrackingSummaryList.
 * PrepareFlightStatusTracking reads the saved legs and turns them into display rows.
 * SyncSavedFlightStatusTracking refetches stale entries by flight number or by route, rewrites or
 * deletes the saved legs, then calls PrepareFlightStatusTracking again.
 * InitilalizeFlightStatusViewModelAsync turns a service response into summaries and, as a side
 * effect, fills the per-leg lists that the sync reads right after it. Untracking unsubscribes
 * notifications first, then deletes the entry and reloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using EthiopianCalendar;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    /// <summary>
    /// Plays two roles. The page instance owns the commands, services and lists. Each row instance
    /// only carries the flat string properties that PrepareFlightStatusTracking copies from the
    /// first and last legs of one saved entry.
    /// </summary>
    public class FlightStatusTrackingViewModel : BaseViewModel
    {
        /// <summary>
        /// Sends the subscribe and unsubscribe requests built in FlightStatusNotificationRegister.
        /// It is created in the constructor, so every row instance builds one too.
        /// </summary>
        IFlightStatusNotificationService NotificationService;
        /// <summary>
        /// Backs FetchFlightStatusByFlightNumber and FetchFlightStatusByRoute. It is created in the
        /// constructor.
        /// </summary>
        private IFlightStatusService flightStatusService;
        private string _trackingStatus;
        private bool _noFlightTrackingInfoAvailable;
        public ICommand UnTrackingButtonCommand { get; private set; }
        public ICommand MyStatusTrackingRefreshListCommand { get; private set; }
        private string _arrivalAirportCity;
        private string _departureAirportCity;
        private string _flightDescription;
        private string _flightNumber;
        private string _origin;
        private string _destination;
        /// <summary>
        /// Localized display text for the status. _generalStatusEnum next to it holds the
        /// GeneralStatusEnum member name that the code compares against Enum.GetName results.
        /// </summary>
        private string _generalStatus;
        private string _generalStatusEnum;
        /// <summary>
        /// Either the localized "refreshed just now" text or the "last refreshed" template with its
        /// {0} filled in, worked out from the saved entry's StoredDateTime.
        /// </summary>
        private string _reservationRefreshInfo;
        private string _flightDate;
        private string _departurTime;
        private string _flightDateScheduleArrival;
        private string _arrivalTime;
        private string _departureTerminal;
        private string _arrivalTerminal;
        private bool _isRefreshing;
        private string _departureDate;
        private string _arrivalDate;
        private string _departureDateUtc;
        private string _arrivalDateUtc;
        private string _airlineCode;
        private string searchType;
        private string _originScheduleTime;
        private string _destinationScheduledTime;
        /// <summary>
        /// Groups the legs of one itinerary. The route parse numbers itineraries 0, 1, 2 in
        /// response order, and the sync selects legs by this id.
        /// </summary>
        private int _flightGroupId;
        private ImageSource _statusImage;
        private double _planIconRotation;

        /// <summary>
        /// Rotation of the plane icon in degrees. The constructor sets it to 0, and
        /// PrepareFlightStatusTracking sets 180 on each row when the app language is Arabic.
        /// </summary>
        public double PlanIconRotation
        {
            get
            {
                return _planIconRotation;
            }
            set
            {
                // Assigns the value and raises the notice on every set, without comparing it with
                // the old value.
                _planIconRotation = value; SetPropertyChanged("PlanIconRotation");
            }
        }
        public string ArrivalAirportCity
        {
            get
            {
                return _arrivalAirportCity;
            }
            set
            {
                SetPropertyChanged(ref _arrivalAirportCity, value, "ArrivalAirportCity");
            }
        }
        
        public string DepartureAirportCity
        {
            get
            {
                return _departureAirportCity;
            }
            set
            {
                SetPropertyChanged(ref _departureAirportCity, value, "DepartureAirportCity");
            }
        }
        
        public string FlightDescription
        {
            get
            {
                return _flightDescription;
            }
            set
            {
                SetPropertyChanged(ref _flightDescription, value, "FlightDescription");
            }
        }
        public string SearchType
        {
            get
            {
                return searchType;
            }
            set
            {
                SetPropertyChanged(ref searchType, value, "SearchType");
            }
        }
        public string FlightNumber
        {
            get
            {
                return _flightNumber;
            }
            set
            {
                SetPropertyChanged(ref _flightNumber, value, "FlightNumber");
            }
        }

        /// <summary>
        /// On a row this is the first saved leg's origin. UnTrackButton_Clicked compares it with
        /// the first leg of each saved entry to find the entry to delete.
        /// </summary>
        public string origin
        {
            get
            {
                return _origin;
            }
            set
            {
                SetPropertyChanged(ref _origin, value, "origin");
            }
        }


        /// <summary>
        /// On a row this is the last saved leg's destination, so a multi-leg trip shows its final
        /// stop. The untrack lookup also matches on it.
        /// </summary>
        public string destination
        {
            get
            {
                return _destination;
            }
            set
            {
                SetPropertyChanged(ref _destination, value, "destination");
            }
        }

        /// <summary>
        /// Starts as the last leg's status text. PrepareFlightStatusTracking may replace it with a
        /// combined upper-case resource string.
        /// </summary>
        public string generalStatus
        {
            get
            {
                return _generalStatus;
            }
            set
            {
                SetPropertyChanged(ref _generalStatus, value, "generalStatus");
            }
        }

        /// <summary>
        /// Holds a GeneralStatusEnum name as a string. PrepareFlightStatusTracking uses it to pick
        /// the status icon, and the other methods compare it, mostly ignoring case, to decide
        /// whether to save or delete.
        /// </summary>
        public string generalStatusEnum
        {
            get
            {
                return _generalStatusEnum;
            }
            set
            {
                SetPropertyChanged(ref _generalStatusEnum, value, "generalStatusEnum");
            }
        }
        public string departureDate
        {
            get
            {
                return _departureDate;
            }
            set
            {
                // Raises the notice before the field goes to the ref overload with the new value.
                // A listener that reads the property during this first notice still sees the old
                // value.
                SetPropertyChanged("departureDate");
                SetPropertyChanged(ref _departureDate, value, "departureDate");
            }
        }

        public string arrivalDate
        {
            get
            {
                return _arrivalDate;
            }
            set
            {
                // Same two-step notice as departureDate: the first notice fires while the old
                // value is still stored.
                SetPropertyChanged("arrivalDate");
                SetPropertyChanged(ref _arrivalDate, value, "arrivalDate");
            }
        }


        public string departureDateUtc
        {
            get
            {
                return _departureDateUtc;
            }
            set
            {
                // Same two-step notice, first with the old value.
                SetPropertyChanged("departureDateUtc");
                SetPropertyChanged(ref _departureDateUtc, value, "departureDateUtc");
            }
        }

        public string arrivalDateUtc
        {
            get
            {
                return _arrivalDateUtc;
            }
            set
            {
                // Same two-step notice as the other date setters.
                SetPropertyChanged("arrivalDateUtc");
                SetPropertyChanged(ref _arrivalDateUtc, value, "arrivalDateUtc");
            }
        }

        public string airlineCode
        {
            get
            {
                return _airlineCode;
            }
            set
            {
                // Same two-step notice. The airline code is later copied into the notification
                // request's Carrier field.
                SetPropertyChanged("airlineCode");
                SetPropertyChanged(ref _airlineCode, value, "airlineCode");
            }
        }

        /// <summary>
        /// Also set on the page instance while rows are built. That copy ends up holding the text
        /// computed for the last saved entry, while each row keeps its own copy.
        /// </summary>
        public string ReservationRefreshInfo
        {
            get { return _reservationRefreshInfo; }
            set { SetPropertyChanged(ref _reservationRefreshInfo, value, "ReservationRefreshInfo"); }
        }

        public string departureTerminal
        {
            get
            {
                return _departureTerminal;
            }
            set
            {
                SetPropertyChanged(ref _departureTerminal, value, "departureTerminal");
            }
        }

        public string arrivalTerminal
        {
            get
            {
                return _arrivalTerminal;
            }
            set
            {
                SetPropertyChanged(ref _arrivalTerminal, value, "arrivalTerminal");
            }
        }
        /// <summary>
        /// On a row it first receives the saved leg's value. It is then overwritten with text
        /// formatted from FlightDateUtc, either in the Ethiopian calendar or as "ddd, dd MMM".
        /// </summary>
        public string flightDate
        {
            get
            {
                return _flightDate;
            }
            set
            {
                SetPropertyChanged(ref _flightDate, value, "flightDate");
            }
        }

        /// <summary>
        /// Overwritten on a row with a time formatted from DepartureDateTimeUtc.
        /// </summary>
        public string departurTime
        {
            get
            {
                return _departurTime;
            }
            set
            {
                SetPropertyChanged(ref _departurTime, value, "departurTime");
            }
        }
        /// <summary>
        /// PrepareFlightStatusTracking never reformats it. It stays equal to the saved first leg's
        /// value, which the untrack lookup depends on.
        /// </summary>
        public string OriginScheduleTime
        {
            get
            {
                return _originScheduleTime;
            }
            set
            {
                // Direct assignment, so the notice is raised even when the value is unchanged.
                _originScheduleTime = value;
                SetPropertyChanged("OriginScheduleTime");
            }
        }

        /// <summary>
        /// Copied from the saved last leg without reformatting. It is the fifth key in the untrack
        /// lookup.
        /// </summary>
        public string DestinationScheduledTime
        {
            get
            {
                return _destinationScheduledTime;
            }
            set
            {
                _destinationScheduledTime = value;
                SetPropertyChanged("DestinationScheduledTime");
            }
        }
        /// <summary>
        /// On a row this becomes the arrival date text built from
        /// FlightDateScheduleArrivalDateTimeUtc.
        /// </summary>
        public string FlightDateScheduleArrival
        {
            get
            {
                return _flightDateScheduleArrival;
            }
            set
            {
                SetPropertyChanged(ref _flightDateScheduleArrival, value, "FlightDateScheduleArrival");
            }
        }

        public string arrivalTime
        {
            get
            {
                return _arrivalTime;
            }
            set
            {
                SetPropertyChanged(ref _arrivalTime, value, "arrivalTime");
            }
        }

        /// <summary>
        /// Bound refresh flag. The refresh command sets it true, the sync resets it to false at its
        /// start, and the command clears it again when the sync returns.
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                _isRefreshing = value;
                SetPropertyChanged("IsRefreshing");
            }
        }
        public int flightGroupId
        {
            get
            {
                return _flightGroupId;
            }
            set
            {
                SetPropertyChanged(ref _flightGroupId, value, "flightGroupId");
            }
        }
        /// <summary>
        /// Set from the empty string at creation through ImageSource's implicit string conversion.
        /// It is then replaced only for ARRIVED, IN_ROUTE and NOT_DEPARTED, so other states keep
        /// the empty image.
        /// </summary>
        public ImageSource StatusImage
        {
            get
            {
                return _statusImage;
            }
            set
            {
                _statusImage = value; SetPropertyChanged("StatusImage");
            }
        }
        public FlightStatusTrackingViewModel _selectedFlightStatus;
        private List<FlightStatusTrackingViewModel> flightStatusSummaryObj = new List<FlightStatusTrackingViewModel>();
        public FlightStatusTrackingViewModel SelectedFlightStatus
        {
            get
            {
                return _selectedFlightStatus;
            }
            set
            {
                SetPropertyChanged(ref _selectedFlightStatus, value, "SelectedFlightStatus");
            }
        }
        public FlightStatusTrackingViewModel trackingListItem;
        public FlightStatusTrackingViewModel TrackingListItem
        {
            get
            {
                return trackingListItem;
            }
            set
            {
                SetPropertyChanged(ref trackingListItem, value, "TrackingListItem");
            }
        }
        ObservableCollection<FlightStatusTrackingViewModel> _flightStatusTrackingSummaryList;
        /// <summary>
        /// UTC departure time text. FlightStatusNotificationRegister parses it into the HH:mm:ss
        /// Time of the request's departure date.
        /// </summary>
        public string OriginScheduleTimeUtc
        {
            get
            {
                return _originScheduleTimeUtc;
            }
            set
            {
                _originScheduleTimeUtc = value;
                SetPropertyChanged("OriginScheduleTimeUtc");
            }
        }

        /// <summary>
        /// UTC arrival time text, parsed into the arrival date's Time field of a notification
        /// request.
        /// </summary>
        public string DestinationScheduledTimeUtc
        {
            get
            {
                return _destinationScheduledTimeUtc;
            }
            set
            {
                _destinationScheduledTimeUtc = value;
                SetPropertyChanged("DestinationScheduledTimeUtc");
            }
        }
        /// <summary>
        /// Source of the formatted flightDate on a row, and the date key in the untrack lookup. A
        /// null value leaves flightDate empty in the non-Ethiopian format.
        /// </summary>
        public string FlightDateUtc
        {
            get
            {
                return _flightDateUtc;
            }
            set
            {
                _flightDateUtc = value;
                SetPropertyChanged("FlightDateUtc");
            }
        }
        private string _originScheduleTimeUtc;
        private string _destinationScheduledTimeUtc;
        private string _flightDateUtc;
        private string _departureDateTimeUtc;
        private string _flightDateScheduleArrivalDateTimeUtc;
        private string _arrivalDateTimeUtc;

        /// <summary>
        /// Parsed with the invariant culture to produce a row's departurTime.
        /// </summary>
        public string DepartureDateTimeUtc
        {
            get { return _departureDateTimeUtc; }
            set { SetPropertyChanged("DepartureDateTimeUtc"); SetPropertyChanged(ref _departureDateTimeUtc, value, "DepartureDateTimeUtc"); }
        }
        /// <summary>
        /// Parsed with the invariant culture to produce a row's arrivalTime.
        /// </summary>
        public string ArrivalDateTimeUtc
        {
            get { return _arrivalDateTimeUtc; }
            set { SetPropertyChanged("ArrivalDateTimeUtc"); SetPropertyChanged(ref _arrivalDateTimeUtc, value, "ArrivalDateTimeUtc"); }
        }
        public string FlightDateScheduleArrivalDateTimeUtc
        {
            get { return _flightDateScheduleArrivalDateTimeUtc; }
            set { SetPropertyChanged("FlightDateScheduleArrivalDateTimeUtc"); SetPropertyChanged(ref _flightDateScheduleArrivalDateTimeUtc, value, "FlightDateScheduleArrivalDateTimeUtc"); }
        }
        public string TrackingStatus
        {
            get
            {
                return _trackingStatus;
            }
            set
            {
                SetPropertyChanged(ref _trackingStatus, value, "TrackingStatus");
            }
        }
        /// <summary>
        /// Set true only when the saved store returns no entries. It is set false whenever at least
        /// one entry exists.
        /// </summary>
        public bool NoFlightTrackingInfoAvailable
        {
            get
            {
                return _noFlightTrackingInfoAvailable;
            }
            set
            {
                _noFlightTrackingInfoAvailable = value;
                SetPropertyChanged("NoFlightTrackingInfoAvailable");
            }
        }


        /// <summary>
        /// Bound row list. PrepareFlightStatusTracking sets it to null first and later replaces it
        /// with a new collection instead of editing it in place, so a reload reaches the UI through
        /// this property's notice.
        /// </summary>
        public ObservableCollection<FlightStatusTrackingViewModel> FlightStatusTrackingSummaryList
        {
            get
            {
                return _flightStatusTrackingSummaryList;
            }
            set
            {
                _flightStatusTrackingSummaryList = value;
                SetPropertyChanged("FlightStatusTrackingSummaryList");
            }
        }

        ObservableCollection<FlightDetailViewModel> _flightStatusSummaryList;
        /// <summary>
        /// Holds the summaries that InitilalizeFlightStatusViewModelAsync returns during a sync.
        /// The sync only goes on to match legs when it has at least one item.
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
        /// <summary>
        /// Per-leg list filled in flight-number mode by InitilalizeFlightStatusViewModelAsync. That
        /// method resets it to an empty collection on every call, and the sync sets it to null once
        /// it has picked the legs it needs.
        /// </summary>
        public ObservableCollection<FlightDetailViewModel> FlightDetailViewModelListByFlightNumber { get; set; }
        /// <summary>
        /// Per-leg list filled in route mode, with each leg tagged with its itinerary's
        /// flightGroupId. The sync reads it right after the call and then sets it to null.
        /// </summary>
        public List<FlightDetailViewModel> FlightDetailViewModelListsByRoute { get; set; }
        public FlightStatusTrackingViewModel()
        {
            // Wraps the async refresh in a lambda, because Command takes a delegate that returns
            // nothing.
            MyStatusTrackingRefreshListCommand = new Command(async () => await MyStatusTrackingRefreshList_Command());
            // The typed command receives the tapped row, which UnTrackButton_Clicked matches
            // against the saved entries.
            UnTrackingButtonCommand = new Command<FlightStatusTrackingViewModel>(UnTrackButton_Clicked);
            flightStatusService = new FlightStatusService(new ApiFlightStatusService());
            NotificationService = new FlightStatusNotificationService(new ApiFlightStatusNotificationService(Keys.MicroServiceUrl));
            PlanIconRotation = 0;
        }
        /// <summary>
        /// Rebuilds the bound rows from the saved entries. Every entry becomes a new instance of
        /// this class holding its formatted dates, a combined status and an icon. Errors are logged
        /// and swallowed, so an exception partway through leaves FlightStatusTrackingSummaryList
        /// null.
        /// </summary>
        public async Task PrepareFlightStatusTracking()
        {
            try
            {
                List<List<FlightDetailViewModel>> savedflightStatus = new List<List<FlightDetailViewModel>>();
                MyFlightStatus myFlightStatus = new MyFlightStatus();

                List<FlightStatusTrackingViewModel> flightStatusSummaryObj = new List<FlightStatusTrackingViewModel>();
                // Clears the bound list before the reload. If an exception is thrown later, the
                // list stays null.
                FlightStatusTrackingSummaryList = null;
                using (new HUD())
                {
                    // Each inner list is one tracked trip, with its legs in saved order. The first
                    // leg supplies the departure side of the row and the last leg the arrival
                    // side.
                    savedflightStatus = await myFlightStatus.GetMyFlightStatusAsync();
                    // The null-conditional Count makes both a null result and an empty result fall
                    // to the else branch, which reports that nothing is tracked.
                    if (savedflightStatus?.Count > 0)
                    {
                        NoFlightTrackingInfoAvailable = false;
                        foreach (var status in savedflightStatus)
                        {
                            // Minutes since the entry was last stored, truncated toward zero: 95.7
                            // elapsed minutes gives 95. An empty inner list makes FirstOrDefault
                            // return null, which throws here, and the outer catch ends the whole
                            // rebuild.
                            int diff = (int)(DateTime.UtcNow - status.FirstOrDefault().StoredDateTime).TotalMinutes;

                            var sharedCode = new SharedCode();
                            ReservationRefreshInfo = sharedCode.GetHoursAndMinutes(diff, true);
                            // Whenever the helper's text contains "0h 0m", the row shows the
                            // "refreshed just now" resource. Otherwise the text is put into the
                            // {0} slot of the "last refreshed" template.
                            if (ReservationRefreshInfo.Contains("0h 0m"))
                            {
                                ReservationRefreshInfo = Resources.RefreshedJustNow;
                            }
                            else
                            {
                                ReservationRefreshInfo = Resources.LastRefrheshdNTimeAgo.Replace("{0}", ReservationRefreshInfo);
                            }

                            // Departure-side values come from the first leg and arrival-side
                            // values from the last. For a two-leg trip from A via B to C, origin
                            // is A and destination is C. flightGroupId reads .Value, so a missing
                            // first leg throws.
                            FlightStatusTrackingViewModel flightStatusTrackingSummary = new FlightStatusTrackingViewModel()
                            {

                                FlightDescription = status?.FirstOrDefault().FlightDescription,
                                FlightNumber = status?.FirstOrDefault()?.flightNumber,
                                origin = status?.FirstOrDefault()?.origin,
                                DepartureAirportCity = status?.FirstOrDefault()?.DepartureAirportCity,
                                destination = status?.LastOrDefault()?.destination,
                                ArrivalAirportCity = status?.LastOrDefault()?.ArrivalAirportCity,
                                generalStatus = status?.LastOrDefault()?.generalStatus,
                                generalStatusEnum = status?.LastOrDefault()?.generalStatusEnum,
                                ReservationRefreshInfo = ReservationRefreshInfo,
                                flightDate = status?.FirstOrDefault()?.flightDate,
                                departurTime = status?.FirstOrDefault()?.OriginScheduleTime,
                                FlightDateScheduleArrival = status?.LastOrDefault()?.FlightDateScheduleArrival,
                                arrivalTime = status?.LastOrDefault()?.DestinationScheduledTime, 
                                departureTerminal = status?.FirstOrDefault()?.departureTerminal,
                                arrivalTerminal = status?.LastOrDefault()?.arrivalTerminal,
                                flightGroupId = (status?.FirstOrDefault()?.flightGroupId).Value,
                                departureDate = status?.FirstOrDefault()?.departureDate,
                                arrivalDate = status?.LastOrDefault()?.arrivalDate,
                                departureDateUtc = status?.FirstOrDefault()?.departureDateUtc,
                                arrivalDateUtc = status?.LastOrDefault()?.arrivalDateUtc,
                                airlineCode = status?.FirstOrDefault()?.airlineCode,
                                StatusImage = "",
                                SearchType = status?.FirstOrDefault()?.SearchType,
                                OriginScheduleTime = status?.FirstOrDefault()?.OriginScheduleTime,
                                DestinationScheduledTime = status?.LastOrDefault()?.DestinationScheduledTime,
                                DestinationScheduledTimeUtc = status?.LastOrDefault()?.DestinationScheduledTimeUtc,
                                OriginScheduleTimeUtc = status?.FirstOrDefault()?.OriginScheduleTimeUtc,
                                FlightDateUtc = status?.FirstOrDefault()?.FlightDateUtc,
                                DepartureDateTimeUtc = status?.FirstOrDefault()?.DepartureDateTimeUtc,
                                FlightDateScheduleArrivalDateTimeUtc = status?.LastOrDefault()?.FlightDateScheduleArrivalDateTimeUtc,
                                ArrivalDateTimeUtc = status?.LastOrDefault()?.ArrivalDateTimeUtc

                            };
                            // The Ethiopian branch reformats only the values whose UTC source is
                            // present. When a source is null, the value copied from the saved leg
                            // stays unchanged.
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                EthiopianCalendarFormatter ethiopianCalendarFormatter = new EthiopianCalendarFormatter();
                                if (flightStatusTrackingSummary.FlightDateUtc != null)
                                {
                                    // The saved UTC strings are parsed with the invariant culture.
                                    // Parsing must not depend on the device culture, which can
                                    // differ from the one they were written in.
                                    DateTime flightDate = Convert.ToDateTime(flightStatusTrackingSummary.FlightDateUtc, CultureInfo.InvariantCulture);
                                    flightStatusTrackingSummary.flightDate = ethiopianCalendarFormatter.FormatDate(flightDate);
                                }
                                if (flightStatusTrackingSummary.DepartureDateTimeUtc != null)
                                {

                                    DateTime departureDateTime = Convert.ToDateTime(flightStatusTrackingSummary.DepartureDateTimeUtc, CultureInfo.InvariantCulture);
                                    // Only the Time part of the formatter's result is kept,
                                    // because the date is shown separately in flightDate.
                                    flightStatusTrackingSummary.departurTime = ethiopianCalendarFormatter.FormatDateTime(departureDateTime, departureDateTime.Hour, departureDateTime.Minute).Time;
                                }
                                if (flightStatusTrackingSummary.FlightDateScheduleArrivalDateTimeUtc != null)
                                {
                                    DateTime arrivalDate = Convert.ToDateTime(flightStatusTrackingSummary.FlightDateScheduleArrivalDateTimeUtc, CultureInfo.InvariantCulture);
                                    flightStatusTrackingSummary.FlightDateScheduleArrival = ethiopianCalendarFormatter.FormatDate(arrivalDate);
                                }
                                if (flightStatusTrackingSummary.ArrivalDateTimeUtc != null)
                                {

                                    DateTime arrivalDateTimeUtc = Convert.ToDateTime(flightStatusTrackingSummary.ArrivalDateTimeUtc, CultureInfo.InvariantCulture);
                                    flightStatusTrackingSummary.arrivalTime = ethiopianCalendarFormatter.FormatDateTime(arrivalDateTimeUtc, arrivalDateTimeUtc.Hour, arrivalDateTimeUtc.Minute).Time;
                                }
                            }
                            else
                            {
                                // The dates are formatted in Resources.Culture as a short weekday,
                                // two-digit day and month abbreviation. A missing UTC date gives
                                // an empty string.
                                flightStatusTrackingSummary.flightDate = flightStatusTrackingSummary.FlightDateUtc != null ? Convert.ToDateTime(flightStatusTrackingSummary.FlightDateUtc, CultureInfo.InvariantCulture).ToString("ddd, dd MMM", Resources.Culture) : "";
                                // No null check here. Convert.ToDateTime turns a null string into
                                // DateTime.MinValue, so a missing departure time shows as "00:00".
                                flightStatusTrackingSummary.departurTime = Convert.ToDateTime(flightStatusTrackingSummary.DepartureDateTimeUtc, CultureInfo.InvariantCulture).ToString("HH:mm", CultureInfo.InvariantCulture);
                                flightStatusTrackingSummary.FlightDateScheduleArrival = flightStatusTrackingSummary.FlightDateScheduleArrivalDateTimeUtc != null ? Convert.ToDateTime(flightStatusTrackingSummary.FlightDateScheduleArrivalDateTimeUtc, CultureInfo.InvariantCulture).ToString("ddd, dd MMM", Resources.Culture) : "";
                                flightStatusTrackingSummary.arrivalTime = Convert.ToDateTime(flightStatusTrackingSummary.ArrivalDateTimeUtc, CultureInfo.InvariantCulture).ToString("HH:mm", CultureInfo.InvariantCulture);
                            }

                            // Combines the first and last leg statuses into one status for the
                            // whole trip. If the last leg has arrived, the trip counts as arrived,
                            // whatever the earlier legs show.
                            if (status?.LastOrDefault()?.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED))
                            {
                                flightStatusTrackingSummary.generalStatusEnum = (System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED)).ToString();
                                flightStatusTrackingSummary.generalStatus = Resources.Arrived.ToUpper();
                            }
                            else
                            {
                                // If the first leg has flown or is flying and the last leg is not
                                // yet departed or is in route, the trip shows IN_ROUTE. For
                                // example, first ARRIVED and last NOT_DEPARTED gives IN_ROUTE.
                                if (status?.FirstOrDefault()?.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED) ||
                                            status?.FirstOrDefault()?.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE))
                                {
                                    if (status?.LastOrDefault()?.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED) ||
                                       status?.LastOrDefault()?.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE))
                                    {
                                        flightStatusTrackingSummary.generalStatusEnum = (System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE)).ToString();
                                        flightStatusTrackingSummary.generalStatus = Resources.IN_ROUTE.ToUpper();
                                    }
                                    else
                                    {
                                        // Any other final-leg state, such as ERROR or
                                        // NO_ARRIVAL_INFO, is shown as the last leg reports it.
                                        flightStatusTrackingSummary.generalStatus = status?.LastOrDefault()?.generalStatus;
                                        flightStatusTrackingSummary.generalStatusEnum = status?.LastOrDefault()?.generalStatusEnum;
                                    }
                                }
                                else if (status?.FirstOrDefault()?.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED) ||
                                        status?.FirstOrDefault()?.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO) && status?.LastOrDefault()?.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED))
                                {
                                    // In the condition above, && binds tighter than ||. It reads
                                    // as: first leg NOT_DEPARTED, or first leg NO_TAKEOFF_INFO
                                    // together with last leg NOT_DEPARTED. A not-departed first
                                    // leg therefore wins whatever the last leg shows.
                                    flightStatusTrackingSummary.generalStatusEnum = (System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED)).ToString();
                                    flightStatusTrackingSummary.generalStatus = Resources.NOT_DEPARTED.ToUpper();
                                }
                                else
                                {
                                    // Fallback: the row keeps the last leg's status text and name.
                                    // An example is a NO_TAKEOFF_INFO first leg with an ERROR last
                                    // leg.
                                    flightStatusTrackingSummary.generalStatus = status?.LastOrDefault()?.generalStatus;
                                    flightStatusTrackingSummary.generalStatusEnum = status?.LastOrDefault()?.generalStatusEnum;
                                }
                            }

                            // Mirrors the plane icon for Arabic. Every other language keeps the
                            // constructor's 0 degrees.
                            if (Settings.Current.Language == System.Enum.GetName(typeof(Language), Language.Arabic))
                            {
                                flightStatusTrackingSummary.PlanIconRotation = 180;
                            }

                            // The icon is chosen from the combined status name, not from the raw
                            // last-leg value.
                            if (flightStatusTrackingSummary.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED))
                            {
                                flightStatusTrackingSummary.StatusImage = ImageSource.FromFile("Arrived.png");
                            }
                            else if (flightStatusTrackingSummary.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE))
                            {
                                flightStatusTrackingSummary.StatusImage = ImageSource.FromFile("progress.png");
                            }
                            else if (flightStatusTrackingSummary.generalStatusEnum == System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED))
                            {
                                flightStatusTrackingSummary.StatusImage = ImageSource.FromFile("departure.png");
                            }

                            // Rows are added in the order the store returned the entries.
                            flightStatusSummaryObj.Add(flightStatusTrackingSummary);
                        }
                        if (flightStatusSummaryObj?.Count > 0)
                        {
                            NoFlightTrackingInfoAvailable = false;
                            // A fresh collection is built from the finished list. The bound
                            // property changes once, instead of raising an event for every added
                            // row.
                            FlightStatusTrackingSummaryList = new ObservableCollection<FlightStatusTrackingViewModel>(flightStatusSummaryObj);
                        }
                    }
                    else
                    {
                        NoFlightTrackingInfoAvailable = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so awaiting callers always see a completed
                // task.
                Utility.ErrorLog(ex, GetType().FullName);
                return;
            }
        }

        /// <summary>
        /// Refreshes saved entries that are older than 60 minutes, or all of them when
        /// userRefreshed is true. For each one it fetches current status, rebuilds the summaries,
        /// picks the matching legs, and then saves or deletes the entry. Rows are rebuilt once
        /// after the loop.
        /// </summary>
        public async Task SyncSavedFlightStatusTracking(bool userRefreshed = false)
        {
            // The Busy scope covers the whole sync, including the final rebuild.
            using (new Busy(this))
            {
                // The refresh command sets this true just before calling, so the flag drops back
                // as soon as the sync starts.
                IsRefreshing = false;
                try
                {
                    MyFlightStatus myFlightStatus = new MyFlightStatus();
                    // A null result skips everything below, including the final rebuild of the
                    // rows.
                    List<List<FlightDetailViewModel>> savedflightStatus = await myFlightStatus.GetMyFlightStatusAsync();
                    if (savedflightStatus != null)
                    {
                        BulkFlightStatusResponse bulkResponse = null;
                        FinalFlightStatusByRouteResponse finalFlightStatusByRouteResponse = null;
                        var yesterday = "";
                        var today = "";
                        var tommorow = "";
                        if (savedflightStatus != null)
                        {
                            using (new HUD())
                            {


                                // The loop walks the list read above. Deleting an entry and
                                // rebuilding the rows inside the loop does not change which
                                // entries are visited.
                                foreach (var status in savedflightStatus)
                                {
                                    // The null-conditional chain turns a missing first leg into a
                                    // false here instead of a throw. In that case diff stays 0.
                                    var storedDateTimeExists = ((status?.FirstOrDefault()?.StoredDateTime).HasValue == true);
                                    int diff = 0;
                                    if (storedDateTimeExists)
                                    {
                                        var differnce = DateTime.UtcNow - status.FirstOrDefault().StoredDateTime;
                                        diff = (int)differnce.TotalMinutes;
                                    }

                                    // Example: an entry stored 75 minutes ago gives diff 75 and is
                                    // refetched. One stored 30 minutes ago is skipped unless the
                                    // user pulled to refresh.
                                    if (diff > 60 || userRefreshed)
                                    {
                                        // The saved SearchType decides which service is called.
                                        // Route entries are looked up from the first leg's origin
                                        // to the last leg's destination.
                                        if (status?.FirstOrDefault()?.SearchType == "Route")
                                        {
                                            finalFlightStatusByRouteResponse = await FetchFlightStatusByRoute(status?.FirstOrDefault()?.origin, status?.LastOrDefault()?.destination);
                                            // Today and tomorrow are taken from the first segment
                                            // of the first route. They are formatted with the
                                            // current culture and compared as strings with the
                                            // saved flightDate, so both must use the same text
                                            // format.
                                            today = Convert.ToDateTime(finalFlightStatusByRouteResponse?.TodayFlightStatusResponse?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.date).ToString("ddd, dd MMM");
                                            tommorow = Convert.ToDateTime(finalFlightStatusByRouteResponse?.TomorrowFlightStatusResponse?.RouteFlightStatusResponses?.FirstOrDefault()?.SegmentFlightStatusResponses?.FirstOrDefault()?.date).ToString("ddd, dd MMM");
                                        }
                                        else
                                        {
                                            // Any non-route entry is refetched by the first leg's
                                            // flight number. The fetch keeps only its digits.
                                            bulkResponse = await FetchFlightStatusByFlightNumber(status?.FirstOrDefault()?.flightNumber);

                                            // A response without a date converts to
                                            // DateTime.MinValue instead of throwing, so its text
                                            // can't equal a real saved date.
                                            yesterday = Convert.ToDateTime(bulkResponse?.YesterdayFlightStatusResponse?.date).ToString("ddd, dd MMM");
                                            today = Convert.ToDateTime(bulkResponse?.TodayFlightStatusResponse?.date).ToString("ddd, dd MMM");
                                            tommorow = Convert.ToDateTime(bulkResponse?.TomorrowFlightStatusResponse?.date).ToString("ddd, dd MMM");
                                        }

                                        // The flight-number response is used only when its
                                        // StatusAPI equals the Success name, ignoring case. A null
                                        // or failed response falls through to the route check.
                                        if (bulkResponse != null && string.Equals(bulkResponse?.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                        {
                                            // The flight-number response covers yesterday, today
                                            // and tomorrow. The saved flightDate text picks the
                                            // day block to summarize.
                                            if (yesterday == status?.FirstOrDefault()?.flightDate)
                                            {
                                                //yesterday
                                                FlightStatusSummaryList = await InitilalizeFlightStatusViewModelAsync(bulkResponse?.YesterdayFlightStatusResponse);

                                            }
                                            else if (today == status?.FirstOrDefault()?.flightDate)
                                            {
                                                //today
                                                FlightStatusSummaryList = await InitilalizeFlightStatusViewModelAsync(bulkResponse?.TodayFlightStatusResponse);
                                            }
                                            else if (tommorow == status?.FirstOrDefault()?.flightDate)
                                            {
                                                //tomorrow
                                                FlightStatusSummaryList = await InitilalizeFlightStatusViewModelAsync(bulkResponse?.TomorrowFlightStatusResponse);
                                            }
                                            else
                                            {

                                                // The saved date matches none of the returned days,
                                                // so the entry is deleted and the rows are rebuilt
                                                // at once.
                                                await myFlightStatus.DeleteMyFlightStatusAsync(status);
                                                await PrepareFlightStatusTracking();
                                            }
                                            // Replaced with a fresh object after use, so the next
                                            // entry is not matched against this response.
                                            bulkResponse = new BulkFlightStatusResponse();
                                        }
                                        else if (finalFlightStatusByRouteResponse != null && string.Equals(finalFlightStatusByRouteResponse?.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Route responses carry only today and tomorrow. A
                                            // saved route entry from an earlier day is deleted
                                            // below.
                                            if (today == status?.FirstOrDefault()?.flightDate)
                                            {
                                                //today
                                                FlightStatusSummaryList = await InitilalizeFlightStatusViewModelAsync(null, finalFlightStatusByRouteResponse?.TodayFlightStatusResponse);
                                            }
                                            else if (tommorow == status?.FirstOrDefault()?.flightDate)
                                            {
                                                //tomorrow
                                                FlightStatusSummaryList = await InitilalizeFlightStatusViewModelAsync(null, finalFlightStatusByRouteResponse?.TomorrowFlightStatusResponse);
                                            }
                                            else
                                            {
                                                await myFlightStatus.DeleteMyFlightStatusAsync(status);
                                                await PrepareFlightStatusTracking();

                                            }
                                            // Reset after use, the same way as the flight-number
                                            // response above.
                                            finalFlightStatusByRouteResponse = new FinalFlightStatusByRouteResponse();
                                        }
                                        // InitilalizeFlightStatusViewModelAsync must have run
                                        // before this point: its side effect fills
                                        // FlightDetailViewModelListByFlightNumber or
                                        // FlightDetailViewModelListsByRoute, which the code below
                                        // selects legs from.
                                        if (FlightStatusSummaryList?.Count > 0)
                                        {
                                            System.Collections.Generic.List<FlightDetailViewModel> flightStatus;

                                            flightStatus = new List<FlightDetailViewModel>();
                                            IEnumerable<int> groupID = null;
                                            if (status?.FirstOrDefault()?.SearchType == "Route")
                                            {
                                                // Summaries are matched on the first saved leg's
                                                // origin, destination, date and scheduled departure.
                                                // groupID is a deferred query, evaluated each time
                                                // the leg filter below tests a leg.
                                                groupID = FlightStatusSummaryList?.Where(S => S.origin == status.FirstOrDefault()?.origin
                                                                                          && S.destination == status.FirstOrDefault()?.destination
                                                                                          && S.flightDate == status.FirstOrDefault()?.flightDate
                                                                                          && S.OriginScheduleTime == status.FirstOrDefault()?.OriginScheduleTime).Select(S => S.flightGroupId);
                                                {
                                                    // Legs come from the per-leg route list and not from
                                                    // the summaries, so every leg of the matched
                                                    // itinerary is kept in order.
                                                    if (FlightDetailViewModelListsByRoute != null)
                                                    {
                                                        if (FlightDetailViewModelListsByRoute?.Count > 0)
                                                        {

                                                            // If no itinerary matched, groupID is empty and no
                                                            // legs are selected.
                                                            flightStatus = FlightDetailViewModelListsByRoute?.Where(FD => groupID.Take(1).Contains(FD.flightGroupId)).ToList();
                                                        }

                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // In flight-number mode the per-leg list also serves
                                                // as the summary source, so legs are matched
                                                // directly.
                                                if (FlightDetailViewModelListByFlightNumber != null)
                                                {
                                                    if (FlightDetailViewModelListByFlightNumber?.Count > 0)
                                                    {
                                                        // For flight-number searches, the first leg is matched
                                                        // on flight number, date and scheduled departure
                                                        // time. These are the same keys used when the flight
                                                        // was saved. Its group id then selects all legs.
                                                        groupID = FlightDetailViewModelListByFlightNumber?.Where(FD => FD.flightNumber == status?.FirstOrDefault()?.flightNumber
                                                                                                                                   && FD.flightDate == status?.FirstOrDefault()?.flightDate
                                                                                                                                   && FD.OriginScheduleTime == status?.FirstOrDefault()?.OriginScheduleTime).Select(FD => FD.flightGroupId).ToList();
                                                        // Take(1) keeps only the first matching group, so
                                                        // two itineraries sharing the same keys can't mix
                                                        // their legs.
                                                        flightStatus = FlightDetailViewModelListByFlightNumber?.Where(FD => groupID.Take(1).Contains(FD.flightGroupId)).ToList();

                                                    }
                                                }
                                            }

                                            // Both side-effect lists are cleared after use, so the
                                            // next entry can only see lists filled by its own
                                            // fetch.
                                            FlightDetailViewModelListByFlightNumber = null;
                                            FlightDetailViewModelListsByRoute = null;
                                            var expireDateTime1 = Convert.ToDateTime(flightStatus?.LastOrDefault()?.flightDate, CultureInfo.InvariantCulture);
                                            var expireTime1 = expireDateTime1.AddDays(1) - DateTime.Now;
                                            var minuteLeft1 = expireTime1.TotalMinutes;

                                            // An unfinished or unknown final state keeps the entry
                                            // and refreshes its stored status. ARRIVED removes it.
                                            // Any other value, including an empty leg list, leaves
                                            // the store untouched, so the entry is retried on the
                                            // next sync.
                                            if (string.Equals(flightStatus?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED), StringComparison.OrdinalIgnoreCase) || string.Equals(flightStatus?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE), StringComparison.OrdinalIgnoreCase) || string.Equals(flightStatus?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase) || string.Equals(flightStatus?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase) || string.Equals(flightStatus?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase))
                                            {

                                                // Fetched and saved legs are paired by index. If
                                                // there are more fetched legs than saved ones,
                                                // indexing into status throws, and the outer catch
                                                // ends the sync before the rows are rebuilt.
                                                for (int i = 0; i < flightStatus?.Count; i++)
                                                {

                                                    status[i].generalStatus = flightStatus[i]?.generalStatus;
                                                    status[i].generalStatusEnum = flightStatus[i]?.generalStatusEnum;
                                                    // Stamping the time restarts the 60-minute window
                                                    // checked above.
                                                    status[i].StoredDateTime = DateTime.UtcNow;
                                                }
                                                // Only the status fields and the time stamp change.
                                                // The other saved leg fields are kept as they were.
                                                await myFlightStatus.SaveFlightStatusAsync(status);
                                            }
                                            else if (string.Equals(flightStatus?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase))
                                            {
                                                // A trip whose last leg has arrived is no longer
                                                // tracked.
                                                await myFlightStatus.DeleteMyFlightStatusAsync(status);
                                            }
                                        }

                                    }
                                }
                                bulkResponse = null;
                            }

                        }
                        // One rebuild after the loop, so the rows reflect every save and delete
                        // made above.
                        await PrepareFlightStatusTracking();
                        savedflightStatus = null;
                        bulkResponse = null;
                        finalFlightStatusByRouteResponse = null;
                        today = null;

                    }

                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                    return;
                }
            }
        }

        /// <summary>
        /// Applies the status that a details view shows to the matching saved entry. Same rule as
        /// the sync: unfinished states update the entry, ARRIVED deletes it.
        /// </summary>
        public async Task UpdateSelectedFlightStatusAsync(List<FlightDetailViewModel> selectedFlightDetails, ObservableCollection<FlightDetailViewModel> flightStatusSummary)
        {
            try
            {
                // Returns at once if either argument is null. The summary collection is not used
                // past this check.
                if (selectedFlightDetails == null || flightStatusSummary == null)
                {
                    return;
                }
                MyFlightStatus myFlightStatus = new MyFlightStatus();
                // Rereads the store so the match is made against what is currently saved.
                List<List<FlightDetailViewModel>> savedflightStatus = await myFlightStatus.GetMyFlightStatusAsync();
                List<FlightDetailViewModel> savedFlight = new List<FlightDetailViewModel>();
                if (savedflightStatus != null && savedflightStatus?.Count > 0)
                {
                    if (selectedFlightDetails?.FirstOrDefault()?.SearchType == "Route")
                    {
                        // Route entries are matched on their first leg's origin, destination, date
                        // and scheduled departure. List.Find returns null when nothing matches,
                        // and that case is checked below.
                        savedFlight = savedflightStatus?.Find(FS => FS?.FirstOrDefault()?.origin == selectedFlightDetails?.FirstOrDefault()?.origin
                                                                 && FS?.FirstOrDefault().destination == selectedFlightDetails?.FirstOrDefault()?.destination
                                                                 && FS?.FirstOrDefault().flightDate == selectedFlightDetails?.FirstOrDefault()?.flightDate
                                                                 && FS?.FirstOrDefault().OriginScheduleTime == selectedFlightDetails?.FirstOrDefault()?.OriginScheduleTime);
                    }
                    else
                    {
                        // Flight-number entries are matched on flight number, date and scheduled
                        // departure of the first leg.
                        savedFlight = savedflightStatus?.Find(FD => FD?.FirstOrDefault().flightNumber == selectedFlightDetails?.FirstOrDefault().flightNumber
                                                                 && FD?.FirstOrDefault()?.flightDate == selectedFlightDetails?.FirstOrDefault()?.flightDate
                                                                 && FD?.FirstOrDefault()?.OriginScheduleTime == selectedFlightDetails?.FirstOrDefault()?.OriginScheduleTime);
                    }

                    if (savedFlight != null && savedFlight?.Count > 0)
                    {
                        // The status check reads the last selected leg, because a trip is
                        // unfinished until its final leg arrives.
                        if (string.Equals(selectedFlightDetails?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(selectedFlightDetails?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(selectedFlightDetails?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(selectedFlightDetails?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(selectedFlightDetails?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase))
                        {
                            // Pairs legs by index, as the sync does. If there are more selected
                            // legs than saved ones, this throws and the error is logged.
                            for (int i = 0; i < selectedFlightDetails?.Count; i++)
                            {
                                savedFlight[i].generalStatus = selectedFlightDetails[i]?.generalStatus;
                                savedFlight[i].generalStatusEnum = selectedFlightDetails[i]?.generalStatusEnum;
                                savedFlight[i].StoredDateTime = DateTime.UtcNow;
                            }
                            // Writes back the saved legs, now holding the selected status and a
                            // fresh time stamp.
                            await myFlightStatus.SaveFlightStatusAsync(savedFlight);
                        }
                        else if (string.Equals(selectedFlightDetails?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase))
                        {
                            await myFlightStatus.DeleteMyFlightStatusAsync(savedFlight);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Fetches yesterday, today and tomorrow status for a flight number. Failures, including a
        /// null argument, are logged and return null, which the sync treats as no usable response.
        /// </summary>
        public async Task<BulkFlightStatusResponse> FetchFlightStatusByFlightNumber(string flight)
        {
            try
            {
                var flightNumber = "";
                // Keeps only the digits: "XY0123" becomes "0123", so an airline prefix never
                // reaches the request.
                flightNumber = String.Join("", flight.ToCharArray().Where(Char.IsDigit));
                return await flightStatusService.FlightStatusByFlightNumberAsync(Fusillade.Priority.UserInitiated, new FlightStatusByFlightNoReq() { FlightNo = flightNumber }, "Bearer OAUTH-TOKEN");
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
                return null;
            }
        }

        /// <summary>
        /// Fetches route status for an origin and destination code pair. Errors are logged and give
        /// null.
        /// </summary>
        public async Task<FinalFlightStatusByRouteResponse> FetchFlightStatusByRoute(string origin, string destination)
        {
            try
            {
                return await flightStatusService.FlightStatusByRouteAsync(Fusillade.Priority.UserInitiated, new FlightStatusByRouteReq { OrigCode = origin, DestCode = destination }, "Bearer OAUTH-TOKEN");
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
                return null;
            }
        }

        /// <summary>
        /// Builds one summary per itinerary from either a flight-number day response or a route day
        /// response, whichever is non-null. It also leaves the legs in
        /// FlightDetailViewModelListByFlightNumber or FlightDetailViewModelListsByRoute. Callers
        /// that read those lists must call this first.
        /// </summary>
        public async Task<ObservableCollection<FlightDetailViewModel>> InitilalizeFlightStatusViewModelAsync(FlightStatusResponse FlightListToday = null, DayRouteFlightStatusResponse FlightStatusResponse = null)
        {
            try
            {
                FlightDetailViewModel flightDetailViewModel = new FlightDetailViewModel();
                // Reset on every call, in route mode as well, so a list from an earlier call is
                // never read after this one.
                FlightDetailViewModelListByFlightNumber = new ObservableCollection<FlightDetailViewModel>();
                if (FlightListToday != null)
                {

                    // In flight-number mode the collection holds every leg. The summary for each
                    // group hangs off the leg as FlightStatusSummery.
                    FlightDetailViewModelListByFlightNumber = flightDetailViewModel.CreateFlightStatusObservableCollection(FlightListToday);
                    var FlightStatusSummaryObj = new List<FlightDetailViewModel>();
                    // GroupBy keeps groups in first-appearance order and their legs in list order,
                    // so each pick is the itinerary's first leg.
                    var flightList = FlightDetailViewModelListByFlightNumber.GroupBy(grp => grp.flightGroupId).Select(x => x.FirstOrDefault()).ToList();
                    foreach (var flight in flightList)
                    {
                        // The city names come from the first leg anywhere in the list whose origin
                        // matches, or whose destination matches, the summary's endpoint.
                        var departureCity = FlightDetailViewModelListByFlightNumber.Where(f => f.origin == flight?.FlightStatusSummery?.origin).Select(f => f.DepartureAirportCity).FirstOrDefault();
                        flight.FlightStatusSummery.DepartureAirportCity = departureCity;
                        var arrivalAirportCity = FlightDetailViewModelListByFlightNumber.Where(f => f.destination == flight?.FlightStatusSummery?.destination).Select(f => f.ArrivalAirportCity).FirstOrDefault();
                        flight.FlightStatusSummery.ArrivalAirportCity = arrivalAirportCity;

                        FlightStatusSummaryObj.Add(flight.FlightStatusSummery);
                    }
                    // When no summaries were built, flight-number mode falls through to return
                    // null, while route mode returns an empty collection.
                    if (FlightStatusSummaryObj?.Count > 0) { return new ObservableCollection<FlightDetailViewModel>(FlightStatusSummaryObj); }
                }
                else if (FlightStatusResponse != null)
                {
                    // New list for every call in route mode. The sync reads it right after the
                    // call returns.
                    FlightDetailViewModelListsByRoute = new List<FlightDetailViewModel>();
                    {
                        if (FlightStatusResponse != null)
                        {
                            if (FlightStatusResponse.RouteFlightStatusResponses?.Count > 0)
                            {
                                // Counter shared by every itinerary in this response. It starts at
                                // 0 each call, so group ids are response positions.
                                int flightGroupId = 0;
                                int FlightsBetweenOD;
                                int NoOfConxAp;
                                List<string> flightNumbersBetweenOD = new List<string>();
                                foreach (var RouteflightStatusResponse in FlightStatusResponse.RouteFlightStatusResponses)
                                {
                                    // Both counters and the code list restart per itinerary, so
                                    // stop counts never carry over.
                                    FlightsBetweenOD = 0;
                                    NoOfConxAp = 0;
                                    flightNumbersBetweenOD = new List<string>();

                                    foreach (var flightStatusResponse in RouteflightStatusResponse.SegmentFlightStatusResponses)
                                    {

                                        if (flightStatusResponse.flights != null)
                                        {
                                            // Counts flights across all segments of one itinerary.
                                            // A three-leg trip gives 3.
                                            FlightsBetweenOD = FlightsBetweenOD + flightStatusResponse.flights.Count();
                                            foreach (var flight in flightStatusResponse.flights)
                                            {
                                                // The list is named for flight numbers but holds
                                                // each flight's arrival airport code, in order.
                                                flightNumbersBetweenOD.Add(flight.arrivalInfo.airportCode);
                                                NoOfConxAp = NoOfConxAp + 1;
                                            }
                                            foreach (var FlightDetail in flightDetailViewModel.CreateFlightStatusObservableCollection(flightStatusResponse))
                                            {
                                                // The group id and search type go on both the leg
                                                // and its summary. Leg selection in the sync reads
                                                // the leg's id, while the description loop below
                                                // reads the summary's id.
                                                FlightDetail.flightGroupId = flightGroupId;
                                                FlightDetail.FlightStatusSummery.flightGroupId = flightGroupId;
                                                FlightDetail.SearchType = "Route";
                                                FlightDetail.FlightStatusSummery.SearchType = "Route";
                                                FlightDetailViewModelListsByRoute.Add(FlightDetail);
                                            }
                                        }
                                    }
                                    string allflightsBetweenOd;

                                    // Only multi-flight itineraries get a stop description. Direct
                                    // ones keep the description the leg factory gave them.
                                    if (FlightsBetweenOD > 1)
                                    {
                                        // The list count equals NoOfConxAp here, since both grow
                                        // by one per flight. This removes the last code, the final
                                        // arrival, and leaves the connection airports.
                                        if (flightNumbersBetweenOD.Count > NoOfConxAp - 1)
                                        {
                                            //alltheways stop at destiation is removed
                                            flightNumbersBetweenOD.RemoveAt(NoOfConxAp = NoOfConxAp - 1);
                                        }
                                        allflightsBetweenOd = string.Join(",", flightNumbersBetweenOD.ToArray());
                                        // Example: flights arriving at B, C and D leave codes B
                                        // and C, so the text reads "2 " followed by the Stops
                                        // resource and ": B,C".
                                        allflightsBetweenOd = string.Format("{0} {1}: {2}", FlightsBetweenOD - 1, Resources.Stops, allflightsBetweenOd);
                                        foreach (var FlightDetail in FlightDetailViewModelListsByRoute.Where(f => f.FlightStatusSummery.flightGroupId == flightGroupId))
                                        {
                                            FlightDetail.FlightStatusSummery.FlightDescription = allflightsBetweenOd;
                                        }
                                    }
                                    // Advances even when an itinerary had no flights, so ids stay
                                    // aligned with response order.
                                    flightGroupId++;
                                }
                            }
                        }
                    }

                    var flightStatusSummaryObj = new List<FlightDetailViewModel>();
                    // Takes each itinerary's first leg in order. Its summary is completed below
                    // with arrival-side values from the itinerary's last leg.
                    var flightList = FlightDetailViewModelListsByRoute.GroupBy(grp => grp.flightGroupId).Select(x => x.FirstOrDefault()).ToList();
                    List<List<FlightDetailViewModel>> savedflightStatus = new List<List<FlightDetailViewModel>>();
                    MyFlightStatus myFlightStatus = new MyFlightStatus();
                    // The saved entries decide below whether each summary offers Track or Untrack.
                    savedflightStatus = await myFlightStatus.GetMyFlightStatusAsync();
                    foreach (var flight in flightList)
                    {
                        var flightNumberList = FlightDetailViewModelListsByRoute?.Where(fd => fd.flightGroupId == flight.flightGroupId);
                        flight.FlightStatusSummery.destination = flightNumberList?.LastOrDefault()?.destination;
                        flight.FlightStatusSummery.arrivalTime = FlightDetailViewModelListsByRoute?.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.arrivalTime).LastOrDefault();
                        // Final states and missing or failed data hide the tracking action. Only
                        // not-departed, in-route or unlisted states stay trackable.
                        if (string.Equals(flightNumberList?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ARRIVED), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(flightNumberList?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_TAKEOFF_INFO), StringComparison.OrdinalIgnoreCase) ||
                             string.Equals(flightNumberList?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NO_ARRIVAL_INFO), StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(flightNumberList?.LastOrDefault()?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.ERROR), StringComparison.OrdinalIgnoreCase))
                        {
                            flight.FlightStatusSummery.TrackingIsVisible = false;
                            flight.FlightStatusSummery.NoTrackButton = true;
                        }
                        else
                        {
                            flight.FlightStatusSummery.TrackingIsVisible = true;
                            flight.FlightStatusSummery.NoTrackButton = false;

                            // Defaults to Track. It switches to Untrack if any saved entry holds a
                            // leg with the same origin, destination, date and both scheduled times
                            // as this itinerary's first leg.
                            flight.FlightStatusSummery.TrackingText = Resources.TrackFlight;
                            if (savedflightStatus.Count > 0)
                            {
                                foreach (var status in savedflightStatus)
                                {
                                    if (status?.Find(FD => FD?.origin == flight?.origin
                                                        && FD?.destination == flight?.destination
                                                        && FD?.flightDate == flight?.flightDate
                                                        && FD?.OriginScheduleTime == flight?.OriginScheduleTime
                                                        && FD?.DestinationScheduledTime == flight?.DestinationScheduledTime) != null)
                                    {
                                        flight.FlightStatusSummery.TrackingText = Resources.UntrackFlight;
                                    }
                                }
                            }
                        }
                        // Unlike flight-number mode, the arrival city here is set from the last
                        // leg's destination value.
                        flight.FlightStatusSummery.ArrivalAirportCity = flightNumberList?.LastOrDefault()?.destination;
                        // Status, status name and arrival date come from the last leg, so the
                        // summary shows where the trip ends up.
                        flight.FlightStatusSummery.generalStatus = FlightDetailViewModelListsByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.generalStatus).LastOrDefault();
                        flight.FlightStatusSummery.generalStatusEnum = FlightDetailViewModelListsByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.generalStatusEnum).LastOrDefault();
                        flight.FlightStatusSummery.FlightDateScheduleArrival = FlightDetailViewModelListsByRoute.Where(fd => fd.flightGroupId == flight.flightGroupId).Select(fd => fd.FlightDateScheduleArrival).LastOrDefault();
                        // The departure city is taken from the first leg in the whole route list
                        // whose origin matches.
                        var departureCity = FlightDetailViewModelListsByRoute.Where(f => f.origin == flight.FlightStatusSummery.origin).Select(f => f.DepartureAirportCity).FirstOrDefault();
                        flight.FlightStatusSummery.DepartureAirportCity = departureCity;
                        flightStatusSummaryObj.Add(flight.FlightStatusSummery);
                    }
                    // Any legs produce the summaries. A response without routes yields an empty
                    // collection instead of null.
                    if (FlightDetailViewModelListsByRoute?.Count > 0) { return new ObservableCollection<FlightDetailViewModel>(flightStatusSummaryObj); }
                    return new ObservableCollection<FlightDetailViewModel>();
                }
                // Reached when both arguments are null, or in flight-number mode when no summaries
                // were built.
                return null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
                return null;
            }
        }

        /// <summary>
        /// Pull-to-refresh handler. It forces a sync of every saved entry, whatever its age.
        /// </summary>
        async Task MyStatusTrackingRefreshList_Command()
        {
            try
            {
                // Offline, it shows the network message and returns without touching the refresh
                // flag.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                IsRefreshing = true;
                // Passing true bypasses the 60-minute threshold in the sync.
                await SyncSavedFlightStatusTracking(true);
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Untrack handler for a row. It is async void, so it can't be awaited; the try/catch logs
        /// failures so none escape the command.
        /// </summary>
        async void UnTrackButton_Clicked(FlightStatusTrackingViewModel trackingSummery)
        {
            try
            {
                using (new Busy(this))
                using (new HUD())
                {
                    MyFlightStatus myFlightStatus = new MyFlightStatus();
                    List<List<FlightDetailViewModel>> status = await myFlightStatus.GetMyFlightStatusAsync();
                    List<FlightDetailViewModel> selectedFlightDetails = new List<FlightDetailViewModel>();
                    if (status != null)
                    {
                        // These keys mirror how PrepareFlightStatusTracking filled the row:
                        // origin, FlightDateUtc and departure time from the first leg, destination
                        // and arrival time from the last. That makes the tapped row find its own
                        // entry.
                        selectedFlightDetails = status.Find(FD => (FD?.FirstOrDefault()?.origin == trackingSummery?.origin &&
                                                                FD?.LastOrDefault()?.destination == trackingSummery?.destination &&
                                                                FD?.FirstOrDefault()?.FlightDateUtc == trackingSummery?.FlightDateUtc &&
                                                                FD?.FirstOrDefault()?.OriginScheduleTime == trackingSummery?.OriginScheduleTime &&
                                                                FD?.LastOrDefault()?.DestinationScheduledTime == trackingSummery?.DestinationScheduledTime));

                        // List.Find returns null when no entry matches. Nothing is unsubscribed or
                        // deleted in that case.
                        if (selectedFlightDetails == null)
                        {
                            return;
                        }
                        // Deletion waits for a successful unsubscribe. If the notification service
                        // fails, the trip stays tracked and visible.
                        if (await FlightStatusNotificationRegister(selectedFlightDetails, false))
                        {
                            await myFlightStatus.DeleteMyFlightStatusAsync(selectedFlightDetails);
                            // Reload so the removed trip disappears from the bound list.
                            await PrepareFlightStatusTracking();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Builds one subscription request and sends it in a single call. It holds an entry for
        /// each leg that is not departed or in route; other legs are skipped. Returns true when
        /// nothing was given or when the service reports Success, and false on any other answer or
        /// exception.
        /// </summary>
        public async Task<bool> FlightStatusNotificationRegister(List<FlightDetailViewModel> selectedFlightDetails, bool subscribing)
        {
            try
            {
                using (new HUD())
                {
                    // Starts true, so a null or empty leg list sends nothing and reports success.
                    // Untracking then still deletes the entry.
                    bool registrationSuccessfull = true;
                    FlightSubscriptionRequest flightSubscriptionRequest = new FlightSubscriptionRequest();
                    if (selectedFlightDetails != null && selectedFlightDetails.Count > 0)
                    {
                        foreach (var flight in selectedFlightDetails)
                        {
                            if (string.Equals(flight?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.NOT_DEPARTED), StringComparison.OrdinalIgnoreCase) ||
                                string.Equals(flight?.generalStatusEnum, System.Enum.GetName(typeof(GeneralStatusEnum), GeneralStatusEnum.IN_ROUTE), StringComparison.OrdinalIgnoreCase))
                            {
                                string _flightNumberTemp = "";
                                // Same digit filtering as the flight-number fetch.
                                string flightNumberTemp = String.Join(_flightNumberTemp, flight?.flightNumber?.ToCharArray().Where(Char.IsDigit));
                                var flightNotificationReq = new FlightStatusNotificationRequest();
                                flightNotificationReq.FlightNumber = flightNumberTemp;
                                flightNotificationReq.Carrier = flight?.airlineCode;
                                flightNotificationReq.DepartureAirport = flight.origin;
                                flightNotificationReq.ArrivalAirport = flight.destination;
                                flightNotificationReq.DeviceId = Settings.Current?.ChannelId;
                                // Enum.Parse is case-sensitive by default here, while the filter
                                // above ignores case. A name it can't parse throws, and the catch
                                // returns false.
                                flightNotificationReq.FlightStatus = (GeneralStatusEnum)Enum.Parse(typeof(GeneralStatusEnum), flight.generalStatusEnum);
                                // Every runtime platform other than Android is reported as iOS.
                                flightNotificationReq.Platform = (Device.RuntimePlatform == Device.Android ? AppPlatform.Android : AppPlatform.IOS);
                                flightNotificationReq.NotificationType = NotificationType.Flight;
                                // Date parts come from the UTC date string and the time from the
                                // UTC schedule string, each printed in the invariant culture. A
                                // null source becomes DateTime.MinValue, giving year "0001", month
                                // "01", day "01".
                                flightNotificationReq.DepartureDate = new DepartureDate
                                {
                                    Year = Convert.ToDateTime(flight?.departureDateUtc).ToString("yyyy", CultureInfo.InvariantCulture),
                                    Month = Convert.ToDateTime(flight?.departureDateUtc).ToString("MM", CultureInfo.InvariantCulture),
                                    Day = Convert.ToDateTime(flight?.departureDateUtc).ToString("dd", CultureInfo.InvariantCulture),
                                    Time = Convert.ToDateTime(flight?.OriginScheduleTimeUtc).ToString("HH:mm:ss", CultureInfo.InvariantCulture)
                                };
                                // Arrival parts are built the same way from the UTC arrival date
                                // and scheduled arrival time.
                                flightNotificationReq.ArrivalDate = new ArrivalDate
                                {
                                    Year = Convert.ToDateTime(flight?.arrivalDateUtc).ToString("yyyy", CultureInfo.InvariantCulture),
                                    Month = Convert.ToDateTime(flight?.arrivalDateUtc).ToString("MM", CultureInfo.InvariantCulture),
                                    Day = Convert.ToDateTime(flight?.arrivalDateUtc).ToString("dd", CultureInfo.InvariantCulture),
                                    Time = Convert.ToDateTime(flight?.DestinationScheduledTimeUtc).ToString("HH:mm:ss", CultureInfo.InvariantCulture)
                                };
                                // The same request shape serves both subscribing and, with false,
                                // unsubscribing.
                                flightNotificationReq.IsSubscribing = subscribing;
                                flightNotificationReq.IsUrbanAirShip = true;
                                // Arabic sends a fixed code. Every other language sends the
                                // upper-cased localized code.
                                if (Settings.Current.Language == System.Enum.GetName(typeof(Language), Language.Arabic))
                                {
                                    flightNotificationReq.Language = "RA";
                                }
                                else
                                {
                                    flightNotificationReq.Language = Utility.GetLocalizedLanguageCode()?.ToUpper();
                                }
                                flightSubscriptionRequest.FlightSubscriptionRequests.Add(flightNotificationReq);
                            }
                        }

                        // Sent even if no leg qualified, so the request may carry no entries. A
                        // null response throws and ends up as false.
                        var flightNotificationResponse = await NotificationService.GetStatusNotificationAsync(Fusillade.Priority.UserInitiated, flightSubscriptionRequest, "Bearer OAUTH-TOKEN");
                        // Unlike the status checks elsewhere in this class, this comparison is
                        // case-sensitive.
                        if (string.Equals(flightNotificationResponse.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.Success)))
                        {
                            registrationSuccessfull = true;
                        }
                        else
                        {
                            registrationSuccessfull = false;
                        }
                    }
                    return registrationSuccessfull;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
                // Any exception, including from the HUD scope, counts as failure, so untracking
                // leaves the saved entry in place.
                return false;
            }
        }
    }
}
