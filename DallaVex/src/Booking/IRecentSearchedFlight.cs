/*
 * Declares saving, listing and deleting by id of recent flight searches; Delete returns a bool
 * result.
 */
using DallaVex.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IRecentSearchedFlight
    {
        Task SaveRecentFlightAsync(RecentSearchedFlight recentFlightSearch);
        Task<List<RecentSearchedFlight>> GetRecentFlightAsync();
        Task<bool> Delete(string selectedId);
    }
}
