/*
 * Declares the lounge search call, which takes a Fusillade priority, a search request model and an
 * Authorization header value.
 */
using DallaVex.Models.Lounge_Finder;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Abstractions.Lounge_Finder
{
    public interface IStarAlianceLoungeFinderService
    {
        Task<LoungeSearchResModel> StarAlianceLoungeFinderAsync(Priority priority, LoungeSearchReqModel loungeSearchReqModel, string authorization);
    }
}
