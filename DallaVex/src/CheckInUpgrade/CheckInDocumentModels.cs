// Check-in document models named by PassengerListViewModel, EditPassengerDetailsViewModel,
// DocumentUpdate, DocumentSabre, PassengerDetail and the hotel voucher pages (written from their callers).
namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Passport data of one passenger as the document form shows it; dates are strings, as in the
    /// check-in reply.
    /// </summary>
    public class PassportInfoModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public string BirthDate { get; set; }
        public string Nationality { get; set; }
        public string IssuingCountry { get; set; }
        public string ExpiryDate { get; set; }
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public string CountryOfBirth { get; set; }
        public string PlaceOfBirth { get; set; }
        public string ApplicableCountry { get; set; }
        public string IssuingPlace { get; set; }
        public string IssueDate { get; set; }
        public bool IsPassportInfoRequired { get; set; }
    }

    /// <summary>
    /// An address in the shape of the document update request (CK Update/DocumentV2).
    /// </summary>
    public class AddressSabre
    {
        public string id { get; set; }
        public string type { get; set; }
        public string companyName { get; set; }
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string postalCode { get; set; }
        public string city { get; set; }
        public string stateProvince { get; set; }
        public string country { get; set; }
    }

    /// <summary>
    /// An emergency contact in the shape of the document update request.
    /// </summary>
    public class EmergencyContactSabre
    {
        public string id { get; set; }
        public string name { get; set; }
        public string countryCode { get; set; }
        public string contactDetails { get; set; }
        public string relationship { get; set; }
    }

    /// <summary>
    /// The name printed on a travel document.
    /// </summary>
    public class DocumentUpdatePersonName
    {
        public string prefix { get; set; }
        public string first { get; set; }
        public string middle { get; set; }
        public string last { get; set; }
        public string suffix { get; set; }
        public string raw { get; set; }
    }

    /// <summary>
    /// A passenger's name in the hotel and eVisa reply.
    /// </summary>
    public class PersonNameForHotel
    {
        public string Prefix { get; set; }
        public string First { get; set; }
        public string Middle { get; set; }
        public string Last { get; set; }
    }

    /// <summary>
    /// One flight with a transit hotel voucher, as the voucher list shows it.
    /// </summary>
    public class HotelVoucherFlightDetail
    {
        public string PNR { get; set; }
        public string LastName { get; set; }
        public string PaxFullName { get; set; }
        public string DepartureAirportCode { get; set; }
        public string DepartureAirportName { get; set; }
        public string ArrivalAirportcode { get; set; }
        public string ArrivalAirportName { get; set; }
        public string DepartureDate { get; set; }
        public string ArrivalDate { get; set; }
    }
}
