/*
 * Service form of the refund call, adding a Fusillade Priority; the request and authorization pass
 * through.
 */
using DallaVex.Shared.Models;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IRefundRequestServices
    {
        Task<RefundResponse> GetRefundRequestAsync(Priority priority, RefundRequest refundRequest, string authorization);
    }
}
