/*
 * Turns one flight status response into bindable records, one per leg, plus a single journey
 * summary that all of them share. FlightDetailViewModel is both the record type and the builder.
 * CreateFlightStatusObservableCollection passes the response to flightListExtract with group 1.
 * flightListExtract fills a new instance for each leg through the timestamp helpers, which pick
 * the actual time first, then the estimated time, then the scheduled time. Dates and times are
 * first written in Gregorian form, and when Settings.Current.ShowDateTimeInEthiopianCalendar is
 * set, several are overwritten with Ethiopian calendar text, so Gregorian copies are taken before
 * that step. Setters report changes through BaseViewModel's SetPropertyChanged, and several also
 * raise the name of a derived HasValue property so that visibility bindings refresh.
 */
using DallaVex.Shared;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;


namespace DallaVex.FlightStatus
{
    /// <summary>
    /// Instances play two roles: a leg record and the journey summary that each leg points to. The
    /// builder methods are instance methods, but they create and fill new instances and leave the
    /// calling instance's own fields untouched.
    /// </summary>
    public class FlightDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Most string fields below hold display text that is already formatted, and an empty
        /// string when a value is missing. The ...DateTimeUtc and FlightDateUtc fields instead hold
        /// raw response strings. The ...DateUtc and ...TimeUtc fields hold Gregorian copies taken
        /// before any Ethiopian override.
        /// </summary>
        private string _origin;
        private string _flightStatus;
        private string _flightNumber;
        private string _airlineCode;
        private string _departurTime;
        private string _arrivalTime;
        private string _destination;
        private string _originOnTimeStatus;
        private string _generalStatus;
        private string _generalStatusEnum;
        private string _arrivalGate;
        private string _departureGate;
        private string _destinationOnTimeStatus;
        private string _percent;
        private string _originScheduleDate;
        private string _originActualDate;
        private string _destinationScheduledDate;
        private string _destinationActualDate;
        private string _arrivalTerminal;
        private string _departureTerminal;
        private string _flightDate;
        private string _flightDateUtc;
        private string _flightDateScheduleArrival;
        private string _arrivalAirport;
        private string _departureAirport;
        private string _OriginEstimatedDate;
        private string _DestinationEstimatedDate;
        private int _flightGroupId;
        private string _originActualTime;
        private string _originEstimatedTime;
        private string _destinationActualTime;
        private string _destinationEstimatedTime;
        private string _originScheduleTime;
        private string _destinationScheduledTime;
        /// <summary>
        /// Backing value for PlanIconRotation, which the constructor sets to 0.
        /// </summary>
        private double _planIconRotation;
        private string _originScheduleTimeUtc;
        private string _destinationScheduledTimeUtc;
        private string _arrivalAirportCity;
        private string _departureAirportCity;
        private string _flightDescription;
        private string _operatingAirlines;
        /// <summary>
        /// Backing field for FlightStatusSummery, so it holds a reference to another instance of
        /// this same class.
        /// </summary>
        private FlightDetailViewModel _FlightDetailViewModel;
        private string trackingText;
        private bool trackingIsVisible;
        private bool noTrackButton;
        private string searchType;
        private string _departureDate;
        private string _departureDateTimeUtc;
        private string _arrivalDateTimeUtc;
        private string _arrivalDate;
        private string _departureDateUtc;
        private string _arrivalDateUtc;
        private string _flightDateScheduleArrivalDateTimeUtc;

        /// <summary>
        /// This setter assigns the field itself and then raises the notification by name. Most
        /// properties below instead pass the field to the ref overload of SetPropertyChanged.
        /// </summary>
        public double PlanIconRotation
        {
            get { return _planIconRotation; }
            set
            {
                _planIconRotation = value;
                SetPropertyChanged("PlanIconRotation");
            }
        }

        /// <summary>
        /// Set by flightListExtract to the actual departure time as invariant HH:mm, to Ethiopian
        /// time text when that setting is on, or to "" when the response has no actual departure.
        /// </summary>
        public string OriginActualTime
        {
            get { return _originActualTime; }
            set
            {
                _originActualTime = value;
                SetPropertyChanged("OriginActualTime");                
            }
        }

        /// <summary>
        /// Estimated departure time, filled the same way as OriginActualTime but from the estimated
        /// timestamp.
        /// </summary>
        public string OriginEstimatedTime
        {
            get { return _originEstimatedTime; }
            set
            {
                _originEstimatedTime = value;
                SetPropertyChanged("OriginEstimatedTime");
            }
        }

        /// <summary>
        /// Actual arrival time: HH:mm, Ethiopian time text, or "" when the response has no actual
        /// arrival.
        /// </summary>
        public string DestinationActualTime
        {
            get { return _destinationActualTime; }
            set
            {
                _destinationActualTime = value;
                SetPropertyChanged("DestinationActualTime");
            }
        }

        public string DestinationEstimatedTime
        {
            get { return _destinationEstimatedTime; }
            set
            {
                _destinationEstimatedTime = value;
                SetPropertyChanged("DestinationEstimatedTime");
            }
        }

        /// <summary>
        /// Scheduled departure time. The Ethiopian block can replace it, but OriginScheduleTimeUtc
        /// still keeps the HH:mm form.
        /// </summary>
        public string OriginScheduleTime
        {
            get { return _originScheduleTime; }
            set
            {
                _originScheduleTime = value;
                SetPropertyChanged("OriginScheduleTime");
            }
        }

        public string DestinationScheduledTime
        {
            get { return _destinationScheduledTime; }
            set
            {
                _destinationScheduledTime = value;
                SetPropertyChanged("DestinationScheduledTime");
            }
        }

        /// <summary>
        /// Gregorian HH:mm copy of the scheduled departure time, formatted from the same parsed
        /// value as OriginScheduleTime. No time-zone conversion is applied in this file.
        /// </summary>
        public string OriginScheduleTimeUtc
        {
            get { return _originScheduleTimeUtc; }
            set
            {
                _originScheduleTimeUtc = value;
                SetPropertyChanged("OriginScheduleTimeUtc");
            }
        }

        /// <summary>
        /// Gregorian HH:mm copy of the scheduled arrival time, taken before the Ethiopian block can
        /// rewrite DestinationScheduledTime.
        /// </summary>
        public string DestinationScheduledTimeUtc
        {
            get { return _destinationScheduledTimeUtc; }
            set
            {
                _destinationScheduledTimeUtc = value;
                SetPropertyChanged("DestinationScheduledTimeUtc");
            }
        }

        public DateTime StoredDateTime { get; set; }

        public bool TrackingIsVisible
        {
            get { return trackingIsVisible; }
            set { SetPropertyChanged(ref trackingIsVisible, value, nameof(TrackingIsVisible)); }
        }

        public bool NoTrackButton
        {
            get { return noTrackButton; }
            set { SetPropertyChanged(ref noTrackButton, value, nameof(NoTrackButton)); }
        }

        public string SearchType
        {
            get { return searchType; }
            set { SetPropertyChanged(ref searchType, value, nameof(SearchType)); }
        }

        public string TrackingText
        {
            get { return trackingText; }
            set { SetPropertyChanged(ref trackingText, value, nameof(TrackingText)); }
        }


        /// <summary>
        /// Filled from the leg's arrivalInfo.airportName, so it holds an airport name.
        /// DepartToArrive reads it.
        /// </summary>
        public string ArrivalAirportCity
        {
            get { return _arrivalAirportCity; }
            set { SetPropertyChanged(ref _arrivalAirportCity, value, nameof(ArrivalAirportCity)); }
        }

