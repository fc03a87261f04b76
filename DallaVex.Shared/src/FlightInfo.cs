/*
 * Holds a flight search or booking summary for use in view models. It covers one-way, round-trip,
 * multi-city, award and exchange flags, departure and arrival times and airports, and cash, miles
 * and charge totals.
 */
namespace DallaVex.Shared
{
    public class FlightInfo : BaseViewModel
    {
		public bool IsOneWay { get; set; }
		public bool IsRoundTripWay { get; set; }
        public bool IsAwardSearch { get; set; }
        public string DepartureDateTime { get; set; }
        public string ArrivalDateTime { get; set; }
        public string DepartureAriport { get; set; }
        public string ArrivalAriport { get; set; }
        public string cashTotalCost;
        /// <summary>
        /// Only this setter goes through SetPropertyChanged, backed by the public cashTotalCost
        /// field; the other members are plain auto-properties.
        /// </summary>
        public string CashTotalCost { get { return cashTotalCost; } set { SetPropertyChanged(ref cashTotalCost, value); } }
        public string MilesTotalCost { get; set; }
        public bool IsMultiCity { get; set; }
		public bool IsExchangeFlight { get; set; }
        public string TotalToBeCharged { get; set; }
        public string AdditonalToBePaidAwardBooking { get; set; }

	}
}
