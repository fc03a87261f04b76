/*
 * Declares a Refit client that gets titles from the V2.0 master data route as JSON.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface ITitleApi
    {
        [Get("/_masterdatasvc-masterdata/V2.0/api/Title/GetTitle")]
        Task<TitlesResponse> GetTitles([Header("Authorization")] string authorization);
    }
}
