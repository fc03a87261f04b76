/*
 * Refit GETs of two master-data lists, general terms and loyalty mile terms, each parsed into its
 * own response type with Authorization forwarded.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface ITermAndConditionsApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/TermsAndCondition/List")]
        Task<TermsAndConditionResponse> GetTermsAndCondition([Header("Authorization")] string authorization);

        [Get("/_masterdatasvc-masterdata/V1.0/api/DrareviaMileTermsAndCondition/List")]
        Task<DrareviaMileTermsAndConditionResponse> GetSelroriaTermsAndCondition([Header("Authorization")] string authorization);
    }
}
