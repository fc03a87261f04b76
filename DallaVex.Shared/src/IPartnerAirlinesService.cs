/*
 * Service form of the partner airlines lookup, with a Fusillade Priority for the request.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface IPartnerAirlinesService
    {
        Task<PartnerAirlinesResponse> GetPartnerAirlinesAsync(Priority priority, string authorization);
    }
}
