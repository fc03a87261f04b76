/*
 * Passport fields for an eVisa request, kept as strings, plus three Plugin.Media MediaFile photos.
 * The photos can be assigned only from inside the same assembly.
 */
using Plugin.Media.Abstractions;

namespace DallaVex.Booking.Models.eVisa
{
    public class eVisaSupportingDocs
    {
        public string PassportType { get; set; }

        public string PassportNumber { get; set; }

        public string IssueDate { get; set; }

        public string ExpiryDate { get; set; }

        public string IssuingAuthority { get; set; }

        public string IssuingCountry { get; set; }

        public MediaFile Photo { get; internal set; }

        //Photo
        public MediaFile PassportPhoto { get; internal set; }

        //Photo
        public MediaFile ResidencePermitDocPhoto { get; internal set; }

    }
}
