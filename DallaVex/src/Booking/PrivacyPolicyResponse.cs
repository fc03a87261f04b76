/*
 * Response model for privacy policy entries. The constructor starts privacyPolicyList as an empty
 * list, so it is non-null unless replaced.
 */
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class PrivacyPolicyResponse : Shared.OperationResult
    {
        public List<PrivacyPolicy> privacyPolicyList { get; set; }
        public PrivacyPolicyResponse()
        {
            privacyPolicyList = new List<PrivacyPolicy>();
        }
    }
    public class PrivacyPolicy
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Discription { get; set; }
        public bool IsHtmlContent { get; set; }
        public bool IsDeviceiOS { get; set; }
    }

}
