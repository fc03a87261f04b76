/*
 * Declares a Refit client that posts an award request to the loyalty profile API and returns an
 * OperationResult, plus a holder that exposes it under three priority-named properties.
 */
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IRequestAwardApiService
    {
        IRequestAwardListApi Speculative { get; }

        IRequestAwardListApi UserInitiated { get; }

        IRequestAwardListApi Background { get; }
    }

    [Headers("Accept: application/json")]
    public interface IRequestAwardListApi
    {
        [Post("/loyality-profileapi/V1.0/api/RequestAward/SendRequest")]
        Task<OperationResult> GetRequestAward([Body] SelroRiaAwardRequest requestAawrdRequest, [Header("Authorization")] string authorization);
    }
}