        /// <summary>
        /// Filled from departureInfo.airportName. On the summary it is always the first leg's name.
        /// </summary>
        public string DepartureAirportCity
        {
            get { return _departureAirportCity; }
            set { SetPropertyChanged(ref _departureAirportCity, value, nameof(DepartureAirportCity)); }
        }

        /// <summary>
        /// A null airport name prints as nothing in the interpolated string, so only the spaces and
        /// the localized word remain on that side.
        /// </summary>
        public string DepartToArrive
        {

            // The route text is built from the airport names, with the localized "to" word between
            // them.
            get { return $"{ DepartureAirportCity} {Resources.To} { ArrivalAirportCity}"; }
        }

        /// <summary>
        /// The stop or flight-number description built by flightListExtract. Every leg and the
        /// summary of one call get the identical string.
        /// </summary>
        public string FlightDescription
        {
            get { return _flightDescription; }
            set { SetPropertyChanged(ref _flightDescription, value, nameof(FlightDescription)); }
        }
        /// <summary>
        /// Taken from the flightGroupIndex argument. CreateFlightStatusObservableCollection passes
        /// 1, so records built through it carry group 1.
        /// </summary>
        public int flightGroupId
        {
            get { return _flightGroupId; }
            set { SetPropertyChanged(ref _flightGroupId, value, nameof(flightGroupId)); }
        }
        /// <summary>
        /// Departure airport code of the leg. On the summary it is the first leg's code.
        /// </summary>
        public string origin
        {
            get { return _origin; }
            set { SetPropertyChanged(ref _origin, value, nameof(origin)); }
        }
        /// <summary>
        /// In flightListExtract only the summary gets this value: the arrival on-time status of the
        /// last leg.
        /// </summary>
        public string flightStatus
        {
            get { return _flightStatus; }
            set { SetPropertyChanged(ref _flightStatus, value, nameof(flightStatus)); }
        }
        /// <summary>
        /// Best available departure time, as HH:mm or as Ethiopian time text. It is "" when parsing
        /// fails, and with the Ethiopian setting on it can also be "InvDate".
        /// </summary>
        public string departurTime
        {
            get { return _departurTime; }
            set { SetPropertyChanged(ref _departurTime, value, nameof(departurTime)); }
        }

        public string arrivalTime
        {
            get { return _arrivalTime; }
            set { SetPropertyChanged(ref _arrivalTime, value, nameof(arrivalTime)); }
        }

        public string destination
        {
            get { return _destination; }
            set { SetPropertyChanged(ref _destination, value, nameof(destination)); }
        }

        /// <summary>
        /// The airline code followed directly by the flight number, both from the response. For
        /// example, airline "AB" and number 123 give "AB123", identical on every leg.
        /// </summary>
        public string flightNumber
        {
            get { return _flightNumber; }
            set { SetPropertyChanged(ref _flightNumber, value, nameof(flightNumber)); }
        }
        public string airlineCode
        {
            get { return _airlineCode; }
            set { SetPropertyChanged(ref _airlineCode, value, nameof(airlineCode)); }
        }
        /// <summary>
        /// Raises the derived HasValueoriginOnTimeStatus name before storing the value through the
        /// ref overload, so bindings on that visibility flag are told to re-read it.
        /// </summary>
        public string originOnTimeStatus
        {
            get { return _originOnTimeStatus; }
            set
            {
                SetPropertyChanged("HasValueoriginOnTimeStatus");
                SetPropertyChanged(ref _originOnTimeStatus, value, nameof(originOnTimeStatus));
            }
        }
        /// <summary>
        /// The same name is raised twice here: once by name, then again through the ref overload.
        /// Legs take flight.Status, and the summary takes the last leg's value.
        /// </summary>
        public string generalStatus
        {
            get { return _generalStatus; }
            set
            {
                SetPropertyChanged("generalStatus");
                SetPropertyChanged(ref _generalStatus, value, nameof(generalStatus));
            }
        }

        /// <summary>
        /// A string despite its name, copied from the leg's generalStatusEnum. The summary uses the
        /// last leg's value.
        /// </summary>
        public string generalStatusEnum
        {
            get { return _generalStatusEnum; }
            set
            {
                SetPropertyChanged("generalStatusEnum");
                SetPropertyChanged(ref _generalStatusEnum, value, nameof(generalStatusEnum));
            }
        }

        /// <summary>
        /// The yyyy-MM-dd date of the best available departure timestamp, or the Ethiopian date
        /// text when that setting is on. departureDateUtc keeps the Gregorian form.
        /// </summary>
        public string departureDate
        {
            get { return _departureDate; }
            set
            {
                SetPropertyChanged("departureDate");
                SetPropertyChanged(ref _departureDate, value, nameof(departureDate));
            }
        }

        /// <summary>
        /// Arrival counterpart of departureDate, with the same precedence and the same Ethiopian
        /// override.
        /// </summary>
        public string arrivalDate
        {
            get { return _arrivalDate; }
            set
            {
                SetPropertyChanged(nameof(arrivalDate));
                SetPropertyChanged(ref _arrivalDate, value, nameof(arrivalDate));
            }
        }

        /// <summary>
        /// Gregorian yyyy-MM-dd departure date, copied from departureDate before the Ethiopian
        /// override. It is "0001-01-01" when every departure timestamp is null.
        /// </summary>
        public string departureDateUtc
        {
            get { return _departureDateUtc; }
            set
            {
                SetPropertyChanged(nameof(departureDateUtc));
                SetPropertyChanged(ref _departureDateUtc, value, nameof(departureDateUtc));
            }
        }

        public string arrivalDateUtc
        {
            get { return _arrivalDateUtc; }
            set
            {
                SetPropertyChanged(nameof(arrivalDateUtc));
                SetPropertyChanged(ref _arrivalDateUtc, value, nameof(arrivalDateUtc));
            }
        }
        /// <summary>
        /// The raw departure timestamp string from the response, chosen as actual, then estimated,
        /// then scheduled. It can be null when none is present.
        /// </summary>
        public string DepartureDateTimeUtc
        {
            get { return _departureDateTimeUtc; }
            set
            {
                SetPropertyChanged(nameof(DepartureDateTimeUtc));
                SetPropertyChanged(ref _departureDateTimeUtc, value, nameof(DepartureDateTimeUtc));
            }
        }
        public string ArrivalDateTimeUtc
        {
            get { return _arrivalDateTimeUtc; }
            set
            {
                SetPropertyChanged(nameof(ArrivalDateTimeUtc));
                SetPropertyChanged(ref _arrivalDateTimeUtc, value, nameof(ArrivalDateTimeUtc));
            }
        }

        /// <summary>
        /// Raises both the gate name and HasValueDepartureGate before storing, so the gate text and
        /// its visibility flag refresh together.
        /// </summary>
        public string departureGate
        {
            get { return _departureGate; }
            set
            {
                SetPropertyChanged("departureGate");
                SetPropertyChanged("HasValueDepartureGate");
                SetPropertyChanged(ref _departureGate, value, nameof(departureGate));
            }
        }

        /// <summary>
        /// Arrival counterpart of departureGate, which refreshes HasValueArrivalGate.
        /// </summary>
        public string arrivalGate
        {
            get { return _arrivalGate; }
            set
            {
                SetPropertyChanged("arrivalGate");
                SetPropertyChanged("HasValueArrivalGate");
                SetPropertyChanged(ref _arrivalGate, value, nameof(arrivalGate));
            }
        }

