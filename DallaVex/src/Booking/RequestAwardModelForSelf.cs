/*
 * Holds the bindable fields of one flight entry: flight number, departure and arrival as text and
 * as Airport objects, the date as both a DateTime and a string, and a removal flag. Every property
 * except Id stores the new value and then calls SetPropertyChanged with its own name. It does not
 * compare against the old value, so assigning the same value still signals a change.
 */
using System;
using Refit;

namespace DallaVex.Booking
{
    public class RequestAwardModelForSelf : DallaVex.Shared.BaseViewModel  
    {
        string departure;
        string arrival;
        /// <summary>
        /// The Airport objects are kept separately from the Departure and Arrival strings, and
        /// setting one does not update the other.
        /// </summary>
        DallaVex.Shared.Airport departureAirport;
        DallaVex.Shared.Airport arrivalAirport;
        DateTime departureDateTime;
        /// <summary>
        /// Stored separately from departureDateTime, and no code here derives one from the other,
        /// so code that sets one must also set the other if both are bound.
        /// </summary>
        string departureDate;
        string flightNumber;
        bool canRemove;


        /// <summary>
        /// Id is a plain auto-property with no SetPropertyChanged call, so bindings to it are not
        /// told when it changes.
        /// </summary>
        public int Id { get; set; }

        public string FlightNumber
        {
            get { return flightNumber; }
            set
            {
                flightNumber = value;
                SetPropertyChanged(nameof(FlightNumber));
            }
        }

        public string Departure
        {
            get { return departure; }
            set
            {
                departure = value;
                SetPropertyChanged(nameof(Departure));
            }
        }

        public string Arrival
        {
            get { return arrival; }
            set
            {
                arrival = value;
                SetPropertyChanged(nameof(Arrival));
            }
        }

        public string DepartureDate
        {
            get { return departureDate; }
            set
            {
                departureDate = value;
                SetPropertyChanged(nameof(DepartureDate));
            }
        }

        public DateTime DepartureDateTime
        {
            get { return departureDateTime; }
            set
            {
                departureDateTime = value;
                SetPropertyChanged(nameof(DepartureDateTime));
            }
        }

        public DallaVex.Shared.Airport DepartureAirport
        {
            get { return departureAirport; }
            set
            {
                departureAirport = value;
                SetPropertyChanged(nameof(DepartureAirport));
            }
        }

        public DallaVex.Shared.Airport ArrivalAirport
        {
            get { return arrivalAirport; }
            set
            {
                arrivalAirport = value;
                SetPropertyChanged(nameof(ArrivalAirport));
            }
        }

        public bool CanRemove
        {
            get { return canRemove; }
            set
            {
                canRemove = value;
                SetPropertyChanged(nameof(CanRemove));
            }
        }
    }
}
