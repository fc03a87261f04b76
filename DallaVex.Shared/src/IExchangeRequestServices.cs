/*
 * Flight exchange: the service takes a Fusillade priority, and IExchangeRequestApi is the Refit
 * POST that sends a TelnoNexExchangeRequest with an Authorization header and returns an
 * ExchangeResponse.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;
using DallaVex.Shared.Models;

namespace DallaVex.Shared
{
    public interface IExchangeRequestServices
    {
        Task<ExchangeResponse> GetExchangeRequestAsync(Priority priority, TelnoNexExchangeRequest exchangeRequest, string authorization);
    }

    [Headers("Accept: application/json")]
    public interface IExchangeRequestApi
    {
        [Post("/otherflight-exchangeandrefundapi/v1.0/api/Exchange/WebExchage")]
        Task<ExchangeResponse> GetExchangeRequest(TelnoNexExchangeRequest refundRequst, [Header("Authorization")] string authorization);
    }

}