        /// <summary>
        /// Filled from arrivalInfo.flightStatus. The summary's flightStatus is a copy of the last
        /// leg's value.
        /// </summary>
        public string destinationOnTimeStatus
        {
            get { return _destinationOnTimeStatus; }
            set
            {
                SetPropertyChanged("destinationOnTimeStatus");
                SetPropertyChanged(ref _destinationOnTimeStatus, value, nameof(destinationOnTimeStatus));
            }
        }

        /// <summary>
        /// The summary copies the first leg's value. flightListExtract assigns nothing to it on the
        /// legs.
        /// </summary>
        public string percent
        {
            get { return _percent; }
            set { SetPropertyChanged(ref _percent, value, nameof(percent)); }
        }

        /// <summary>
        /// Scheduled departure date as "ddd, dd MMM" in the resource culture, Ethiopian date text,
        /// or "" when missing. Raises HasValueOriginScheduleDate first.
        /// </summary>
        public string originScheduleDate
        {
            get { return _originScheduleDate; }
            set
            {
                SetPropertyChanged("HasValueOriginScheduleDate");
                SetPropertyChanged(ref _originScheduleDate, value, nameof(originScheduleDate));
            }
        }

        /// <summary>
        /// Actual departure date, filled in the same three ways as originScheduleDate.
        /// </summary>
        public string originActualDate
        {
            get { return _originActualDate; }
            set
            {
                SetPropertyChanged("HasValueOriginActualDate");
                SetPropertyChanged(ref _originActualDate, value, nameof(originActualDate));
            }
        }

        /// <summary>
        /// Scheduled arrival date. FlightDateScheduleArrival is kept equal to it.
        /// </summary>
        public string destinationScheduledDate
        {
            get { return _destinationScheduledDate; }
            set
            {
                SetPropertyChanged("HasValueDestinationScheduledDate");
                SetPropertyChanged(ref _destinationScheduledDate, value, nameof(destinationScheduledDate));
            }
        }

        public string destinationActualDate
        {
            get { return _destinationActualDate; }
            set
            {
                SetPropertyChanged("HasValueDestinationActualDate");
                SetPropertyChanged(ref _destinationActualDate, value, nameof(destinationActualDate));
            }
        }

        /// <summary>
        /// The bare terminal value from arrivalInfo on legs. Only the summary adds the localized
        /// "Terminal" prefix.
        /// </summary>
        public string arrivalTerminal
        {
            get { return _arrivalTerminal; }
            set
            {
                SetPropertyChanged("HasValueArrivalTerminal");
                SetPropertyChanged(ref _arrivalTerminal, value, nameof(arrivalTerminal));
            }
        }

        public string departureTerminal
        {
            get { return _departureTerminal; }
            set
            {
                SetPropertyChanged("HasValueDepartureTerminal");
                SetPropertyChanged(ref _departureTerminal, value, nameof(departureTerminal));
            }
        }

        /// <summary>
        /// Mirrors destinationScheduledDate. On the summary it is the last leg's value.
        /// </summary>
        public string FlightDateScheduleArrival
        {
            get { return _flightDateScheduleArrival; }
            set { SetPropertyChanged(ref _flightDateScheduleArrival, value, nameof(FlightDateScheduleArrival)); }
        }

        /// <summary>
        /// The raw scheduled arrival string with no fallback. When an actual arrival exists,
        /// ArrivalDateTimeUtc holds that actual value while this one still holds the scheduled
        /// string.
        /// </summary>
        public string FlightDateScheduleArrivalDateTimeUtc
        {
            get { return _flightDateScheduleArrivalDateTimeUtc; }
            set { SetPropertyChanged(ref _flightDateScheduleArrivalDateTimeUtc, value, nameof(FlightDateScheduleArrivalDateTimeUtc)); }
        }

        /// <summary>
        /// The response's date string exactly as received, possibly null.
        /// </summary>
        public string FlightDateUtc
        {
            get { return _flightDateUtc; }
            set { SetPropertyChanged(ref _flightDateUtc, value, nameof(FlightDateUtc)); }
        }

        /// <summary>
        /// Formatted from the single response date, so every leg of one response gets the same
        /// text. The summary takes it from the last leg.
        /// </summary>
        public string flightDate
        {
            get { return _flightDate; }
            set { SetPropertyChanged(ref _flightDate, value, nameof(flightDate)); }
        }

        /// <summary>
        /// Set to the response's airline code, the same value as airlineCode.
        /// </summary>
        public string OperatingAirlines
        {
            get { return _operatingAirlines; }
            set { SetPropertyChanged(ref _operatingAirlines, value, nameof(OperatingAirlines)); }
        }

        /// <summary>
        /// The arrival airport code, the same value stored in destination.
        /// </summary>
        public string arrivalAirport
        {
            get { return _arrivalAirport; }
            set { SetPropertyChanged(ref _arrivalAirport, value, nameof(arrivalAirport)); }
        }
        public string departureAirport
        {
            get { return _departureAirport; }
            set { SetPropertyChanged(ref _departureAirport, value, nameof(departureAirport)); }
        }

        /// <summary>
        /// Estimated departure date as "ddd, dd MMM" or Ethiopian text, or "" when missing. Raises
        /// HasValueOriginEstimatedDate first.
        /// </summary>
        public string OriginEstimatedDate
        {
            get { return _OriginEstimatedDate; }
            set
            {
                SetPropertyChanged("HasValueOriginEstimatedDate");
                SetPropertyChanged(ref _OriginEstimatedDate, value, nameof(OriginEstimatedDate));
            }
        }

        /// <summary>
        /// Arrival counterpart of OriginEstimatedDate.
        /// </summary>
        public string DestinationEstimatedDate
        {
            get { return _DestinationEstimatedDate; }
            set
            {
                SetPropertyChanged("HasValueDestinationEstimatedDate");
                SetPropertyChanged(ref _DestinationEstimatedDate, value, nameof(DestinationEstimatedDate));
            }
        }

        /// <summary>
        /// This is the shared journey summary attached to every leg by flightListExtract.
        /// </summary>
        public FlightDetailViewModel FlightStatusSummery
        {
            // Null on a fresh instance. flightListExtract sets it on leg records only, so the
            // summary's own FlightStatusSummery stays null.
            get { return _FlightDetailViewModel; }
            set { SetPropertyChanged(ref _FlightDetailViewModel, value, nameof(FlightStatusSummery)); }
        }

        /// <summary>
        /// This concatenates the flight number and the route. Note that
        /// flightNumber already contains the airline code in leg records.
        /// </summary>
        public string FlightNumberOriginDestinationPair
        {
            // Null parts concatenate as nothing. For example, "AB123", "X" and "Y" give "AB123 / X
            // - Y".
            get { return flightNumber + " / " + origin + " - " + destination; }
        }

        /// <summary>
        /// The HasValue properties show a field only when it is non-empty. The properties ending in
        /// 1 are their exact opposites, used for placeholder visibility.
        /// </summary>
        public bool HasValueOriginScheduleDate
        {
            // IsNullOrEmpty treats a whitespace-only string as a value, so " " makes this flag
            // true.
            get { return !string.IsNullOrEmpty(originScheduleDate); }
        }
        public bool HasValueOriginActualDate
        {
            get { return !string.IsNullOrEmpty(originActualDate); }
        }
        public bool HasValueOriginEstimatedDate
        {
            get { return !string.IsNullOrEmpty(OriginEstimatedDate); }
        }

