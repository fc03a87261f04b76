using System.Collections.Generic;

namespace DallaVex.Shared
{
    /// <summary>
    /// Loyalty (SelroRia) terms and conditions reply.
    /// </summary>
    public class DrareviaMileTermsAndConditionResponse : OperationResult
    {
        public List<TermsAndCondition> DrareviaMileTermsAndConditionList { get; set; }
    }
}
