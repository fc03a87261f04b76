/*
 * Applicant's personal details for an eVisa request, all as strings. Only PlaceOfBirth has an
 * internal setter; the others are public.
 */
namespace DallaVex.Booking.Models.eVisa
{
    public class eVisaPersonalInfo
    {
        internal string eVisaPersonalInfoDisplayName;

        public string FirstName { get; set; }

        public string SurName { get; set; }

        public string Nationality { get; set; }

        public string Gender { get; set; }

        public string DateOfBirth { get; set; }

        public string CountryOfBirth { get; set; }

        public string PlaceOfBirth { get; internal set; }

        public string Email { get; set; }

        /// <summary>
        /// Stored separately from Email; this type does not check that the two match.
        /// </summary>
        public string ConfirmEmail { get; set; }

        public string PhoneCode { get; set; }

        public string PhoneNumber { get; set; }

        public string Occupation { get; set; }

        public string StreetAddress { get; set; }

        public string City { get; set; }

        public string Country { get; set; }
    }
}
