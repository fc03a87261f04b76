/*
 * A membership-card request with the member's name parts, tier, expiry and a URL address, and a
 * WalletPass shape with pass identity, web service, authentication, barcode and display fields.
 */
namespace DallaVex.Shared.Models.User
{
    public class ViewMembershipCardRequest
    {
        public string memberId { get; set; }
        public string name { get; set; }
        public string middleName { get; set; }
        public string surName { get; set; }
        public string tierLevel { get; set; }
        /// <summary>
        /// The expiry is a string, so its date format is whatever the sender supplies.
        /// </summary>
        public string expiaryDate { get; set; }
        public string urlAddress { get; set; }
    }

    public class WalletPass
    {
        public int formatVersion { get; set; }
        public string passTypeIdentifier { get; set; }
        public string serialNumber { get; set; }
        public string teamIdentifier { get; set; }
        public string webServiceURL { get; set; }
        public string authenticationToken { get; set; }
        /// <summary>
        /// Holds one barcode, typed by the nested Barcode class below.
        /// </summary>
        public Barcode barcode { get; set; }
        public string organizationName { get; set; }
        public string logoText { get; set; }
        public string description { get; set; }
        public string foregroundColor { get; set; }

        /// <summary>
        /// A nested type, called WalletPass.Barcode from outside this class, that holds the barcode
        /// message, its format and the message encoding.
        /// </summary>
        public class Barcode
        {
            public string message { get; set; }
            public string format { get; set; }
            public string messageEncoding { get; set; }
        }
    }
}
