/*
 * Holds the display data for one checked-in flight; only BoardingDate and BoardingTime raise
 * property-change notifications through BaseViewModel, so a bound view refreshes just those two
 * when they change after binding.
 */
using DallaVex.Shared;

namespace DallaVex
{
    public class CheckedInFlightInformation : BaseViewModel
    {
        /// <summary>
        /// Public, so code that writes boardingDate or boardingTime directly skips the notification
        /// raised by the wrapping property.
        /// </summary>
        public string boardingDate { get; set; }
        public string boardingTime { get; set; }

        public string BoardingDate
        {
            get
            {
                return boardingDate;
            }
            set
            {
                boardingDate = value;
                SetPropertyChanged("BoardingDate");
            }
        }
        public string BoardingTime
        {
            get
            {
                return boardingTime;
            }
            set
            {
                boardingTime = value;
                SetPropertyChanged("BoardingTime");
            }
        }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public string DepartureFlightScheduleStatus { get; set; }
        public string CheckedinStatus { get; set; }
        public string GateNumber { get; set; }
        public string FlightNumber { get; set; }
        public string FlightStatusAndNumber { get; set; }

    }
}
