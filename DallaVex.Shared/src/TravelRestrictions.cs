/*
 * Stores the user's travel restriction responses as one list in the Akavache LocalMachine cache
 * under a localized key, each write giving the entry a one-day lifetime. Reads return the cached
 * list or an empty one, saves replace the entry with a matching Id or append, and deletes remove
 * the first matching Id. Updates follow one order: read the list, change it in memory, invalidate
 * the key, then store it again through GetOrCreateObject, whose factory runs only because the key
 * was just removed.
 */
using Akavache;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class TravelRestrictions
    {
        /// <summary>
        /// Returns the cached list, or a new empty list when nothing was cached. The factory flips
        /// hasTravelRestrictionCacheList to false only when GetOrCreateObject finds no entry, which
        /// tells a fresh result from a cached one; that empty list is also written to the cache for
        /// one day.
        /// </summary>
        public async Task<List<TravelRestrictionResponse>> GetTravelRestrictionAsync()
        {
            var hasTravelRestrictionCacheList = true;
            var localMachine = BlobCache.LocalMachine;

            Func<List<TravelRestrictionResponse>> createTravelRestriction = () =>
            {
                hasTravelRestrictionCacheList = false;
                return new List<TravelRestrictionResponse>();
            };

            var travelRestrictionResList = await localMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.TravelRestriction), () => createTravelRestriction(), DateTimeOffset.Now.AddDays(1));

            if (hasTravelRestrictionCacheList && travelRestrictionResList != null)
            {
                return travelRestrictionResList;
            }
            else
            {
                return new List<TravelRestrictionResponse> { };
            }
        }
        /// <summary>
        /// Returns false only for a null or empty ID; any other ID returns true, whether or not an
        /// entry matched or the cache held a list.
        /// </summary>
        public async Task<bool> DeleteTravelRestrictionAsync(string ID)
        {
            var localMachine = BlobCache.LocalMachine;

            if (!string.IsNullOrEmpty(ID))
            {
                List<TravelRestrictionResponse> travelRestrictionResList = null;

                try
                {
                    // GetObject fails when the key is absent or expired; the error is logged and
                    // the list stays null, which skips the update below.
                    travelRestrictionResList = await localMachine.GetObject<List<TravelRestrictionResponse>>(Utility.GetLocalizedKey(Keys.TravelRestriction));
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, ID);
                }

                if (travelRestrictionResList != null)
                {
                    // Iterating over a copy lets the loop remove from the original list, and break
                    // limits removal to the first entry with this Id.
                    foreach (var item in travelRestrictionResList.ToArray())
                    {
                        if (item?.Id == ID)
                        {
                            travelRestrictionResList.Remove(item);
                            break;
                        }
                    }

                    try
                    {
                        // Invalidating first is required because GetOrCreateObject returns an
                        // existing entry without calling its factory, so the edited list would
                        // otherwise not be stored.
                        await localMachine.Invalidate(Utility.GetLocalizedKey(Keys.TravelRestriction));
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, travelRestrictionResList);
                    }

                    await localMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.TravelRestriction), () => travelRestrictionResList, DateTimeOffset.Now.AddDays(1));
                }

                return true;
            }

            return false;
        }

        public async Task<bool> SaveTravelRestrictionAsync(TravelRestrictionResponse travelRestrictionRes)
        {
            var localMachine = BlobCache.LocalMachine;

            if (travelRestrictionRes != null)
            {
                // When no list is cached, the factory stores a one-item list holding the new
                // response and clears this flag, so the merge below is skipped.
                var hasTravelRestrictionCacheList = true;

                Func<List<TravelRestrictionResponse>> createTravelRestriction = () =>
                {
                    hasTravelRestrictionCacheList = false;
                    return new List<TravelRestrictionResponse> { travelRestrictionRes };
                };

                var travelRestrictionResList = await localMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.TravelRestriction), () => createTravelRestriction(), DateTimeOffset.Now.AddDays(1));

                if (hasTravelRestrictionCacheList)
                {
                    // Replaces by Id: for a cached list A(1), B(2) and a saved B'(2), B is removed
                    // and B' appended, giving A, B'. A new Id is simply appended.
                    foreach (var item in travelRestrictionResList.ToArray())
                    {
                        if (item?.Id == travelRestrictionRes?.Id)
                        {
                            travelRestrictionResList.Remove(item);
                            break;
                        }
                    }

                    travelRestrictionResList?.Add(travelRestrictionRes);

                    try
                    {
                        await localMachine.Invalidate(Utility.GetLocalizedKey(Keys.TravelRestriction));
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, travelRestrictionResList);
                    }

                    // The merged list is written back with a fresh one-day expiry.
                    await localMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.TravelRestriction), () => travelRestrictionResList, DateTimeOffset.Now.AddDays(1));
                }

                return true;
            }

            return false;
        }
    }
}
