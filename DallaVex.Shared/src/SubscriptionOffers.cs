/*
 * Subscription sign-up with a title, first and last names, email and preferred airport under
 * upper-case property names; the response carries a SubscriptionOfferRequest alongside the
 * OperationResult fields.
 */
namespace DallaVex.Shared
{
    public class SubscriptionOfferRequest
    {
        public string TITLE { get; set; }
        public string FIRST_NAME { get; set; }
        public string LAST_NAME { get; set; }
        public string EMAIL_ADDRESS_ { get; set; }
        public string PREFERED_AIRPORT { get; set; }
    }
    public class SubscriptionOffersResponse : OperationResult
    {
        public SubscriptionOfferRequest SubscriptionOfferRequest { get; set; }
    }
}
