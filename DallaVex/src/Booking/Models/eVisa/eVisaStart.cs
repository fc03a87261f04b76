/*
 * First-step choices for an eVisa request, stored as strings with internal setters, plus two type
 * flags.
 */
namespace DallaVex.Booking.Models.eVisa
{
    public class eVisaStart
    {
        internal string eVisaStartDisplayName;

        public string VisaType { get; internal set; }

        public string Nationality { get; internal set; }

        public string ResidenceOrNationality { get; internal set; }

        public string ReasonForTravel { get; internal set; }

        public string ReferenceCode { get; internal set; }

        //Helpers

        public bool IsTouristTypeVisa { get; internal set; }

        /// <summary>
        /// Stored flags: nothing here derives them from VisaType or stops both being true.
        /// </summary>
        public bool IsConferenceTypeVisa { get; internal set; }
    }
}
