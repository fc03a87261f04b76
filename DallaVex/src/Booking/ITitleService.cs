/*
 * Declares fetching titles with a Fusillade priority and authorization value.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface ITitleService
    {
        Task<TitlesResponse> GetTitlesAsync(Priority priority, string authorization);
    }
}
