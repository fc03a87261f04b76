/*
 * Service form of the payment scheme lookup, adding a Fusillade Priority.
 */
using Fusillade;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    public interface IUrlSchemeService
    {
        Task<SchemeListResponse> GetUrlSchemeAsync(Priority priority, [Header("Authorization")] string authorization);
    }
}
