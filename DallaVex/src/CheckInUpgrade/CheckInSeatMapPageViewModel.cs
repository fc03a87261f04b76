/*
 * Holds the text shown around the check-in seat map, namely the route, flight, passenger, date and
 * loading message, together with the grid size. The string properties go through
 * SetPropertyChanged so that bound labels refresh. The row and column counts are plain
 * auto-properties, so they raise no change notice and must be set before the page reads them.
 */
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// What the check-in seat map page shows around the grid it builds itself: the flight, the
    /// passenger choosing and the grid's size.
    /// </summary>
    public class CheckInSeatMapPageViewModel : BaseViewModel
    {
        string origin;
        string destination;
        string flightNumber;
        string fullName;
        string departureDate;
        string loadingMessage;

        public string Origin
        {
            get => origin;
            set => SetPropertyChanged(ref origin, value);
        }

        public string Destination
        {
            get => destination;
            set => SetPropertyChanged(ref destination, value);
        }

        public string FlightNumber
        {
            get => flightNumber;
            set => SetPropertyChanged(ref flightNumber, value);
        }

        public string FullName
        {
            get => fullName;
            set => SetPropertyChanged(ref fullName, value);
        }

        public string DepartureDate
        {
            get => departureDate;
            set => SetPropertyChanged(ref departureDate, value);
        }

        public string LoadingMessage
        {
            get => loadingMessage;
            set => SetPropertyChanged(ref loadingMessage, value);
        }

        /// <summary>
        /// Plain auto-properties with no notification, so changing either one after the page is
        /// bound leaves the grid size the page already read.
        /// </summary>
        public int NumberOfRows { get; set; }

        public int NumberOfColumns { get; set; }
    }
}