        /// <summary>
        /// departureTerminal's setter raises this name, so the flag refreshes with the terminal. On
        /// the summary, an empty terminal becomes the prefix alone, which counts as a value.
        /// </summary>
        public bool HasValueDepartureTerminal
        {
            get { return !string.IsNullOrEmpty(departureTerminal); }
        }
        /// <summary>
        /// The lower-case "o" in this name matches the string that originOnTimeStatus raises, so
        /// bindings must use this exact spelling.
        /// </summary>
        public bool HasValueoriginOnTimeStatus
        {
            get { return !string.IsNullOrEmpty(originOnTimeStatus); }
        }
        public bool HasValueDestinationScheduledDate
        {
            get { return !string.IsNullOrEmpty(destinationScheduledDate); }
        }
        public bool HasValueDestinationActualDate
        {
            get { return !string.IsNullOrEmpty(destinationActualDate); }
        }
        public bool HasValueDestinationEstimatedDate
        {
            get { return !string.IsNullOrEmpty(DestinationEstimatedDate); }
        }

        public bool HasValueArrivalTerminal
        {
            get { return !string.IsNullOrEmpty(arrivalTerminal); }
        }
        public bool HasValueDestinationOnTimeStatus
        {
            get { return !string.IsNullOrEmpty(destinationOnTimeStatus); }
        }
        /// <summary>
        /// The time values are "" when a timestamp is missing, so this is false exactly when no
        /// actual departure was parsed.
        /// </summary>
        public bool HasValueOriginActualTime
        {
            get { return !string.IsNullOrEmpty(OriginActualTime); }
        }
        public bool HasValueDestinationActualTime
        {
            get { return !string.IsNullOrEmpty(DestinationActualTime); }
        }
        public bool HasValueOriginEstimatedTime
        {
            get { return !string.IsNullOrEmpty(OriginEstimatedTime); }
        }
        public bool HasValueDestinationEstimatedTime
        {
            get { return !string.IsNullOrEmpty(DestinationEstimatedTime); }
        }
        public bool HasValueOriginScheduleTime
        {
            get { return !string.IsNullOrEmpty(OriginScheduleTime); }
        }
        public bool HasValueDestinationScheduledTime
        {
            get { return !string.IsNullOrEmpty(DestinationScheduledTime); }
        }
        public bool HasValueOriginScheduleDate1
        {
            get { return string.IsNullOrEmpty(originScheduleDate); }
        }
        public bool HasValueOriginActualDate1
        {
            get { return string.IsNullOrEmpty(originActualDate); }
        }
        public bool HasValueOriginEstimatedDate1
        {
            get { return string.IsNullOrEmpty(OriginEstimatedDate); }
        }

        public bool HasValueDepartureTerminal1
        {
            get { return string.IsNullOrEmpty(departureTerminal); }
        }
        public bool HasValueoriginOnTimeStatus1
        {
            get { return string.IsNullOrEmpty(originOnTimeStatus); }
        }
        public bool HasValueDestinationScheduledDate1
        {
            get { return string.IsNullOrEmpty(destinationScheduledDate); }
        }
        public bool HasValueDestinationActualDate1
        {
            get { return string.IsNullOrEmpty(destinationActualDate); }
        }
        public bool HasValueDestinationEstimatedDate1
        {
            get { return string.IsNullOrEmpty(DestinationEstimatedDate); }
        }

        public bool HasValueArrivalTerminal1
        {
            get { return string.IsNullOrEmpty(arrivalTerminal); }
        }
        public bool HasValueDestinationOnTimeStatus1
        {
            get { return string.IsNullOrEmpty(destinationOnTimeStatus); }
        }
        public bool HasValueOriginActualTime1
        {
            get { return string.IsNullOrEmpty(OriginActualTime); }
        }
        public bool HasValueDestinationActualTime1
        {
            get { return string.IsNullOrEmpty(DestinationActualTime); }
        }
        public bool HasValueOriginEstimatedTime1
        {
            get { return string.IsNullOrEmpty(OriginEstimatedTime); }
        }
        public bool HasValueDestinationEstimatedTime1
        {
            get { return string.IsNullOrEmpty(DestinationEstimatedTime); }
        }
        public bool HasValueOriginScheduleTime1
        {
            get { return string.IsNullOrEmpty(OriginScheduleTime); }
        }
        public bool HasValueDestinationScheduledTime1
        {
            get { return string.IsNullOrEmpty(DestinationScheduledTime); }
        }
        /// <summary>
        /// arrivalGate's setter raises this name, so this flag refreshes with the gate.
        /// </summary>
        public bool HasValueArrivalGate
        {
            get { return !string.IsNullOrEmpty(arrivalGate); }
        }
        public bool HasValueArrivalGate1
        {
            get { return string.IsNullOrEmpty(arrivalGate); }
        }
        public bool HasValueDepartureGate
        {
            get { return !string.IsNullOrEmpty(departureGate); }
        }
        public bool HasValueDepartureGate1
        {
            get { return string.IsNullOrEmpty(departureGate); }
        }

        /// <summary>
        /// The plane icon starts unrotated.
        /// </summary>
        public FlightDetailViewModel()
        {
            PlanIconRotation = 0;
        }

        /// <summary>
        /// Builds the leg list for a single lookup result, so every leg gets group id 1. Any
        /// exception while building is logged and turns into an empty list rather than reaching the
        /// caller.
        /// </summary>
        public ObservableCollection<FlightDetailViewModel> CreateFlightStatusObservableCollection(FlightStatusResponse flightStatusResponseLists)
        {
            // Parse and null failures inside flightListExtract land in the catch below. Examples
            // are an unparsable response date, or a leg without departureInfo or arrivalInfo.
            try
            {
                ObservableCollection<FlightDetailViewModel> flightStatusObservableCollection = new ObservableCollection<FlightDetailViewModel>();
                // flightGroup++ passes the current value, 1, to flightListExtract.
                int flightGroup = 1;

                ObservableCollection<FlightDetailViewModel> extractedFlights = flightListExtract(flightStatusResponseLists, flightGroup++);

                if (extractedFlights == null)
                {
                    return new ObservableCollection<FlightDetailViewModel>();
                }

                // Copies the same instances, in order, into a new collection. The shared summary
                // reference on each leg is kept.
                foreach (FlightDetailViewModel FlightStatusDetail in extractedFlights)
                {
                    flightStatusObservableCollection.Add(FlightStatusDetail);
                }

                return flightStatusObservableCollection;
            }
            catch (Exception exception)
            {
                // Logs with the method name as its tag, while the helper methods below log with
                // the type's full name.
                Utility.ErrorLog(exception, "CreateFlightStatusObservableCollection()");
                return new ObservableCollection<FlightDetailViewModel>();
            }
        }

