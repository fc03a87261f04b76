/*
 * Keeps a list of recent multi-city flight searches in Akavache's LocalMachine blob cache under
 * one key, with a 30-day expiry that is renewed on each write. Each operation reads the whole list
 * with GetOrCreateObject and uses a flag, cleared inside the factory, to tell whether the list
 * already existed. It then changes the list in memory, invalidates the key, and writes the list
 * back through a second GetOrCreateObject, whose factory runs because the key is now gone. Entries
 * are matched by their Id string. Saving can add an entry, re-key an entry after a segment
 * removal, or refresh an entry's flight details, and deleting removes one entry by Id.
 */
using Akavache;
using DallaVex.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class RecentMulticityFlights : IRecentMultiCitiesSearchedFlight
    {
        /// <summary>
        /// isSegmentRemoved and IsUpdateCatch take effect only when an entry with the same Id is
        /// already cached.
        /// </summary>
        public async Task SaveRecentMultiCityFlightAsync(RecentMulticitySegment recentFlightSearch, bool isSegmentRemoved = false, bool IsUpdateCatch = false)
        {


            var local = BlobCache.LocalMachine;

            bool hasRecentSearchedFlightCacheList = true;
            // The factory runs only when the key is absent. Akavache then stores its one-item
            // list, so a first save is complete here and the branch below is skipped.
            var myRecentSearchFlightList = await local.GetOrCreateObject(Keys.recentMultiCitySegment, () =>
            {
                hasRecentSearchedFlightCacheList = false;
                return new List<RecentMulticitySegment> { recentFlightSearch };
            }, DateTime.UtcNow.AddDays(30)).GetAwaiter();

            if (hasRecentSearchedFlightCacheList)
            {
                var isRecentSearchAlreadyExist = false;

                if (myRecentSearchFlightList != null)
                {
                    foreach (var item in myRecentSearchFlightList)
                    {
                        // The match is an ordinal string comparison of Id, and it stops at the
                        // first hit.
                        if (recentFlightSearch != null && recentFlightSearch?.Id == item?.Id)
                        {
                            isRecentSearchAlreadyExist = true;
                            break;
                        }

                    }
                    if (!isRecentSearchAlreadyExist)
                    {
                        myRecentSearchFlightList.Add(recentFlightSearch);
                    }
                    else if (isSegmentRemoved && myRecentSearchFlightList.Count > 0)
                    {

                        // The old entry is taken out so it can be appended again under an Id
                        // rebuilt from its current segments.
                        foreach (var item in myRecentSearchFlightList)
                        {
                            if (isSegmentRemoved && item != null && recentFlightSearch != null && recentFlightSearch?.Id == item?.Id)
                            {


                                myRecentSearchFlightList.Remove(item);
                                break;
                            }
                        }
                        var Id = (string)null;
                        if (recentFlightSearch?.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                        {
                            foreach (var item in recentFlightSearch.SelectedFullFlightDetails.MultiCitySegments)
                            {
                                // A segment with no departure date set (MinValue) is keyed with
                                // the current UTC time instead.
                                var depTime = item?.DepartureDate != DateTime.MinValue ? DateTime.SpecifyKind(item.DepartureDate, DateTimeKind.Utc) : DateTime.UtcNow;
                                // Each segment contributes "DEP-ARR-time", and the parts are
                                // joined with "-". For two segments AAA→BBB and BBB→CCC the Id
                                // becomes "AAA-BBB-t1-BBB-CCC-t2".
                                if (string.IsNullOrEmpty(Id))
                                    Id = string.Format("{0}-{1}-{2}", item?.DepartureAirport?.AirportCode, item?.ArrivalAirport?.AirportCode, depTime.ToString("yyyy/MM/dd-H:mm:ss"));
                                else
                                    Id = string.Format("{0}-{1}-{2}-{3}", Id,
                                        item?.DepartureAirport?.AirportCode,
                                        item?.ArrivalAirport?.AirportCode,
                                       depTime.ToString("yyyy/MM/dd-H:mm:ss"));

                            }
                            // Without segments the old Id is kept, and the entry is simply moved
                            // to the end of the list.
                            recentFlightSearch.Id = Id;
                        }

                        myRecentSearchFlightList.Add(recentFlightSearch);
                    }
                    // The entries are matched against the current Id, which in the removal branch
                    // is the recomputed one.
                    if (isRecentSearchAlreadyExist && IsUpdateCatch && myRecentSearchFlightList != null)
                    {
                        if (recentFlightSearch?.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                        {
                            foreach (var item in myRecentSearchFlightList)
                            {
                                if (item.Id == recentFlightSearch.Id &&
                                    recentFlightSearch.SelectedFullFlightDetails != null)
                                {
                                    item.SelectedFullFlightDetails = recentFlightSearch.SelectedFullFlightDetails;
                                }
                            }
                        }
                    }
                }

                try
                {
                    // The write-back below relies on this removal. GetOrCreateObject does not
                    // overwrite a key that still exists.
                    await local.Invalidate(Keys.recentMultiCitySegment).GetAwaiter();
                }
                catch (System.Exception ex)
                {
                    // This gives the type's full name followed by its short name, for example
                    // "DallaVex.Booking.RecentMulticityFlights.RecentMulticityFlights".
                    string name = GetType().FullName + "." + GetType().Name;

                    Utility.ErrorLog(ex, name, recentFlightSearch);
                }


                // The factory returns the edited in-memory list, which is stored with a fresh
                // 30-day expiry.
                await local.GetOrCreateObject(
                        Keys.recentMultiCitySegment, () => myRecentSearchFlightList, DateTime.UtcNow.AddDays(30))
                    .GetAwaiter();
            }


        }



        public async Task<List<RecentMulticitySegment>> GetRecentMultiCityFlightAsync()
        {

            bool hasRecentFlightCacheList = true;

            // When nothing is cached, this call also stores an empty list under the key.
            var myRecentFlightCacheList = await BlobCache.LocalMachine.GetOrCreateObject(Keys.recentMultiCitySegment, () =>
            {
                hasRecentFlightCacheList = false;
                return new List<RecentMulticitySegment>(); 
            }, DateTime.UtcNow.AddDays(30)).GetAwaiter();

            // The caller always gets a non-null list, either the cached one or a new empty one.
            if (hasRecentFlightCacheList && myRecentFlightCacheList != null)
            {
                return myRecentFlightCacheList;
            }
            else
            {
                return new List<RecentMulticitySegment>();
            }
        }

        /// <summary>
        /// Returns true when an entry with selectedId was found and removed from the loaded list.
        /// Any exception is caught, and the value reached by then is returned.
        /// </summary>
        public async Task<bool> Delete(string selectedId)
        {
            bool result = false;
            try
            {
                bool hasRecentFlightCacheList = true;
                var recentFlightList = await BlobCache.LocalMachine.GetOrCreateObject(Keys.recentMultiCitySegment, () => { hasRecentFlightCacheList = false; return new List<RecentMulticitySegment>(); }, DateTime.UtcNow.AddDays(30)).GetAwaiter();
                if (hasRecentFlightCacheList && recentFlightList != null)
                {
                    foreach (var item in recentFlightList)
                    {
                        // Only the first entry with this Id is removed.
                        if (item.Id == selectedId)
                        {
                            result = true;
                            recentFlightList.Remove(item);
                            break;
                        }
                    }
                    // The cache is rewritten only when something was removed, so a miss leaves the
                    // stored list and its expiry untouched.
                    if (result)
                    {

                        try
                        {
                            await BlobCache.LocalMachine.Invalidate(Keys.recentMultiCitySegment).GetAwaiter();
                        }
                        catch (System.Exception ex)
                        {
                            string name = GetType().FullName + "." + GetType().Name;

                            Utility.ErrorLog(ex, name, recentFlightList);
                        }


                        // This is the same invalidate-then-recreate write as in the save path, and
                        // it stores the shortened list.
                        recentFlightList = await BlobCache.LocalMachine.GetOrCreateObject(Keys.recentMultiCitySegment, () => recentFlightList, DateTime.UtcNow.AddDays(30)).GetAwaiter();
                    }
                }
            }
            catch (System.Exception)
            {

            }

            return result;
        }

    }

    /// <summary>
    /// One cached recent search, serialized as an element of the list stored under
    /// Keys.recentMultiCitySegment.
    /// </summary>
    public class RecentMulticitySegment
    {
        /// <summary>
        /// Built from airport codes and departure times when a segment is removed during a save.
        /// Save and Delete use it to find entries.
        /// </summary>
        public string Id { get; set; }
        public SelectedFullFlightDetails SelectedFullFlightDetails { get; set; }
        public DateTime SelectedDate { get; set; }
        /// <summary>
        /// The key a recent-search entry is matched by.
        /// </summary>
        public string SelectedSearchFlightCode => Id;
    }


}
