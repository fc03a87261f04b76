/*
 * Holds one passenger's seat-map entry: identity, the chosen flight, the seat and its price. Only
 * IsPassengerSeatSelected, SeatNumber and IsSeatNotSelected raise PropertyChanged when assigned,
 * so a bound view refreshes for those alone unless callers raise the event themselves.
 */
using DallaVex.Shared;
using System.ComponentModel;

namespace DallaVex.CheckInUpgrade
{
    public class SeatMapPartialPassengerInfo : INotifyPropertyChanged
    {
        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so callers can announce changes to the plain auto-properties after setting them;
        /// with no subscribers the null-conditional call does nothing.
        /// </summary>
        public void SetPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        public string PassengerIndex { get; set; }
        public string PassengerId { get; set; }
        public string PassengerName { get; set; }
        public string PassengerType { get; set; }
        public string SegmentId { get; set; }
        private bool _isPassengerSeatSelected;
        public bool IsPassengerSeatSelected
        {
            get { return _isPassengerSeatSelected; }
            // The field is stored before notifying, so handlers read the new value; the event
            // fires on every assignment, even an unchanged one.
            set { _isPassengerSeatSelected = value; SetPropertyChanged(nameof(IsPassengerSeatSelected)); }
        }

        private string _seatNumber { get; set; }
        public string SeatNumber
        {
            get { return _seatNumber; }
            set { _seatNumber = value; SetPropertyChanged(nameof(SeatNumber)); }
        }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Origin { get; set; }
        /// <summary>
        /// user selected flight number.
        /// </summary>
        public string FlightNumber { get; set; }
        /// <summary>
        /// user selected flight airline code.
        /// </summary>
        public string AirlineCode { get; set; }
        /// <summary>
        /// user selected flight aircraft.
        /// </summary>
        public string Aircraft { get; set; }
        public string DepartureTime { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// HasPrice and the string Price are set separately, and nothing here ties one to the
        /// other.
        /// </summary>
        public bool HasPrice { get; set; }
        /// <summary>
        /// user selected flight price.
        /// </summary>
        public string Price { get; set; }
        public bool IsOtherAirlinesFlight { get; set; }
        private bool _isSeatNotSelected;
        /// <summary>
        /// Nothing here keeps this opposite to IsPassengerSeatSelected, so callers must set both.
        /// </summary>
        public bool IsSeatNotSelected
        {
            get { return _isSeatNotSelected; }
            set { _isSeatNotSelected = value; SetPropertyChanged(nameof(IsSeatNotSelected)); }
        }
        #endregion
        /// <summary>
        /// Starts as a new instance, so it is non-null until reassigned.
        /// </summary>
        public BasePrice BasePrice { get; set; } = new BasePrice();
    }
}
