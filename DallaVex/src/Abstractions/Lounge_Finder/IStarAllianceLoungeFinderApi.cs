/*
 * Declares a Refit client that posts a lounge search to the alliance API and reads the JSON reply
 * as a lounge search result.
 */
using Fusillade;
using DallaVex.Models.Lounge_Finder;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Abstractions.Lounge_Finder
{
    [Headers("Accept: application/json")]
    public interface IStarAllianceLoungeFinderApi
    {
        /// <summary>
        /// The request model is sent as form-url-encoded fields, not JSON, and the authorization
        /// string becomes the Authorization header.
        /// </summary>
        [Post("/otherflight-starapi/V1.0/api/LoungeFinder/LoungeSearch")]
        Task<LoungeSearchResModel> StarAllianceLoungeFinder(Priority priority, [Body(BodySerializationMethod.UrlEncoded)] LoungeSearchReqModel loungeSearchReqModel, [Header("Authorization")] string authorization);
    }
}
