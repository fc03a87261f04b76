/*
 * Plain data classes with only settable properties and no logic: one describes a link with a
 * display flag, the other holds a passenger's boarding pass details and its addresses.
 */
namespace DallaVex.CheckInUpgrade
{
    public class ImportantLink
    {
        public string URL { get; set; }
        public string Description { get; set; }
        public bool IsWebView { get; set; }
    }
    public class BoardingPassData
    {
        public string FullName { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public string SeatNumber { get; set; }
        public string ticketNumber { get; set; }
        /// <summary>
        /// These three address properties are independent, and nothing here checks or relates them.
        /// </summary>
        public string Url { get; set; }
        public string iOSUrl { get; set; }
        public string DownloadLink { get; set; }
    }
}
