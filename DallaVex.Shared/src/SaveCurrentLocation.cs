/*
 * Keeps a list of CurrentLocationResponse entries in Akavache's LocalMachine cache under a
 * localized key. Reading returns the cached list, or an empty one. Saving replaces the first entry
 * with the same MemberId, appends the new entry, then invalidates the key and writes it again.
 * Every write sets an expiry ten days ahead.
 */
using Akavache;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class SaveCurrentLocation
    {
        public async Task<List<CurrentLocationResponse>> GetcurrentLocationAsync()
        {
            bool hascurrentLocationCacheList = true;
            // The factory runs only when nothing is cached under the key. Its flag tells a real
            // hit from a freshly created empty list, which GetOrCreateObject also stores. The
            // expiry pairs the UTC clock time ten days ahead with the local UTC offset.
            List<CurrentLocationResponse> currentLocationResponse = await BlobCache.LocalMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.currentLocation),
                             () =>
                             {
                                 hascurrentLocationCacheList = false;
                                 return new List<CurrentLocationResponse>();
                             }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(10), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow))).GetAwaiter();

            if (hascurrentLocationCacheList && currentLocationResponse != null)
            {
                return currentLocationResponse;
            }
            else
            {
                return new List<CurrentLocationResponse>();
            }
        }

        public async Task SavecurrentLocationAsync(CurrentLocationResponse currentLocationResponse)
        {
            bool hascurrentLocationCacheList = true;
            var cache = BlobCache.LocalMachine;
            // A null argument writes nothing.
            if (currentLocationResponse != null)
            {
                // On a miss, the factory's one-item list is stored as it is, and the false flag
                // skips the merge below.
                List<CurrentLocationResponse> currentLocationResponseList = await cache.GetOrCreateObject(Utility.GetLocalizedKey(Keys.currentLocation),
                             () =>
                             {
                                 hascurrentLocationCacheList = false;
                                 return new List<CurrentLocationResponse> { currentLocationResponse };
                             }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(10), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow))).GetAwaiter();

                if (hascurrentLocationCacheList)
                {
                    // Iterates over a copy so Remove can run inside the loop, and break removes
                    // only the first match. For example, cached [member 1, member 2] plus a new
                    // member 2 gives [member 1, new member 2].
                    foreach (var item in currentLocationResponseList?.ToArray() ?? null)
                    {
                        if (item?.MemberId == currentLocationResponse?.MemberId)
                        {
                            currentLocationResponseList?.Remove(item);
                            break;
                        }
                    }
                    currentLocationResponseList?.Add(currentLocationResponse);
                    try
                    {
                        // Invalidating first matters, because otherwise GetOrCreateObject below
                        // would find the old entry and never write the merged list. A failed
                        // invalidation is logged with the list, and the method then goes on.
                        await cache.Invalidate(Utility.GetLocalizedKey(Keys.currentLocation)).GetAwaiter();
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, $"{GetType().FullName}.{ GetType().Name}", currentLocationResponseList);
                    }
                    await cache.GetOrCreateObject(Utility.GetLocalizedKey(Keys.currentLocation),
                                 () => currentLocationResponseList, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddDays(10), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow))).GetAwaiter();
                }
            }
        }
    }
}
