/*
 * Groups a passenger's residence address and destination address, each as street, postal code,
 * state, country and city strings with its own required flag, so each address can be demanded on
 * its own.
 */
namespace DallaVex.CheckInUpgrade
{
    public class AddressInfoModel
    {
        public string ResidenceStreetAddress { get; set; }
        public string ResidencePostalCode { get; set; }
        public string ResidenceState { get; set; }
        public string ResidenceCountry { get; set; }
        public string ResidenceCity { get; set; }
        /// <summary>
        /// Covers only the five residence fields above; the destination block below has its own
        /// flag.
        /// </summary>
        public bool IsResidenceAddressRequired { get; set; }
        public string DestinationStreetAddress { get; set; }
        public string DestinationPostalCode { get; set; }
        public string DestinationState { get; set; }
        public string DestinationCountry { get; set; }
        public string DestinationCity { get; set; }
        public bool IsDestinationAddressRequired { get; set; }
    }
}
