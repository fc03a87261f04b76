/*
 * Stores home page items and top destination lists in Akavache's local machine cache under fixed
 * keys, and reads them back. Each save replaces the stored list with one that expires five days
 * later. Each read returns an empty list when nothing usable is stored. Every method first sets
 * the static ForcedDateTimeKind to Local.
 */
using Akavache;
using DallaVex.Booking;
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
namespace DallaVex
{
    public class HomePageInitializeResponse : OperationResult
    {
        public List<HomePageItem> HomePageList { get; set; }
        public List<TopDestinations> TopDestinations { get; set; }
        /// <summary>
        /// Cache exceptions are logged and swallowed, so callers cannot tell whether the save
        /// succeeded. A null list is ignored and leaves any existing entry as it was.
        /// </summary>
        public async Task SaveHomePageItems(List<HomePageItem> homePageInitializeResponse)
        {
            try
            {
                if (homePageInitializeResponse != null)
                {
                    var cache = BlobCache.LocalMachine;
                    BlobCache.ForcedDateTimeKind = DateTimeKind.Local;
                    // Expiry example: a call at 14:00 local time on a Monday gives 14:00 the
                    // following Saturday, paired with the local zone's offset.
                    var lifetime = DateTime.Now.AddDays(5);

                    // If no entry exists, this stores the new list and returns it. If one exists,
                    // it returns the old list unchanged, so the invalidate and insert below are
                    // what replace it.
                    var value = await cache.GetOrCreateObject(Keys.HomePageInitializeResponse,
                          () => homePageInitializeResponse,
                          new DateTimeOffset(DateTime.SpecifyKind(lifetime, DateTimeKind.Unspecified),
                          TimeZoneInfo.Local.GetUtcOffset(DateTime.Now)));

                    if (value != null)
                        await cache.Invalidate(Keys.HomePageInitializeResponse);

                    // After this insert the key holds the argument with the five-day expiry.
                    await cache.InsertObject(Keys.HomePageInitializeResponse, homePageInitializeResponse,
                        new DateTimeOffset(DateTime.SpecifyKind(lifetime, DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "SaveAsync(HomePageInitializeResponse homePageInitializeResponse)");
            }
        }

        /// <summary>
        /// A missing or expired entry runs the factory, which clears hasCachedData. Akavache then
        /// stores that empty list under the key with no expiry. Exceptions are not caught here.
        /// </summary>
        public async Task<List<HomePageItem>> GetCachedHomePageItems()
        {
            var hasCachedData = true;
            var cache = BlobCache.LocalMachine;
            BlobCache.ForcedDateTimeKind = DateTimeKind.Local;
            Func<List<HomePageItem>> createResponse = () =>
            {
                hasCachedData = false;
                return new List<HomePageItem>();
            };

            var obj = await cache.GetOrCreateObject(Keys.HomePageInitializeResponse, createResponse);
            // The flag decides the result, so a fresh miss and a stored empty list both yield an
            // empty list.
            return hasCachedData ? obj : new List<HomePageItem>();
        }

        /// <summary>
        /// Same replace-with-five-day-expiry steps as SaveHomePageItems, but under the
        /// TopDestinations key; failures are logged with the same message text.
        /// </summary>
        public async Task SaveTopDestinations(List<TopDestinations> topDestinations)
        {
            try
            {
                if (topDestinations != null)
                {
                    var cache = BlobCache.LocalMachine;
                    BlobCache.ForcedDateTimeKind = DateTimeKind.Local;
                    var lifetime = DateTime.Now.AddDays(5);

                    var value = await cache.GetOrCreateObject(Keys.TopDestinations,
                          () => topDestinations,
                          new DateTimeOffset(DateTime.SpecifyKind(lifetime, DateTimeKind.Unspecified),
                          TimeZoneInfo.Local.GetUtcOffset(DateTime.Now)));

                    if (value != null)
                        await cache.Invalidate(Keys.TopDestinations);

                    await cache.InsertObject(Keys.TopDestinations, topDestinations,
                        new DateTimeOffset(DateTime.SpecifyKind(lifetime, DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "SaveAsync(HomePageInitializeResponse homePageInitializeResponse)");
            }
        }

        /// <summary>
        /// Mirrors GetCachedHomePageItems for the TopDestinations key.
        /// </summary>
        public async Task<List<TopDestinations>> GetCachedTopDestinations()
        {
            var hasCachedData = true;
            var cache = BlobCache.LocalMachine;
            BlobCache.ForcedDateTimeKind = DateTimeKind.Local;
            Func<List<TopDestinations>> createResponse = () =>
            {
                hasCachedData = false;
                return new List<TopDestinations>();
            };

            var obj = await cache.GetOrCreateObject(Keys.TopDestinations, createResponse);
            return hasCachedData ? obj : new List<TopDestinations>();
        }
    }

    public class HomePageItem
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public long Sequence { get; set; }
        public string Image { get; set; }
        public string Heading { get; set; }
        public string Description { get; set; }
        public Uri Link { get; set; }
        public bool IsActive { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public bool IsRoundTrip { get; set; }
        public string DepartureDate { get; set; }
        public string ArrivalDate { get; set; }
        public string PromoCode { get; set; }
        public string CountryCode { get; set; }
        public string BookingClass { get; set; }
    }

    /// <summary>
    /// Groups the origin-destination pairs for one origin; SaveTopDestinations caches lists of
    /// these.
    /// </summary>
    public class TopDestinations
    {
        public string Origin { get; set; }
        public List<OriginDestination> OriginDestination { get; set; }
    }
}