        /// <summary>
        /// Returns one record per leg, in the order the response lists them. Every record ends up
        /// pointing at one shared summary object held in FlightStatusSummery. A null response or a
        /// null leg list gives an empty collection and no summary.
        /// </summary>
        public ObservableCollection<FlightDetailViewModel> flightListExtract(FlightStatusResponse flightStatusResponseLists, int flightGroupIndex)
        {
            // An empty leg list passes this check. The loop and the summary block then do nothing,
            // so the result is an empty collection with no summary.
            if (flightStatusResponseLists?.flights == null)
            {
                return new ObservableCollection<FlightDetailViewModel>();
            }

            ObservableCollection<FlightDetailViewModel> flightStatusObservableCollection = new ObservableCollection<FlightDetailViewModel>();

            // The description prefix depends on the leg count. For example, 2 legs gives "1 Stop:
            // ", 3 legs gives "2 Stops: " and 1 leg gives "Direct flight: ". An empty leg list
            // leaves it empty.
            string FlightDescription = "";
            if (flightStatusResponseLists?.flights?.Count > 1)
            {
                if (flightStatusResponseLists?.flights?.Count == 2)
                {
                    FlightDescription = string.Format("{0} {1}: ", flightStatusResponseLists?.flights?.Count - 1, Resources.Stop);
                }
                else
                {
                    FlightDescription = string.Format("{0} {1}: ", flightStatusResponseLists?.flights?.Count - 1, Resources.Stops);
                }
            }
            else if (flightStatusResponseLists?.flights?.Count == 1)
            {
                FlightDescription = string.Format("{0}: ", Resources.DirectFlight);
            }

            // For one leg this becomes airline code plus flight number. For several legs it
            // collects the departure airport of every leg after the first, which are the stop
            // airports. For example, legs A-B, B-C, C-D give "B, C".
            string flightNumberPairItem = string.Empty;

            // Counts legs seen in the multi-leg branch. It is not touched when there is a single
            // leg.
            int x = 0;

            foreach (FlightStatusInfo flight in flightStatusResponseLists.flights)
            {
                // Each leg gets a fresh instance. flightListExtract has no try of its own, so an
                // exception from any leg reaches the caller directly.
                FlightDetailViewModel flightStatusInfo = new FlightDetailViewModel();

                // With one leg the loop runs once, and the text is taken from the response's
                // airline code and flight number, not from the leg.
                if (flightStatusResponseLists?.flights?.Count == 1)
                {
                    flightNumberPairItem = string.Format("{0}{1}", flightStatusResponseLists.airlineCode, flightStatusResponseLists.flightNumber);
                }
                else
                {
                    // The increment happens inside the condition, so only the first leg is
                    // skipped, and x is 1 or more from then on.
                    if (x++ != 0) //x=0 is the orgin
                    {
                        // The first stop starts the list and later stops are added after ", ", so
                        // the text never starts with a separator.
                        if (!string.IsNullOrEmpty(flightNumberPairItem))
                        {
                            flightNumberPairItem = string.Format("{0}, {1}", flightNumberPairItem, flight.departureInfo.airportCode);
                        }
                        else
                        {
                            flightNumberPairItem = flight.departureInfo.airportCode;
                        }
                    }
                }

                // The response date is parsed with invariant culture but shown in the app's
                // resource culture. A null date gives an empty string.
                flightStatusInfo.flightDate = flightStatusResponseLists.date != null ? Convert.ToDateTime(flightStatusResponseLists.date, CultureInfo.InvariantCulture).ToString("ddd, dd MMM", Resources.Culture) : "";
                // Stored unparsed, so it stays null when the response has no date.
                flightStatusInfo.FlightDateUtc = flightStatusResponseLists.date;
                // These keep the raw timestamp string picked in the order actual, estimated,
                // scheduled, without reformatting.
                flightStatusInfo.DepartureDateTimeUtc = getDepartureArrivalDateTime(flight.departureInfo.scheduledDateTime, flight.departureInfo.estimatedDateTime, flight.departureInfo.actualDateTime);
                // Like the departure line above, this reads arrivalInfo directly, so a leg without
                // arrivalInfo throws NullReferenceException to the caller.
                flightStatusInfo.ArrivalDateTimeUtc = getDepartureArrivalDateTime(flight.arrivalInfo.scheduledDateTime, flight.arrivalInfo.estimatedDateTime, flight.arrivalInfo.actualDateTime);
                // Always the scheduled arrival string, with no fallback to estimated or actual.
                flightStatusInfo.FlightDateScheduleArrivalDateTimeUtc = flight.arrivalInfo.scheduledDateTime;
                // The leg's own departure code. The summary later takes the first leg's code as
                // the journey origin.
                flightStatusInfo.origin = flight.departureInfo.airportCode;
                // The time shown is the best available one: actual first, then estimated, then
                // scheduled.
                flightStatusInfo.departurTime = getDepartureArrivalTime(flight.departureInfo.scheduledDateTime, flight.departureInfo.estimatedDateTime, flight.departureInfo.actualDateTime);
                // A parse failure inside the helper is logged and gives "" here, not an exception.
                flightStatusInfo.arrivalTime = getDepartureArrivalTime(flight.arrivalInfo.scheduledDateTime, flight.arrivalInfo.estimatedDateTime, flight.arrivalInfo.actualDateTime);

                // With the Ethiopian calendar on, the Gregorian HH:mm value computed just above is
                // replaced.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    // Passing false asks for the time part. If all three departure timestamps are
                    // null, the helper returns "InvDate".
                    flightStatusInfo.departurTime = getDepartureArrivalDateTimeLocl(flight.departureInfo.scheduledDateTime, flight.departureInfo.estimatedDateTime, flight.departureInfo.actualDateTime, false);
                    flightStatusInfo.arrivalTime = getDepartureArrivalDateTimeLocl(flight.arrivalInfo.scheduledDateTime, flight.arrivalInfo.estimatedDateTime, flight.arrivalInfo.actualDateTime, false);
                }

                // The leg's own arrival code. The summary takes the last leg's code as the journey
                // destination.
                flightStatusInfo.destination = flight.arrivalInfo.airportCode;
                // The airline code and number come from the response, so all legs share one flight
                // number even when the stops differ.
                flightStatusInfo.flightNumber = string.Format("{0}{1}", flightStatusResponseLists.airlineCode, flightStatusResponseLists.flightNumber.ToString());
                flightStatusInfo.airlineCode = flightStatusResponseLists?.airlineCode;
                // These null-conditional reads give null when the response has no status, which
                // makes the matching HasValue flags false.
                flightStatusInfo.originOnTimeStatus = flight.departureInfo?.flightStatus;
                flightStatusInfo.destinationOnTimeStatus = flight.arrivalInfo?.flightStatus;
                flightStatusInfo.generalStatus = flight?.Status;
                flightStatusInfo.generalStatusEnum = flight?.generalStatusEnum;
                // Gates can be null, which hides them through HasValueDepartureGate and
                // HasValueArrivalGate.
                flightStatusInfo.departureGate = flight.departureInfo?.gate;
                flightStatusInfo.arrivalGate = flight.arrivalInfo?.gate;

                // This helper parses with the current thread culture, unlike the invariant parsing
                // used elsewhere in this method.
                flightStatusInfo.departureDate = getDepartureArrivalDate(flight?.departureInfo?.scheduledDateTime, flight?.departureInfo?.estimatedDateTime, flight?.departureInfo?.actualDateTime);
                flightStatusInfo.arrivalDate = getDepartureArrivalDate(flight?.arrivalInfo?.scheduledDateTime, flight?.arrivalInfo?.estimatedDateTime, flight?.arrivalInfo?.actualDateTime);

                // The yyyy-MM-dd Gregorian dates are copied here, before the Ethiopian override
                // below can change departureDate and arrivalDate.
                flightStatusInfo.departureDateUtc = flightStatusInfo.departureDate;
                flightStatusInfo.arrivalDateUtc = flightStatusInfo.arrivalDate;

                // Passing true asks for the date part. Ethiopian date text therefore replaces the
                // yyyy-MM-dd form here.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    flightStatusInfo.departureDate = getDepartureArrivalDateTimeLocl(flight?.departureInfo?.scheduledDateTime, flight?.departureInfo?.estimatedDateTime, flight?.departureInfo?.actualDateTime, true);
                    flightStatusInfo.arrivalDate = getDepartureArrivalDateTimeLocl(flight?.arrivalInfo?.scheduledDateTime, flight?.arrivalInfo?.estimatedDateTime, flight?.arrivalInfo?.actualDateTime, true);
                }

