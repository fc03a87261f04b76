/*
 * Declares saving, listing and deleting by id of recent profiles, each asynchronously.
 */
using DallaVex.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IRecentProfile
    {
        Task SaveRecentProfileAsync(RecentProfile recentProfile);
        Task<List<RecentProfile>> GetRecentProfileAsync();
        Task<bool> Delete(string selectedId);
    }
}
