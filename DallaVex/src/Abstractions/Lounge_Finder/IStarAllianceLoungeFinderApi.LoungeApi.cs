/*
 * Describes the Refit client for the lounge search endpoint: every call asks for a JSON response,
 * and the authorization string is sent as the Authorization header.
 */
using DallaVex.Models.Lounge_Finder;
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Abstractions.Lounge_Finder
{
    [Headers("Accept: application/json")]
    public interface IStarAllianceLoungeFinderApi
    {
        [Get("/starallianceloungefinderapi-etloungeapi/lounge/Search")]
        Task<LoungeSearchResModel> StarAllianceLoungeFinder(Priority priority, LoungeSearchReqModel loungeSearchReqModel, [Header("Authorization")]string authorization);
    }
}
