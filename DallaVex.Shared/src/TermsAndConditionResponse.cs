/*
 * Response holding a list of terms entries, created empty by the constructor. Each entry has a
 * title, its text in Discription, and flags for HTML content and iOS devices.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class TermsAndConditionResponse : OperationResult
    {
        public TermsAndConditionResponse()
        {
            TermsAndConditionList = new List<TermsAndCondition>();
        }
        public List<TermsAndCondition> TermsAndConditionList { get; set; }

    }
    public class TermsAndCondition
    {
        public string Title { get; set; }
        public string Discription { get; set; }
        public bool IsHtmlContent { get; set; }
        public bool IsDeviceiOS { get; set; }
    }
}
