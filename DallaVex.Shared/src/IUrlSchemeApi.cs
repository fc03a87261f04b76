/*
 * Refit GET of the payment scheme list from master data, forwarding the Authorization header.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IUrlSchemeApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/PaymentScheme/List")]
        Task<SchemeListResponse> GetUrlSchemeAsync([Header("Authorization")] string authorization);
    }
}
