/*
 * Holds what the flight-schedule detail screen shows and re-requests weekly schedules for it. The
 * screen state covers the route codes and names, the trip type, the displayed week bounds and
 * flags for whether neighbouring weeks can be loaded. Each property setter stores its value and
 * raises a change notification, and the four airport setters also run ValidateProperty.
 * FlightScheduleButton_Clicked first checks connectivity and validation. It then builds one or two
 * weekly legs, calls the schedule service while a HUD object is alive, and returns the schedules,
 * an empty list after a reported failure, or null when it stopped before sending anything.
 */
using DallaVex.Shared;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DallaVex.FlightStatus
{
    public class FlightScheduleDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Schedule service built in the constructor and used by FlightScheduleButton_Clicked for
        /// each request.
        /// </summary>
        IFlightScheduleService flightStatusService;

        private FlightScheduleResponse flightScheduleList;
        private string destination;
        private string arrival;
        private string firstDate;
        private string lastDate;
        private bool isNextWeekAvailable;
        private bool isLastWeekAvailable;
        private bool isRoundTrip;
        private string arrivalAirportCode;
        private string departureAirportCode;
        private string departureAirportFullName;
        private string arrivalAirportFullName;
        /// <summary>
        /// Public fields behind FirstDateTime and LastDateTime; writing them directly stores the
        /// value without the change notification the properties raise.
        /// </summary>
        public DateTime firstDateTime;
        public DateTime lastDateTime;
        public bool IsRoundTrip
        {
            get { return isRoundTrip; }
            set
            {
                this.isRoundTrip = value;
                this.SetPropertyChanged(nameof(IsRoundTrip));
            }
        }
        public string DepartureAirportFullName
        {
            get { return departureAirportFullName; }
            set
            {
                this.SetPropertyChanged(ref departureAirportFullName, value);
                this.ValidateProperty(value);
            }
        }
        
        public string ArrivalAirportFullName
        {
            get { return arrivalAirportFullName; }
            set
            {
                this.SetPropertyChanged(ref arrivalAirportFullName, value);
                this.ValidateProperty(value);
            }
        }
        public string ArrivalAirportCode
        {
            get { return arrivalAirportCode; }
            set
            {
                this.SetPropertyChanged(ref arrivalAirportCode, value);
                this.ValidateProperty(value);
            }
        }

        public string DepartureAirportCode
        {
            get { return departureAirportCode; }
            set
            {
                this.SetPropertyChanged(ref departureAirportCode, value);
                this.ValidateProperty(value);
            }
        }

        public bool IsNextWeekAvailable
        {
            get {

                return isNextWeekAvailable; }
            set
            {
                this.isNextWeekAvailable = value;
                this.SetPropertyChanged(nameof(IsNextWeekAvailable));
            }
        }
        public bool IsLastWeekAvailable
        {
            get {  return isLastWeekAvailable; }
            set
            {
                this.isLastWeekAvailable = value;
                this.SetPropertyChanged(nameof(IsLastWeekAvailable));
            }
        }
        public string Destination
        {
            get {  return destination; }
            set
            {
                this.destination = value;
                this.SetPropertyChanged(nameof(Destination));
            }
        }
        /// <summary>
        /// To display in the label
        /// </summary>
        public string FirstDate
        {
            get { return firstDate; }
            set
            {
                this.firstDate = value;
                this.SetPropertyChanged(nameof(FirstDate));
            }
        }
        /// <summary>
        /// To display in the label
        /// </summary>
        public string LastDate
        {
            get { return lastDate; }
            set
            {
                this.lastDate = value;
                this.SetPropertyChanged(nameof(LastDate));
            }
        }
        /// <summary>
        /// To load next and previous weeks in detail page
        /// </summary>
        public DateTime FirstDateTime
        {
            get { return firstDateTime; }
            set
            {
                this.firstDateTime = value;
                this.SetPropertyChanged(nameof(FirstDateTime));
            }
        }
        /// <summary>
        /// To load next and previous weeks in detail page
        /// </summary>
        public DateTime LastDateTime
        {
            get { return lastDateTime; }
            set
            {
                this.lastDateTime = value;
                this.SetPropertyChanged(nameof(LastDateTime));
            }
        }

        public string Arrival
        {
            get { return arrival; }
            set
            {
                this.arrival = value;
                this.SetPropertyChanged(nameof(Arrival));
            }
        }
        public FlightScheduleResponse FlightScheduleList
        {
            get { return flightScheduleList; }
            set
            {
                this.flightScheduleList = value;
                this.SetPropertyChanged(nameof(FlightScheduleList));
            }
        }
        /// <summary>
        /// Wires a fresh schedule service over a new API client, so each instance of this view
        /// model gets its own service chain.
        /// </summary>
        public FlightScheduleDetailViewModel()
        {
            IApiFlightScheduleService apiFlightScheduleService = new ApiFlightScheduleService(null);
            this.flightStatusService = new FlightScheduleService(apiFlightScheduleService);
        }
        /// <summary>
        /// Returns null when offline or when validation fails, so callers can tell that no request
        /// was sent. Returns an empty list when the response is missing or its status is not
        /// accepted, after a message has been reported. Otherwise it returns the service's
        /// schedules.
        /// </summary>
        public async Task<List<FlightScheduleResponse>> FlightScheduleButton_Clicked(Airport departure, Airport arrival, DateTime departureDateTime, string returnDateTime = null, bool isFromReturn = false)
        {
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return null;
            }
            this.Validate();
            if (this.HasErrors)
            {
                // Moves the view to the first property that failed validation before giving up.
                this.ScrollToControlProperty(this.GetFirstInvalidPropertyName);
                return null;
            }
            // The first leg always runs from departure to arrival on departureDateTime as a WEEK
            // request.
            var FlightScheduleRequest = new FlightScheduleRequest
            {
                FlightSchedule = new List<FlightSchedule>() {
                      new FlightSchedule() {
                    departureDate = departureDateTime,
                    destination = arrival.AirportCode,
                    origin = departure.AirportCode,
                    requestType = RequestType.WEEK
                    }
                }
            };
            // isFromReturn takes precedence over IsRoundTrip; the return date arrives as text and
            // goes through Convert.ToDateTime, so it must be in a form the current culture can
            // parse.
            if (isFromReturn)
            {
                FlightScheduleRequest.FlightSchedule.Add(new FlightSchedule()
                {
                    departureDate = Convert.ToDateTime(returnDateTime),
                    destination = departure.AirportCode,
                    origin = arrival.AirportCode,
                    requestType = RequestType.WEEK

                });
            }
            else if (IsRoundTrip)
            {
                // Without an explicit return date, the reverse leg is placed seven days after
                // departure. For example, a departure at noon on day 1 gives a return-leg request
                // at noon on day 8, with origin and destination swapped.
                FlightScheduleRequest.FlightSchedule.Add(new FlightSchedule()
                {
                    departureDate = departureDateTime.AddDays(7),
                    destination = departure.AirportCode,
                    origin = arrival.AirportCode,
                    requestType = RequestType.WEEK

                });
            }
            AllFlightScheduleResponse flightScheduleResponse;
            // The HUD is disposed when the using block exits, which happens only after the awaited
            // request completes, so its lifetime spans the whole call.
            using (new HUD())
            {
                //call Flight schedule from flight schedule service
                flightScheduleResponse = await flightStatusService.GetFlightScheduleAsync(Fusillade.Priority.UserInitiated, flightScheduleRequest: FlightScheduleRequest, authorization: "Bearer OAUTH-TOKEN");
            }
            // Both the response and its schedule list must be non-null; otherwise the generic
            // null-value message is reported.
            if (flightScheduleResponse != null && flightScheduleResponse.flightSchedules != null)
            {
                if (flightScheduleResponse.StatusAPI != null)
                {
                    // A status of "OK" or "SUCCESS" in any letter case counts as success; any
                    // other non-null status reports the API's own message.
                    if (string.Equals(flightScheduleResponse.StatusAPI, "OK", StringComparison.OrdinalIgnoreCase) || string.Equals(flightScheduleResponse.StatusAPI, "SUCCESS", StringComparison.OrdinalIgnoreCase))
                    {
                        return flightScheduleResponse.flightSchedules;

                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(flightScheduleResponse.MessageAPI);
                    }
                }
                else
                {
                    AppUserFreindlyMessage.NullValueMessage();
                }
            }
            else
            {
                AppUserFreindlyMessage.NullValueMessage();
            }

            // Every failure path after its message ends here, so callers receive an empty list
            // rather than null once a request was made.
            return new List<FlightScheduleResponse>();
        }
    }
}
