/*
 * Arrival and stay details for an eVisa request, all kept as strings. The internal setters let
 * only code in the same assembly assign values, while any caller can read them.
 */
namespace DallaVex.Booking.Models.eVisa
{
    public class eVisaArrivalInfo
    {
        internal string eVisaStartDisplayName;

        public string ArrivalDate { get; internal set; }

        public string EVisaValidity { get; internal set; }

        public string EVisaDurationOfStay { get; internal set; }

        public string DepartingCountry { get; internal set; }

        public string DepartingCity { get; internal set; }

        public string AccommodationType { get; internal set; }

        public string NameOfAccommodation { get; internal set; }

        public string StreetAddress { get; internal set; }

        public string City { get; internal set; }

        public string PhoneNumber { get; internal set; }
    }
}
