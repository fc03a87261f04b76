/*
 * Holds four text values for an award request: departure date, flight number and departure and
 * arrival airports. Each setter passes its backing field by reference to the inherited
 * SetPropertyChanged.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class RequestAwardModels:BaseViewModel
    {
        private string departureDate;
        private string arrivalAirport;
        private string departureairport;
        private string flightNumber;

        /// <summary>
        /// Kept as plain text with no parsing or format check here.
        /// </summary>
        public string DepartureDate
        {
            get { return departureDate; }
            set { SetPropertyChanged(ref departureDate, value); }
        }

        public string FlightNumber
        {
            get { return flightNumber; }
            set { SetPropertyChanged(ref flightNumber, value); }
        }

        public string DepartureAirport
        {
            get { return departureairport; }
            set { SetPropertyChanged(ref departureairport, value); }
        }

        public string ArrivalAirport
        {
            get { return arrivalAirport; }
            set { SetPropertyChanged(ref arrivalAirport, value); }
        }


        /// <summary>
        /// Leaves every field null until its property is set.
        /// </summary>
        public RequestAwardModels()
        {
        }
    }
}
