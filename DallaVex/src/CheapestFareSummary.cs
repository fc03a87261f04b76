using System.Collections.ObjectModel;

namespace DallaVex
{
    /// <summary>
    /// One destination of the home screen's cheapest-fare cards: its lowest fare and its months.
    /// </summary>
    public class CheapestFareSummary
    {
        public string Destination { get; set; }
        public string DestinationImage { get; set; }
        public string FormatedLowestFare { get; set; }
        public ObservableCollection<CheapestFareMonthly> CheapestFareMonthlyList { get; set; }
    }

    /// <summary>
    /// One month of a destination's cheapest fares, with its days.
    /// </summary>
    public class CheapestFareMonthly
    {
        public string Year { get; set; }
        public string Month { get; set; }
        public string Destination { get; set; }
        public string FormatedLowestFare { get; set; }
        public ObservableCollection<CheapestFareDaily> CheapestFareDailyList { get; set; }
    }

    /// <summary>
    /// One day's cheapest fare. DepartureAndArrivalDate is the date key passed on to the booking
    /// search: the departure date, or departure and return joined by a comma.
    /// </summary>
    public class CheapestFareDaily
    {
        public string DepartureDate { get; set; }
        public string DepartureDateLong { get; set; }
        public string ArrivalDate { get; set; }
        public string DepartureAndArrivalDate { get; set; }
        public string Destination { get; set; }
        public string ArrivalAiroirtName { get; set; }
        public string FormatedLowestFare { get; set; }
    }
}
