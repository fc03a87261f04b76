/*
 * Carries one passenger-on-a-segment row for the seat change list and implements
 * INotifyPropertyChanged itself. Only the seat number and the two seat flags raise change notices.
 * All other values must be set before the row is bound, because a view will not see later changes
 * to them.
 */
using System;
using System.ComponentModel;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// One passenger on one segment of a booking in the manage-trip seat change list: who, which
    /// flight (times, booking class, operating airline) and the seat held.
    /// </summary>
    public class SeatMapPartialPassengerInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is public, so outside code can raise a notice for any property name, including the
        /// plain auto-properties that never raise one themselves.
        /// </summary>
        public void SetPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public int PassengerIndex { get; set; }
        public string PassengerId { get; set; }
        public string PassengerName { get; set; }
        public string PassengerType { get; set; }
        public string SegmentId { get; set; }
        public string Prefix { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string FlightNumber { get; set; }
        public string BookingClass { get; set; }
        public string OperatingAirlineCode { get; set; }
        public DateTime DepartureTime { get; set; }
        public DateTime ArrivalTime { get; set; }
        public bool IsOtherAirlinesFlight { get; set; }
        public bool HasPrice { get; set; }
        public string Price { get; set; }
        /// <summary>
        /// It starts as a new instance, so reading BasePrice gives null only if null is assigned.
        /// </summary>
        public BasePrice BasePrice { get; set; } = new BasePrice();

        private bool _isPassengerSeatSelected;
        public bool IsPassengerSeatSelected
        {
            get { return _isPassengerSeatSelected; }
            // A notice is raised on every assignment, even when the value is unchanged.
            set { _isPassengerSeatSelected = value; SetPropertyChanged(nameof(IsPassengerSeatSelected)); }
        }

        /// <summary>
        /// This is stored apart from IsPassengerSeatSelected, and nothing here keeps the two
        /// opposite, so code that sets one must set the other.
        /// </summary>
        private bool _isSeatNotSelected;
        public bool IsSeatNotSelected
        {
            get { return _isSeatNotSelected; }
            set { _isSeatNotSelected = value; SetPropertyChanged(nameof(IsSeatNotSelected)); }
        }

        private string _seatNumber;
        public string SeatNumber
        {
            get { return _seatNumber; }
            set { _seatNumber = value; SetPropertyChanged(nameof(SeatNumber)); }
        }
    }
}
