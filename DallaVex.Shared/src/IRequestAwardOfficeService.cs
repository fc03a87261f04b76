/*
 * Service form of the award office lookup, with a Fusillade Priority.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IRequestAwardOfficeService
    {
        Task<AwardAirportOfficeResponse> GetRequestAwardOfficeAsync(Priority priority, string authorization);

    }
}
