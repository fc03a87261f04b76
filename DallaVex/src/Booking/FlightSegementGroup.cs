/*
 * Holds the bindable state of one flight group entry: display strings for times, dates, flight
 * number and prices, numeric values such as duration, stops and price, and flags for expansion,
 * sell-out, award search and list position. Most setters pass through SetPropertyChanged<T>, which
 * defers to BaseNotify.SetProperty using the property name supplied by CallerMemberName. That
 * helper's bool result shapes the extra events: several flags raise their own name again when it
 * is false, and GrpIsExpanded announces the computed GrpIsCollapsed when it is true. The two
 * stop-text properties skip the helper and notify on every assignment.
 */
using System;
using System.ComponentModel;
using DallaVex.Shared;
using System.Windows.Input;

namespace DallaVex.Booking
{
    public class FlightSegementGroup : INotifyPropertyChanged
    {
        private string itineraryId;
        private string flightNumber;
        private string currency;
        private string departureTime;
        private string arrivalTime;
        private string departureDate;
        private string arrivalDate;
        private bool isSoldOut;
        private bool isSeatAvailable;
        private string minimumPrice;
        private bool isExpanded;
        private bool isArrivalDateChanged;

        private string flightDurationInfo;
        private int _RPH;

        private int duration;
        private int numberOfStop;
        private DateTime departureDateTime;
        #region Comparison Properties
        /// <summary>
        /// Price here is a double, kept apart from the string GrpMinimumPrice; setting one never
        /// updates the other.
        /// </summary>
        private int priority;
        private double price;
        private string departureAirport;
        private string arrivalAirport;
        private string stops;
        private string listOfStopAirport;
        #endregion Comparison

