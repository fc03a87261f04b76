/*
 * Holds one flight segment considered for exchange as a bindable model. Assigning the string route
 * and date properties, IsSegmentChanged or CanExchange raises PropertyChanged through
 * SetPropertyChanged. The DateTime and Airport properties are plain auto-properties that raise
 * nothing.
 */
using System;
using System.ComponentModel;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class ExchangeFlight : INotifyPropertyChanged
    {
        public int Id { get; set; }
        public string departure;
        public string Departure
        {
            get { return departure; }
            set
            {
                // The field is assigned before the event is raised, so handlers that read
                // Departure see the new value. The event fires on every assignment, even when the
                // value is unchanged.
                departure = value;
                SetPropertyChanged("Departure");
            }
        }

        public string arrival;
        public string Arrival
        {
            get { return arrival; }
            set
            {
                arrival = value;
                SetPropertyChanged("Arrival");
            }
        }
        public bool isSegmentChanged;
        public bool IsSegmentChanged
        {
            get { return isSegmentChanged; }
            set
            {
                isSegmentChanged = value;
                SetPropertyChanged("IsSegmentChanged");
            }
        }
        public string departureDate;
        public string DepartureDate
        {
            get { return departureDate; }
            set
            {
                departureDate = value;
                SetPropertyChanged("DepartureDate");
            }
        }
        /// <summary>
        /// Not linked to DepartureDate: setting either one leaves the other as it was.
        /// </summary>
        public DateTime DepartureDateTime { get; set; }

        public string returnDate;
        public string ReturnDate
        {
            get { return returnDate; }
            set
            {
                returnDate = value;
                SetPropertyChanged("ReturnDate");
            }
        }
        public DateTime ReturnDateTime { get; set; }


        public Airport DepartureAirport { get; set; }
        public Airport ArrivalAirport { get; set; }
        public Airport OrginalDepartureAirport { get; set; }
        public Airport OrginalArrivalAirport { get; set; }
        public DateTime OrginalDepartureDateTime { get; set; }

        private bool canExchange;

        public bool CanExchange
        {
            get { return canExchange; }
            set
            {
                canExchange = value;
                SetPropertyChanged("CanExchange");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional call makes this do nothing when no handler is subscribed. Callers
        /// pass property names as literals, so renaming a property means updating its string too.
        /// </summary>
        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