                // DateTime.MinValue marks a missing timestamp. Every formatted field below checks
                // it and gets an empty string instead of a formatted date.
                DateTime depaetDate = DateTime.MinValue;
                DateTime depaetActualDate = DateTime.MinValue;
                DateTime arrivDate = DateTime.MinValue;
                DateTime arrivActualDate = DateTime.MinValue;
                DateTime depaetEstiDate = DateTime.MinValue;
                DateTime arrivEstiDate = DateTime.MinValue;

                // Only null skips parsing. An empty string reaches Convert.ToDateTime and throws
                // FormatException, which escapes this method.
                if (flight.departureInfo.scheduledDateTime != null)
                {
                    depaetDate = Convert.ToDateTime(flight.departureInfo.scheduledDateTime, CultureInfo.InvariantCulture);
                }

                if (flight.departureInfo.actualDateTime != null)
                {
                    depaetActualDate = Convert.ToDateTime(flight.departureInfo.actualDateTime, CultureInfo.InvariantCulture);
                }

                if (flight.arrivalInfo.scheduledDateTime != null)
                {
                    arrivDate = Convert.ToDateTime(flight.arrivalInfo.scheduledDateTime, CultureInfo.InvariantCulture);
                }

                if (flight.arrivalInfo.actualDateTime != null)
                {
                    arrivActualDate = Convert.ToDateTime(flight.arrivalInfo.actualDateTime, CultureInfo.InvariantCulture);
                }

                // The estimated values only feed the estimated date and time fields set below.
                if (flight.departureInfo.estimatedDateTime != null)
                {
                    depaetEstiDate = Convert.ToDateTime(flight.departureInfo.estimatedDateTime, CultureInfo.InvariantCulture);
                }

                if (flight.arrivalInfo.estimatedDateTime != null)
                {
                    arrivEstiDate = Convert.ToDateTime(flight.arrivalInfo.estimatedDateTime, CultureInfo.InvariantCulture);
                }

                // Dates use the resource culture, for example "Mon, 05 Feb". Times always use
                // invariant HH:mm.
                flightStatusInfo.originScheduleDate = depaetDate != DateTime.MinValue ? depaetDate.ToString("ddd, dd MMM", Resources.Culture) : "";
                // HH is the 24-hour clock, so a time at five past two in the afternoon prints as
                // 14:05.
                flightStatusInfo.OriginScheduleTime = depaetDate != DateTime.MinValue ? depaetDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "";
                // The Gregorian schedule times are copied before the Ethiopian block can replace
                // OriginScheduleTime and DestinationScheduledTime.
                flightStatusInfo.OriginScheduleTimeUtc = flightStatusInfo.OriginScheduleTime;
                // Actual departure date and time, each "" when the response has no actual
                // departure.
                flightStatusInfo.originActualDate = depaetActualDate != DateTime.MinValue ? depaetActualDate.ToString("ddd, dd MMM", Resources.Culture) : "";
                flightStatusInfo.OriginActualTime = depaetActualDate != DateTime.MinValue ? depaetActualDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "";
                // Scheduled arrival date and time, each "" when the scheduled arrival is missing.
                flightStatusInfo.destinationScheduledDate = arrivDate != DateTime.MinValue ? arrivDate.ToString("ddd, dd MMM", Resources.Culture) : "";
                flightStatusInfo.DestinationScheduledTime = arrivDate != DateTime.MinValue ? arrivDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "";
                flightStatusInfo.DestinationScheduledTimeUtc = flightStatusInfo.DestinationScheduledTime;
                // This mirrors the scheduled arrival date. The Ethiopian block sets it again, so
                // the two stay equal.
                flightStatusInfo.FlightDateScheduleArrival = flightStatusInfo.destinationScheduledDate;
                // Actual arrival values, with the same empty-string rule.
                flightStatusInfo.destinationActualDate = arrivActualDate != DateTime.MinValue ? arrivActualDate.ToString("ddd, dd MMM", Resources.Culture) : "";
                flightStatusInfo.DestinationActualTime = arrivActualDate != DateTime.MinValue ? arrivActualDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "";
                // Terminals are copied unchanged and may be null.
                flightStatusInfo.departureTerminal = flight.departureInfo.terminal;
                flightStatusInfo.arrivalTerminal = flight.arrivalInfo.terminal;

                // City fields take airport names, which the route text and the summary reuse.
                flightStatusInfo.ArrivalAirportCity = flight.arrivalInfo.airportName;
                flightStatusInfo.DepartureAirportCity = flight.departureInfo.airportName;
                // These duplicate destination and origin under separate names.
                flightStatusInfo.arrivalAirport = flight.arrivalInfo.airportCode;
                flightStatusInfo.departureAirport = flight.departureInfo.airportCode;
                // Estimated values use the same date and time formats as the scheduled and actual
                // ones.
                flightStatusInfo.OriginEstimatedDate = depaetEstiDate != DateTime.MinValue ? depaetEstiDate.ToString("ddd, dd MMM", Resources.Culture) : "";
                flightStatusInfo.OriginEstimatedTime = depaetEstiDate != DateTime.MinValue ? depaetEstiDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "";
                flightStatusInfo.DestinationEstimatedDate = arrivEstiDate != DateTime.MinValue ? arrivEstiDate.ToString("ddd, dd MMM", Resources.Culture) : "";
                flightStatusInfo.DestinationEstimatedTime = arrivEstiDate != DateTime.MinValue ? arrivEstiDate.ToString("HH:mm", CultureInfo.InvariantCulture) : "";
                // All legs of one call share this group id with their summary.
                flightStatusInfo.flightGroupId = flightGroupIndex;
                flightStatusInfo.OperatingAirlines = flightStatusResponseLists.airlineCode;

                // The record is added before the Ethiopian overrides. This still works because
                // those overrides change the same instance that is already in the collection.
                flightStatusObservableCollection.Add(flightStatusInfo);

                // Only timestamps that are present are reformatted. Missing ones keep the empty
                // strings set above.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    // A new formatter is created for each leg while the Ethiopian setting is on.
                    EthiopianCalendarFormatter ethiopianCalendarFormater = new EthiopianCalendarFormatter();

                    // Without a response date, flightDate stays "" from the earlier assignment.
                    if (flightStatusResponseLists.date != null)
                    {
                        DateTime flightDate = Convert.ToDateTime(flightStatusResponseLists.date, CultureInfo.InvariantCulture);

                        flightStatusInfo.flightDate = ethiopianCalendarFormater.FormatDate(flightDate, EthiopianCalendarFormat.DetailDateFormat);
                    }

                    if (depaetDate != DateTime.MinValue)
                    {
                        // FormatDateTime receives the hour and minute as separate arguments and
                        // returns separate Date and Time strings, which are written to the pair of
                        // fields below.
                        EthiopianFormattedDate gFormatedDate = ethiopianCalendarFormater.FormatDateTime(depaetDate, depaetDate.Hour, depaetDate.Minute, EthiopianCalendarFormat.DetailDateFormat);

                        flightStatusInfo.originScheduleDate = gFormatedDate.Date;
                        flightStatusInfo.OriginScheduleTime = gFormatedDate.Time;
                    }

