/*
 * Carries a passenger's visa number, issue place, issue date and country code as strings, plus a
 * flag for whether extra travel verification is needed.
 */
namespace DallaVex.CheckInUpgrade
{
    public class AdditionalVerificationModel
    {
        public string VisaNumber { get; set; }
        public string IssuePlace { get; set; }
        public string IssueDate { get; set; }
        public string CountryCode { get; set; }
        public bool IsAdditionalVerificationRequired { get; set; }
    }
}
