/*
 * Collects the four eVisa step models, a display name and the selected step into one summary
 * object.
 */
namespace DallaVex.Booking.Models.eVisa
{
    public class eVisaRequestSummaryObj
    {
        public eVisaStart eVisaStart { get; set; }

        public eVisaArrivalInfo eVisaArrivalInformation { get; set; }

        public eVisaPersonalInfo eVisaPersonalInformation { get; set; }

        public eVisaSupportingDocs eVisaSupportingDocs { get; set; }

        public string DisplayName { get; set; }

        public SelectedStep SelectedStep { get; set; }
    }
}
