/*
 * Keeps one list of CustomEventRequest objects under a single key in Akavache's LocalMachine blob
 * cache, which all three methods read and write. Reading goes through GetOrCreateObject, and a
 * flag set inside the factory shows whether the key was absent. Saving replaces entries by Id, and
 * deleting removes one entry by Id. Both writers invalidate the key and then write the whole list
 * back, because GetOrCreateObject runs its factory only when no cached value is found. Exceptions
 * are logged through Utility.ErrorLog and swallowed, so callers see an empty list or false
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;
using System.Linq;

namespace DallaVex.Shared
{
    public class SaveCustomEventNotification
    {
        /// <summary>
        /// Returns the cached list only if the key already held a non-null value; a missing key, a
        /// null value or an exception all yield a new empty list.
        /// </summary>
        public async Task<List<CustomEventRequest>> GetCustomEventAsync()
        {
            var cache = Akavache.BlobCache.LocalMachine;

            try
            {
                // Cleared only inside the factory, so it stays true exactly when a cached value
                // was found.
                bool hasCustomEventCacheList = true;
                // A missing key is not left missing: the factory stores an empty list that expires
                // after one day.
                var result = await
                    cache.GetOrCreateObject(Keys.customEventRequest,
                        () => {
                            hasCustomEventCacheList = false;
                            return new List<CustomEventRequest>();
                        }, DateTimeOffset.Now.AddDays(1));

                if (hasCustomEventCacheList && result != null)
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
            return new List<CustomEventRequest>();
        }

        /// <summary>
        /// Upserts by Id: a null event is ignored, and a missing key makes the factory store a
        /// one-element list with nothing further to do. Otherwise every entry with a matching Id is
        /// replaced, e.g. cached [A(1), B(2)] plus B'(2) becomes [A(1), B'(2)].
        /// </summary>
        public async Task SaveCustomEventAsync(CustomEventRequest customEvent)
        {
            var cache = Akavache.BlobCache.LocalMachine;
            try
            {
                if (customEvent != null)
                {
                    bool hasCustomEventCacheList = true;
                    try
                    {
                        var customEventList = await Akavache.BlobCache.LocalMachine.GetOrCreateObject(Keys.customEventRequest,
                                () => {
                                    hasCustomEventCacheList = false;
                                    return new List<CustomEventRequest>() { customEvent };
                                }, DateTimeOffset.Now.AddDays(1)).GetAwaiter();
                        if (hasCustomEventCacheList==true)
                        {
                            // Loops over a ToArray copy so that Remove on the list cannot break
                            // enumeration; every match is removed, and null entries are skipped.
                            foreach (CustomEventRequest cachedCustomEvent in customEventList?.ToArray()) {
                                if (cachedCustomEvent != null && cachedCustomEvent.Id==customEvent.Id){
                                    customEventList.Remove(cachedCustomEvent);
                                }
                            }
                            // Appending after the removals moves an updated event to the end of
                            // the list.
                            customEventList.Add(customEvent);
                            try
                            {
                                // Without this, the GetOrCreateObject below would find the old
                                // entry and never store the new list; if invalidation fails, the
                                // error is logged and the write is still attempted.
                                await cache.Invalidate(Keys.customEventRequest).GetAwaiter();
                            }
                            catch (Exception ex) {
                                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, customEventList);
                            }
                            // Stores the whole list again with a fresh one-day expiry.
                            await cache.GetOrCreateObject(Keys.customEventRequest,
                                () => customEventList, DateTimeOffset.Now.AddDays(1)).GetAwaiter();
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, customEvent);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, customEvent);
            }
        }

        /// <summary>
        /// Returns false for a null or empty Id, when the read throws (for example on a missing
        /// key), or on any later error. Otherwise it returns true, whether or not a matching entry
        /// was removed.
        /// </summary>
        public async Task<bool> DeleteCustomEventAsync(string  Id)
        {
            var cache = Akavache.BlobCache.LocalMachine;
            try
            {
                if (!string.IsNullOrEmpty(Id)) { 
                    List<CustomEventRequest> customEventList = null;
                    try
                    {
                        customEventList = await Akavache.BlobCache.LocalMachine.GetObject<List<CustomEventRequest>>(Keys.customEventRequest).GetAwaiter();
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, "DeleteSeatBlockAsync()");
                        return false;
                    }
                    // If the stored value is null, the list stays null and the key is still cleared and
                    // rewritten below.
                    if (customEventList != null)
                    {
                        var array = customEventList.ToArray();
                        foreach (var cachedCustomEvent in array) {
                            // The break means only the first entry with this Id is removed, while
                            // the save path removes every entry with a matching Id.
                            if (cachedCustomEvent.Id == Id) {
                                customEventList.Remove(cachedCustomEvent);
                                break;
                            }
                        }
                    }
                    try
                    {
                        await cache.Invalidate(Keys.customEventRequest).GetAwaiter();
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, customEventList);
                    }
                    // This write uses a one-year expiry; the next save writes the list back with a
                    // one-day expiry.
                    await  cache.GetOrCreateObject(Keys.customEventRequest,
                        () => customEventList, DateTimeOffset.Now.AddYears(1)).GetAwaiter();
                    // True means the list was written back, not that a matching entry existed.
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                return false;
            }
        }
    }
}
