/*
 * Holds a boarding pass summary as plain strings: names, airports, PNR, departure and return
 * dates, times and a refresh info text, plus a numeric icon rotation. Every member is a settable
 * property with no logic.
 */
namespace DallaVex.CheckInUpgrade {
    public class MyBoaringPassVO {
        public string FAArrow { get; set; }
        public string FullName { get; set; }
        public string LastName { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAiport { get; set; }
        public string PNR { get; set; }
        public string DepartureDate { get; set; }
        public string ReturnDate { get; set; }
        public string DepartureTime { get; set; }
        public string ArrivalTime { get; set; }
        public string BoardingPassRefreshInfo { get; set; }
        public double IconRotation { get; set; }
    }
}
