/*
 * Refit POST for a refund; unlike most posts here, the RefundRequest parameter has no Body
 * attribute, and Authorization is forwarded.
 */
using DallaVex.Shared.Models;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IRefundRequestApi
    {
        [Post("/otherflight-exchangeandrefundapi/v1.0/api/Refund/Refund")]
        Task<RefundResponse> GetRefundRequest(RefundRequest refundRequst, [Header("Authorization")] string authorization);
    }
}
