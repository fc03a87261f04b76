/*
 * Keeps a list of recent flight searches in Akavache's LocalMachine blob cache under the single
 * key Keys.RecentSearchedFlight, and each instance is both a saved search and the accessor for
 * that list. The save, read and delete methods each begin with GetOrCreateObject, whose factory
 * runs only when the key is absent and clears a local flag so the caller knows the list was just
 * created. Save and delete change the list in memory, invalidate the key, then call
 * GetOrCreateObject again so its factory writes the changed list back. Each write sets an absolute
 * expiration about 30 days ahead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class RecentSearchedFlight : IRecentSearchedFlight
    {
        /// <summary>
        /// Delete matches on Id alone, while the duplicate check in SaveRecentFlightAsync ignores
        /// Id, so two searches that differ only by Id count as the same search.
        /// </summary>
        public string Id { get; set; }
        public DateTime DepartureDate { get; set; }
        public DateTime ReturnDate { get; set; }
        public string DepartureAirportCode { get; set; }
        public string FlightNumber { get; set; }
        public string ArrivalAirportCode { get; set; }
        public string DepartureAirportName { get; set; }
        public string ArrivalAirportName { get; set; }
        public bool ArrivalAirportIsDepartureAirportOnly { get; set; }
        public bool ArrivalAirportIsArrivalAirportOnly { get; set; }
        public bool DepartureAirportIsDepartureAirportOnly { get; set; }
        public bool DepartureAirportIsArrivalAirportOnly { get; set; }
        public string DepartureCountryCode { get; set; }
        public string ArrivalCountryCode { get; set; }
        public int NumberOfAdult { get; set; }
        public int NumberOfInfant { get; set; }
        public int NumberOfChildren { get; set; }
        public ShowFareIn ShowFareIn { get; set; }
        public bool AwardBooking { get; set; }
        public string BookingClass { get; set; }
        public bool IsDepartureAirportDomestic { get; set; }
        public bool IsArrivalAirportDomestic { get; set; }
        public bool HasInformative { get; set; }
        public bool HyperLinkOnDestination { get; set; }
        public TripType TripType { get; set; }
        public DateTime SearchedDate { get; set; }
        public bool IsBirthDateRequiredForOrigin { get; set; }
        public bool IsBirthDateRequiredForDestination { get; set; }
        public bool IsMultiCitySegment { get; set; }
        public string TrainStationsCode { get; set; }

        public bool IsOriginHasTrain { get; set; }
        public bool IsDestinationHasTrain { get; set; }
        public string OriginTrainStationsCode { get; set; }
        public string DestinationTrainStationsCode { get; set; }
        public string OriginTrainStationsName { get; set; }
        public string DestinationTrainStationsName { get; set; }

        /// <summary>
        /// Appends the given search to the cached list unless an equal search is already stored,
        /// then rewrites the whole list; no size limit is applied here.
        /// </summary>
        public async Task SaveRecentFlightAsync(RecentSearchedFlight recentFlightSearch)
        {
            bool hasRecentSearchedFlightCacheList = true;

            var cache = Akavache.BlobCache.LocalMachine;
            var myRecentSearchFlightList = await cache.GetOrCreateObject<List<RecentSearchedFlight>>(Keys.RecentSearchedFlight, () =>
            {
                hasRecentSearchedFlightCacheList = false;
                return new List<RecentSearchedFlight> { recentFlightSearch };

            }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(30), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

            // On a miss the factory has already stored a one-element list holding this search, so
            // the duplicate check and rewrite are skipped.
            if (!hasRecentSearchedFlightCacheList)
                return;

            // Dates match on calendar date, ignoring the time of day;
            // other fields, such as airport names or train stations, are not compared.
            if (myRecentSearchFlightList != null && !myRecentSearchFlightList.Any(x => x.DepartureAirportCode == recentFlightSearch.DepartureAirportCode
               && x.ArrivalAirportCode == recentFlightSearch.ArrivalAirportCode && x.DepartureDate.Date == recentFlightSearch.DepartureDate.Date
               && x.ReturnDate.Date == recentFlightSearch.ReturnDate.Date && x.BookingClass == recentFlightSearch.BookingClass && x.NumberOfAdult == recentFlightSearch.NumberOfAdult
               && x.NumberOfChildren == recentFlightSearch.NumberOfChildren && x.NumberOfInfant == recentFlightSearch.NumberOfInfant && x.TripType == recentFlightSearch.TripType && x.ShowFareIn == recentFlightSearch.ShowFareIn
               && x.AwardBooking == recentFlightSearch.AwardBooking && x.IsMultiCitySegment == recentFlightSearch.IsMultiCitySegment))
                myRecentSearchFlightList.Add(recentFlightSearch);

            // Invalidating first is what makes the next GetOrCreateObject run its factory; while
            // the key exists it returns the stored list and ignores the factory.
            try
            {
               var invalid = Akavache.BlobCache.LocalMachine.Invalidate(Keys.RecentSearchedFlight);
               await invalid;


            }
            catch (Exception ex)
            {
                // The log source is the full type name plus the short name, e.g.
                // DallaVex.Booking.RecentSearchedFlight.RecentSearchedFlight, with the search
                // being saved passed as context.
                ex.ErrorLog(GetType().FullName + "." + GetType().Name, recentFlightSearch);
            }
            // The list is written back even when the search was a duplicate, which renews its
            // expiration.
            await Akavache.BlobCache.LocalMachine.GetOrCreateObject<List<RecentSearchedFlight>>(Keys.RecentSearchedFlight, () =>
            {
                return myRecentSearchFlightList;

            }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(30), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
        }

        /// <summary>
        /// The result is never null: a missing key or a null cached value both yield a new empty
        /// list.
        /// </summary>
        public async Task<List<RecentSearchedFlight>> GetRecentFlightAsync()
        {
            bool hasRecentFlightCacheList = true;
            var cache = Akavache.BlobCache.LocalMachine;
            // On a miss the factory stores an empty list, so a read alone creates the cache entry
            // and a later save takes the append path.
            var response = await cache.GetOrCreateObject<List<RecentSearchedFlight>>(Keys.RecentSearchedFlight, () =>
            {
                hasRecentFlightCacheList = false;
                return new List<RecentSearchedFlight>();

            }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(30), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

            if (hasRecentFlightCacheList && response != null)
            {
                return response;
            }

            return new List<RecentSearchedFlight>();
        }

        /// <summary>
        /// Removes the first cached search whose Id equals selectedId and returns true when one was
        /// removed. Any exception in the outer block is swallowed and hasHome is returned as it
        /// stands, so a failure after a match still returns true.
        /// </summary>
        public async Task<bool> Delete(string selectedId)
        {
            var hasHome = false;
            try
            {
                bool hasRecentFlightCacheList = true;
                var cache = BlobCache.LocalMachine;
                var recentFlightList = await cache.GetOrCreateObject<List<RecentSearchedFlight>>(Keys.RecentSearchedFlight, () =>
                {
                    hasRecentFlightCacheList = false;
                    return new List<RecentSearchedFlight>();

                }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(30), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));


                if (hasRecentFlightCacheList && recentFlightList != null)
                {
                    foreach (var recentFlight in recentFlightList)
                    {
                        if (recentFlight.Id == selectedId)
                        {
                            hasHome = true;
                            recentFlightList.Remove(recentFlight);
                            // Leaving the loop right after Remove is required, because continuing
                            // a foreach over a list changed inside it throws
                            // InvalidOperationException; it also means only the first of several
                            // equal Ids is removed.
                            break;
                        }
                    }
                    if (hasHome)
                    {
                        try
                        {
                            // As in SaveRecentFlightAsync, the key must be gone for the factory
                            // below to store the shortened list.
                            var invalid = BlobCache.LocalMachine.Invalidate(Keys.RecentSearchedFlight);
                            await invalid;


                        }
                        catch (Exception ex)
                        {
                            ex.ErrorLog(GetType().FullName + "." + GetType().Name, recentFlightList);
                        }
                        await BlobCache.LocalMachine.GetOrCreateObject<List<RecentSearchedFlight>>(Keys.RecentSearchedFlight, () =>
                        {
                            return recentFlightList;

                        }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(30), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                    }

                }
                return hasHome;
            }
            catch (System.Exception)
            {
            }

            return hasHome;
        }
    }
}
