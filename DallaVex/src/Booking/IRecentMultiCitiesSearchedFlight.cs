/*
 * Declares async handling of recent multi-city searches: save, list all, and delete by id.
 */
using DallaVex.Shared;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IRecentMultiCitiesSearchedFlight
    {
        /// <summary>
        /// Both flags default to false, so a plain call passes only the segment.
        /// </summary>
        Task SaveRecentMultiCityFlightAsync(RecentMulticitySegment recentFlightSearch, bool isSegmentRemoved = false, bool updateCatch = false);
        Task<List<RecentMulticitySegment>> GetRecentMultiCityFlightAsync();
        Task<bool> Delete(string selectedId);
    }
}