                    // Each timestamp is converted independently, so a missing actual time leaves
                    // its fields "" while the scheduled ones are still converted.
                    if (depaetActualDate != DateTime.MinValue)
                    {
                        EthiopianFormattedDate gFormatedDate = ethiopianCalendarFormater.FormatDateTime(depaetActualDate, depaetActualDate.Hour, depaetActualDate.Minute, EthiopianCalendarFormat.DetailDateFormat);

                        flightStatusInfo.originActualDate = gFormatedDate.Date;
                        flightStatusInfo.OriginActualTime = gFormatedDate.Time;
                    }

                    if (arrivDate != DateTime.MinValue)
                    {
                        EthiopianFormattedDate gFormatedDate = ethiopianCalendarFormater.FormatDateTime(arrivDate, arrivDate.Hour, arrivDate.Minute, EthiopianCalendarFormat.DetailDateFormat);

                        flightStatusInfo.destinationScheduledDate = gFormatedDate.Date;
                        flightStatusInfo.DestinationScheduledTime = gFormatedDate.Time;
                        flightStatusInfo.FlightDateScheduleArrival = flightStatusInfo.destinationScheduledDate;
                    }

                    if (arrivActualDate != DateTime.MinValue)
                    {
                        EthiopianFormattedDate gFormatedDate = ethiopianCalendarFormater.FormatDateTime(arrivActualDate, arrivActualDate.Hour, arrivActualDate.Minute, EthiopianCalendarFormat.DetailDateFormat);

                        flightStatusInfo.destinationActualDate = gFormatedDate.Date;
                        flightStatusInfo.DestinationActualTime = gFormatedDate.Time;
                    }

                    // Estimated values follow the same pattern, and "" stays when no estimate was
                    // parsed.
                    if (depaetEstiDate != DateTime.MinValue)
                    {
                        EthiopianFormattedDate gFormatedDate = ethiopianCalendarFormater.FormatDateTime(depaetEstiDate, depaetEstiDate.Hour, depaetEstiDate.Minute, EthiopianCalendarFormat.DetailDateFormat);

                        flightStatusInfo.OriginEstimatedDate = gFormatedDate.Date;
                        flightStatusInfo.OriginEstimatedTime = gFormatedDate.Time;
                    }