        private bool _isAwardSearch;
        private bool _isNotAwardSearch;
        private bool _isLowestPrice;
        #region isLastItem
        private bool isLastItem;
        #endregion
        #region ShowMoreText
        private string showMoreOrLess;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        #region IsBusy  
        private bool isBusy;

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                // If the helper returns false, IsBusy is raised by name anyway, so every
                // assignment leads to an event on one branch or the other.
                if (!SetPropertyChanged(ref isBusy, value))
                {
                    this.SetPropertyChanged("IsBusy");
                }
            }
        }
        #endregion IsBusy
        #region ShowMore
        /// <summary>
        /// A plain auto-property that raises no PropertyChanged, so a command assigned after a view
        /// has bound to it will not be picked up; assign it before binding.
        /// </summary>
        public ICommand ShowMoreCommand { get; set; }
        #endregion
        #region Third Item
        private bool isThirdItem;
        #endregion Third Item
        /// <summary>
        /// List of the stops exept the departure and arrival airport
        /// </summary>
        public string ListOfStopAirport { get => listOfStopAirport;
            set {
                // Assigns and notifies with no comparison and without BaseNotify, so setting the
                // same text again still raises ListOfStopAirport.
                listOfStopAirport = value;
                SetPropertyChanged("ListOfStopAirport");
            }
        }
        /// <summary>
        /// List of the stops
        /// </summary>

        public string Stops { get => stops; set {
                // Like ListOfStopAirport, this always notifies, even when the value is unchanged.
                stops = value;
                SetPropertyChanged("Stops");
            } }

        public string DepartureAirport
        {
            get { return departureAirport; }
            set
            {
                SetPropertyChanged(ref departureAirport, value);

            }
        }

        public string ArrivalAirport
        {
            get { return arrivalAirport; }
            set
            {
                SetPropertyChanged(ref arrivalAirport, value);
            }
        }

        public int RPH
        {
            get { return _RPH; }
            set
            {
                SetPropertyChanged(ref _RPH, value);
            }
        }
        public int Priority
        {
            get { return priority; }
            set
            {
                SetPropertyChanged(ref this.priority, value);
            }
        }
        public int Duration
        {
            get { return duration; }
            set
            {
                SetPropertyChanged(ref duration, value);

            }
        }

        public int NumberOfStop
        {
            get { return numberOfStop; }
            set
            {
                SetPropertyChanged(ref numberOfStop, value);

            }
        }

        public double Price
        {
            get { return price; }
            set
            {
                SetPropertyChanged(ref price, value);

            }
        }

        /// <summary>
        /// Stored independently of the string GrpDepartureTime and GrpDepartureDate; assigning one
        /// does not refresh the others.
        /// </summary>
        public DateTime DepartureDateTime
        {
            get { return departureDateTime; }
            set
            {
                SetPropertyChanged(ref departureDateTime, value);
            }
        }

        /// <summary>
        /// The eight digit unique identifier based on two way 
        /// trip dates and flight numbers. 
        /// </summary>
        public string ItineraryId
        {
            get { return itineraryId; }
            set
            {
                SetPropertyChanged(ref itineraryId, value);
            }
        }

        /// <summary>
        /// The Grp properties use the helper alone, with no fallback event, so whether they notify
        /// is decided entirely by BaseNotify.SetProperty.
        /// </summary>
        public string GrpFlightNumber { get { return flightNumber; } set { SetPropertyChanged(ref flightNumber, value); } }
        public string GrpFlightDurationInfo { get { return flightDurationInfo; } set { SetPropertyChanged(ref flightDurationInfo, value); } }
        public string GrpCurrency { get { return currency; } set { SetPropertyChanged(ref currency, value); } }
        public string GrpDepartureTime { get { return departureTime; } set { SetPropertyChanged(ref departureTime, value); } }
        public string GrpArrivalTime { get { return arrivalTime; } set { SetPropertyChanged(ref arrivalTime, value); } }
        public string GrpDepartureDate { get { return departureDate; } set { SetPropertyChanged(ref departureDate, value); } }
        public string GrpArrivalDate { get { return arrivalDate; } set { SetPropertyChanged(ref arrivalDate, value); } }
        public bool GrpIsSoldOut { get { return isSoldOut; } set { SetPropertyChanged(ref isSoldOut, value); } }
        public bool GrpIsSeatAvailable { get { return isSeatAvailable; } set { SetPropertyChanged(ref isSeatAvailable, value); } }
        public string GrpMinimumPrice { get { return minimumPrice; } set { SetPropertyChanged(ref minimumPrice, value); } }
        public bool GrpIsExpanded
        {
            get { return isExpanded; }
            set
            {
                // GrpIsCollapsed has no field or setter. Its only change notification is raised
                // here, and only when this call returns true.
                if (SetPropertyChanged(ref isExpanded, value))
                {
                    SetPropertyChanged("GrpIsCollapsed");
                }
            }
        }
        public bool IsArrivalDateChanged
        {
            get { return isArrivalDateChanged; }
            set
            {
                // The same fallback as IsBusy: a false result from the helper still raises
                // IsArrivalDateChanged by name.
                if (!SetPropertyChanged(ref isArrivalDateChanged, value))
                {
                    this.SetPropertyChanged("IsArrivalDateChanged");
                }
            }
        }
        /// <summary>
        /// Read fresh from GrpIsExpanded each time, so it always equals the negation; for example,
        /// it reads false while GrpIsExpanded is true.
        /// </summary>
        public bool GrpIsCollapsed { get { return !GrpIsExpanded; } }
        public bool IsAwardSearch
        {
            get { return _isAwardSearch; }
            set
            {
                if (!SetPropertyChanged(ref _isAwardSearch, value))
                {
                    this.SetPropertyChanged("IsAwardSearch");
                }
            }
        }

        public bool IsNotAwardSearch
        {
            get { return _isNotAwardSearch; }
            set
            {
                if (!SetPropertyChanged(ref _isNotAwardSearch, value))
                {
                    this.SetPropertyChanged("IsNotAwardSearch");
                }
            }
        }
        /// <summary>
        /// Starts false from the full constructor; nothing in this class derives it from Price or
        /// GrpMinimumPrice, so callers must set it.
        /// </summary>
        public bool IsLowestPrice
        {
            get { return _isLowestPrice; }
            set
            {
                if (!SetPropertyChanged(ref _isLowestPrice, value))
                {
                    this.SetPropertyChanged("IsLowestPrice");
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the other flags: an event is raised by name when the helper
        /// reports false.
        /// </summary>
        public bool IsLastItem
        {
            get => isLastItem;
            set
            {
                if (!SetPropertyChanged(ref isLastItem, value))
                {
                    this.SetPropertyChanged("IsLastItem");
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="flightNumber"></param>
        /// <param name="currency"></param>
        /// <param name="departureTime"></param>
        /// <param name="arrivalTime"></param>
        /// <param name="isSoldOut"></param>
        /// <param name="minimumPrice"></param>
        /// <param name="isExpanded"></param>
        /// <param name="flightDurationInfo"></param>
        public FlightSegementGroup(string flightNumber, string currency, string departureTime,
            string arrivalTime, bool isSoldOut, string minimumPrice, bool isExpanded, string flightDurationInfo,
            int duration, DateTime departureDateTime, int numberOfStop, bool isAwardSearch, bool isNotAwardSearch)
        {

            // These setters run before any handler can subscribe, so they only store values; their
            // notification calls find no listeners yet.
            this.GrpFlightNumber = flightNumber;
            this.GrpCurrency = currency;
            this.GrpFlightDurationInfo = flightDurationInfo;
            this.GrpDepartureTime = departureTime;
            this.GrpArrivalTime = arrivalTime;
            this.GrpDepartureDate = departureDate;
            this.GrpArrivalDate = arrivalDate;
            this.GrpIsSoldOut = isSoldOut;
            // Seat availability is derived from the sold-out flag rather than passed in: isSoldOut
            // true gives GrpIsSeatAvailable false, and false gives true.
            this.GrpIsSeatAvailable = !isSoldOut;
            this.GrpMinimumPrice = minimumPrice;
            this.GrpIsExpanded = isExpanded;
            this.Duration = duration;
            this.NumberOfStop = numberOfStop;
            // ItineraryId, RPH, Priority, Price, the airport names, the stop texts, IsBusy and
            // IsLastItem are not set here and keep their defaults (null, 0 or false) until
            // assigned.
            this.DepartureDateTime = departureDateTime;

            // Both award flags are copied as passed; the constructor does not check that exactly
            // one of them is true.
            this.IsAwardSearch = isAwardSearch;
            this.IsNotAwardSearch = isNotAwardSearch;
            this.IsLowestPrice = false;
        }

        /// <summary>
        /// Object constructor.
        /// </summary>
        public FlightSegementGroup()
        {
        }
        #region Barrow
        /// <summary>
        /// Forwards the delegate as read now, this as sender, the field by reference and the
        /// caller's name to BaseNotify.SetProperty, and returns its result for the setters'
        /// branching.
        /// </summary>
        internal bool SetPropertyChanged<T>(ref T currentValue, T newValue, [System.Runtime.CompilerServices.CallerMemberName]string propertyName = "")
        {
            return BaseNotify.SetProperty<T>(PropertyChanged, this, ref currentValue, newValue, propertyName);
        }
        /// <summary>
        /// Raises the event for an explicit name. It serves the computed GrpIsCollapsed, the two
        /// unconditional stop-text setters and the fallback branch of the flag setters.
        /// </summary>
        internal  void SetPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

}
