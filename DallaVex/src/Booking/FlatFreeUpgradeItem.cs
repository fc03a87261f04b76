/*
 * View-model row for one upgrade option on a flight segment, holding route, flight, timing, mile
 * price, cabin and status display text. It inherits BaseViewModel so that two of its properties
 * can tell bound views when they change.
 */
using DallaVex.Shared;
using System;

namespace DallaVex.Booking
{
    public class FlatFreeUpgradeItem : BaseViewModel
    {
        public string Id { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public string FlightNumber { get; set; }
        public string Duration { get; set; }
        public string Stops { get; set; }
        public string DepartureDate { get; set; }
        public string departure_date { get; set; }
        public DateTime departure_DateTime { get; set; }
        public string MilePrice { get; set; }
        public double Miles { get; set; }
        public string CabinClass { get; set; }
        public string Code { get; set; }
        public string Status { get; set; }
        public string StatusLabel { get; set; }
        public int PriceFontSize { get; set; }

        private bool isBrandSelected;

        /// <summary>
        /// The setter stores the value, then calls SetPropertyChanged with the literal name
        /// "IsBrandSelected", so renaming the property means changing that string too. The
        /// auto-properties above make no such call, so changing them raises no notification.
        /// </summary>
        public bool IsBrandSelected
        {
            get
            {
                return isBrandSelected;
            }
            set
            {
                isBrandSelected = value;
                SetPropertyChanged("IsBrandSelected");
            }
        }

        private string priceColor;

        public string PriceColor
        {
            get
            {
                return priceColor;
            }
            set
            {
                priceColor = value;
                SetPropertyChanged("PriceColor");
            }
        }
    }

}