                    if (arrivEstiDate != DateTime.MinValue)
                    {
                        EthiopianFormattedDate gFormatedDate = ethiopianCalendarFormater.FormatDateTime(arrivEstiDate, arrivEstiDate.Hour, arrivEstiDate.Minute, EthiopianCalendarFormat.DetailDateFormat);

                        flightStatusInfo.DestinationEstimatedDate = gFormatedDate.Date;
                        flightStatusInfo.DestinationEstimatedTime = gFormatedDate.Time;
                    }
                }
            }

            // The final description is the prefix followed by the stops or the flight number. For
            // example, "2 Stops: B, C".
            FlightDescription += flightNumberPairItem;

            // A count above 0 means at least one leg was built, so indexing [0] and Count - 1 is
            // within range.
            if (flightStatusObservableCollection?.Count > 0)
            {
                // A single summary instance describes the whole journey. Origin values come from
                // the first leg and destination values from the last leg.
                FlightDetailViewModel FlightStatusSummery = new FlightDetailViewModel();

                // Index 0 and FirstOrDefault point to the same first leg here.
                FlightStatusSummery.flightNumber = flightStatusObservableCollection[0].flightNumber;
                FlightStatusSummery.airlineCode = flightStatusObservableCollection?.FirstOrDefault()?.airlineCode;
                FlightStatusSummery.origin = flightStatusObservableCollection[0]?.origin;
                // Origin comes from the first leg and destination from the last. For example, legs
                // A-B, B-C, C-D give origin A and destination D.
                FlightStatusSummery.destination = flightStatusObservableCollection[flightStatusObservableCollection.Count - 1]?.destination;
                FlightStatusSummery.DepartureAirportCity = flightStatusObservableCollection[0]?.DepartureAirportCity;  
                FlightStatusSummery.ArrivalAirportCity = flightStatusObservableCollection[flightStatusObservableCollection.Count-1]?.ArrivalAirportCity;
                // The headline status is the arrival on-time status of the last leg. With one leg,
                // that leg is both first and last.
                FlightStatusSummery.flightStatus = flightStatusObservableCollection?.Count > 1 ? flightStatusObservableCollection?.LastOrDefault()?.destinationOnTimeStatus : flightStatusObservableCollection[0].destinationOnTimeStatus;
                // The general status values also come from the last leg.
                FlightStatusSummery.generalStatus = flightStatusObservableCollection?.LastOrDefault()?.generalStatus;
                FlightStatusSummery.generalStatusEnum = flightStatusObservableCollection?.LastOrDefault()?.generalStatusEnum;
                // Copies the first leg's percent.
                FlightStatusSummery.percent = flightStatusObservableCollection[0]?.percent;
                // The departure date comes from the first leg and the arrival date from the last,
                // in whichever form, Gregorian or Ethiopian, the legs hold.
                FlightStatusSummery.departureDate = flightStatusObservableCollection[0]?.departureDate;
                FlightStatusSummery.arrivalDate = flightStatusObservableCollection[flightStatusObservableCollection.Count - 1]?.arrivalDate;
                // Times follow the same first-leg and last-leg rule, including any "InvDate" text.
                FlightStatusSummery.departurTime = flightStatusObservableCollection[0]?.departurTime;
                FlightStatusSummery.arrivalTime = flightStatusObservableCollection[flightStatusObservableCollection.Count - 1]?.arrivalTime;
                // The scheduled times may be Ethiopian text when that setting is on.
                FlightStatusSummery.OriginScheduleTime = flightStatusObservableCollection[0]?.OriginScheduleTime;
                FlightStatusSummery.DestinationScheduledTime = flightStatusObservableCollection?.LastOrDefault()?.DestinationScheduledTime;
                // Taken from the last leg, so it matches the journey's final arrival.
                FlightStatusSummery.FlightDateScheduleArrival = flightStatusObservableCollection[flightStatusObservableCollection.Count - 1]?.FlightDateScheduleArrival;
                // The summary terminal gets the localized "Terminal" prefix only when a terminal
                // value exists. Leg records keep the bare value.
                FlightStatusSummery.departureTerminal = flightStatusObservableCollection[0]?.departureTerminal != null ? Resources.Terminal + " " + flightStatusObservableCollection[0].departureTerminal : "";
                // When the last leg has a terminal, the summary gets the prefixed form. Otherwise
                // it gets the first leg's arrivalTerminal unprefixed, which may be null. For
                // example, last "2" gives the prefix plus " 2", while last null with first "1"
                // gives "1".
                FlightStatusSummery.arrivalTerminal = flightStatusObservableCollection[flightStatusObservableCollection.Count - 1]?.arrivalTerminal != null ? Resources.Terminal + " " + flightStatusObservableCollection[flightStatusObservableCollection.Count - 1]?.arrivalTerminal : flightStatusObservableCollection[0].arrivalTerminal;
                // The remaining summary fields come from the first leg for departure values and
                // from the last leg for arrival values.
                FlightStatusSummery.flightGroupId = flightGroupIndex;
                FlightStatusSummery.FlightDescription = FlightDescription;
                // Raw strings are copied unchanged, and the date uses the first leg's value.
                FlightStatusSummery.FlightDateUtc = flightStatusObservableCollection[0]?.FlightDateUtc;
                FlightStatusSummery.DepartureDateTimeUtc = flightStatusObservableCollection[0]?.DepartureDateTimeUtc;
                FlightStatusSummery.ArrivalDateTimeUtc = flightStatusObservableCollection[flightStatusObservableCollection.Count - 1]?.ArrivalDateTimeUtc;
                FlightStatusSummery.FlightDateScheduleArrivalDateTimeUtc = flightStatusObservableCollection[flightStatusObservableCollection.Count - 1]?.FlightDateScheduleArrivalDateTimeUtc;

                // Every leg receives the same description and a reference to the same summary. A
                // change to the summary therefore shows on every leg.
                foreach (FlightDetailViewModel flight in flightStatusObservableCollection)
                {
                    // Replaces each leg's empty description with the full text built above.
                    flight.FlightDescription = FlightDescription;
                    // The arrival city and flight date assigned in this loop overwrite the values set
                    // above, so the last leg's values are the ones that remain.
                    FlightStatusSummery.ArrivalAirportCity = flight?.ArrivalAirportCity;
                    FlightStatusSummery.DepartureAirportCity = flightStatusObservableCollection[0]?.DepartureAirportCity;
                    // All legs hold the same formatted response date, so the last pass leaves that
                    // common value.
                    FlightStatusSummery.flightDate = flight?.flightDate;

                    if (flight.FlightStatusSummery == null)
                    {
                        flight.FlightStatusSummery = new FlightDetailViewModel();
                    }

                    // Every leg ends with this one instance, whatever it held before.
                    flight.FlightStatusSummery = FlightStatusSummery;
                }
            }

            // The legs come back in response order, each linked to the summary.
            return flightStatusObservableCollection;
        }
        /// <summary>
        /// Returns the yyyy-MM-dd date of the best available timestamp, trying actual, then
        /// estimated, then scheduled. If parsing fails, the error is logged and an empty string is
        /// returned.
        /// </summary>
        private string getDepartureArrivalDate(string scheduledDateTime, string estimatedDateTime, string actualDateTime)
        {
            // FormatException from an unparsable string is caught below, logged, and turned into
            // "".
            try
            {
                DateTime dttm;

                // IsNullOrEmpty means an empty actual value falls through to the estimated one.
                if (!string.IsNullOrEmpty(actualDateTime))
                {
                    // Without a format provider this parses with the current thread culture.
                    dttm = Convert.ToDateTime(actualDateTime);
                    return dttm.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                else if (!string.IsNullOrEmpty(estimatedDateTime))
                {
                    dttm = Convert.ToDateTime(estimatedDateTime);
                    return dttm.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                else
                {
                    // If all three values are null, Convert.ToDateTime(null) returns
                    // DateTime.MinValue, and the result is "0001-01-01". An empty scheduled string
                    // throws instead, which leads to "".
                    dttm = Convert.ToDateTime(scheduledDateTime);
                    return dttm.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
            }
            catch (Exception exception)
            {
                // Logs under the type's full name and swallows the error.
                Utility.ErrorLog(exception, this.GetType().FullName);
                return "";
            }
        }

        /// <summary>
        /// Same precedence as the date helper, but returns HH:mm. A parse failure gives "".
        /// </summary>
        public string getDepartureArrivalTime(string ScheduledDate, string EstimatedDate, string ActualDate)
        {
            // Same precedence and error handling as getDepartureArrivalDate.
            try
            {
                DateTime dttm;

                if (!string.IsNullOrEmpty(ActualDate))
                {
                    dttm = Convert.ToDateTime(ActualDate);
                    return dttm.ToString("HH:mm", CultureInfo.InvariantCulture);
                }
                else if (!string.IsNullOrEmpty(EstimatedDate))
                {
                    dttm = Convert.ToDateTime(EstimatedDate);
                    return dttm.ToString("HH:mm", CultureInfo.InvariantCulture);
                }
                else
                {
                    // A null scheduled value with the others empty gives DateTime.MinValue and so
                    // "00:00". An empty one throws and gives "".
                    dttm = Convert.ToDateTime(ScheduledDate);
                    return dttm.ToString("HH:mm", CultureInfo.InvariantCulture);
                }
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, this.GetType().FullName);
                return "";
            }
        }
        /// <summary>
        /// Formats the best available timestamp in the Ethiopian calendar. IsDate picks whether the
        /// date part or the time part is returned.
        /// </summary>
        public string getDepartureArrivalDateTimeLocl(string ScheduledDate, string EstimatedDate, string ActualDate, bool IsDate)
        {
            try
            {
                // MinValue marks that no timestamp was found.
                DateTime dttm = DateTime.MinValue;
                if (!string.IsNullOrEmpty(ActualDate))
                {
                    // Unlike the two helpers above, this one parses with the invariant culture.
                    dttm = Convert.ToDateTime(ActualDate, CultureInfo.InvariantCulture);
                }
                else if (!string.IsNullOrEmpty(EstimatedDate))
                {
                    dttm = Convert.ToDateTime(EstimatedDate, CultureInfo.InvariantCulture);
                }
                else
                {
                    // A null scheduled value becomes DateTime.MinValue. In that case formatting is
                    // skipped and "InvDate" is returned. An unparsable or empty string throws, and
                    // "" is returned.
                    dttm = Convert.ToDateTime(ScheduledDate, CultureInfo.InvariantCulture);
                }

                EthiopianCalendarFormatter ethiopianCalendarFormater = new EthiopianCalendarFormatter();

                // Only a real timestamp is formatted. A null input falls through to "InvDate"
                // below.
                if (dttm != DateTime.MinValue)
                {
                    EthiopianFormattedDate ethiopianCalendarFormatedDate = ethiopianCalendarFormater.FormatDateTime(dttm, dttm.Hour, dttm.Minute, EthiopianCalendarFormat.DetailDateFormat);

                    // The caller chooses the part: true is used for date fields and false for time
                    // fields in flightListExtract.
                    if (IsDate)
                    {
                        return ethiopianCalendarFormatedDate.Date;
                    }
                    else
                    {
                        return ethiopianCalendarFormatedDate.Time;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any parse or formatter exception is logged and gives "".
                Utility.ErrorLog(exception, this.GetType().FullName);
                return "";
            }
            // Reached only when the parsed value equals DateTime.MinValue, which happens when
            // every input is null.
            return "InvDate";
        }

        /// <summary>
        /// Returns the raw string picked in the order actual, estimated, scheduled. When all are
        /// empty, the scheduled value is returned unchanged, even if it is null.
        /// </summary>
        public string getDepartureArrivalDateTime(string ScheduledDate, string EstimatedDate, string ActualDate)
        {
            try
            {
                // An empty actual value falls through to estimated. For example, actual "" and
                // estimated "E" give "E".
                if (!string.IsNullOrEmpty(ActualDate))
                {
                    return ActualDate;
                }
                else if (!string.IsNullOrEmpty(EstimatedDate))
                {
                    return EstimatedDate;
                }
                else
                {
                    // Returned unchanged, so the result can be "" or null.
                    return ScheduledDate;
                }
            }
            catch (Exception exception)
            {
                Utility.ErrorLog(exception, this.GetType().FullName);
                return "";
            }
        }
    }
}
