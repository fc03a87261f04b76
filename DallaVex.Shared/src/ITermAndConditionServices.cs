/*
 * Fetches the general terms and the loyalty terms as two separate calls, each with a Fusillade
 * Priority and authorization.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface ITermAndConditionServices
    {
        Task<TermsAndConditionResponse> GetTermsAndConditionAsync(Priority priority, string authorization);
        Task<DrareviaMileTermsAndConditionResponse> GetSelroRiaTermsAndConditionAsync(Priority priority, string authorization);
    }
}
