/*
 * Keeps a list of bag tracking responses in Akavache's LocalMachine blob cache under one shared
 * key, with a one-year expiry set on each write. Saving replaces an entry that has the same bag
 * tag number and appends the new response, reading returns the stored list or an empty one, and
 * deleting removes the first entry with a matching tag. Both write paths load the whole list,
 * change it in memory, invalidate the key and then store the list again through GetOrCreateObject.
 * Exceptions are logged and turned into a bool or an empty list rather than rethrown.
 */
using Akavache;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex
{
    public class BagTrackingCache
    {

        /// <summary>
        /// Returns true whenever the outer try completes, even if the inner block failed and only
        /// logged its error; a null argument does nothing and also returns true. False comes only
        /// from an exception outside the inner try.
        /// </summary>
        internal async Task<bool> SaveBagTrackingAsync(BagTrackResponse SelectedBagTracking)
        {
            try
            {
                IBlobCache localCache = BlobCache.LocalMachine;

                if (SelectedBagTracking != null)
                {
                    var hasMyReservationCacheList = true;
                    try
                    {
                       
                        // When the key is missing, the factory stores a one-item list holding the
                        // new bag and clears the flag, so the merge below is skipped because that
                        // write already happened.
                        var myBagTrackingList = await localCache.GetOrCreateObject(DallaVex.Shared.Keys.BagTracking, () =>
                        {
                            hasMyReservationCacheList = false;
                            return new List<BagTrackResponse> { SelectedBagTracking };
                        },
                             DateTimeOffset.UtcNow.AddYears(1));

                        if (hasMyReservationCacheList == true)
                        {
                            // Loops over a copy so that Remove on the live list does not break the
                            // enumeration, and break drops only the first match. For example, with
                            // [A(tag 1), B(tag 2)], saving A' with tag 1 leaves [B, A'], so the
                            // updated bag moves to the end.
                            var removedOldBags = myBagTrackingList?.ToArray();
                            foreach (var myObj in removedOldBags)
                            {
                                if (myObj != null && myObj?.currentBagStatus?.bagDetails?.bagTagNumber == SelectedBagTracking?.currentBagStatus?.bagDetails?.bagTagNumber)
                                {
                                    myBagTrackingList.Remove(myObj);
                                    break;
                                }
                            }

                            if (SelectedBagTracking != null)
                            {
                                myBagTrackingList.Add(SelectedBagTracking);
                            }

                            try
                            {
                                // Invalidation is required because GetOrCreateObject writes only
                                // when the key is absent, so without it the old list would stay
                                // stored. If invalidation fails, the error is logged and the write
                                // below is still attempted.
                                await localCache.Invalidate(DallaVex.Shared.Keys.BagTracking);
                            }
                            catch (Exception ex)
                            {
                                Shared.Utility.ErrorLog<List<BagTrackResponse>>(ex, $"{GetType().FullName}.{GetType().Name}", myBagTrackingList);
                            }

                            await localCache.GetOrCreateObject(DallaVex.Shared.Keys.BagTracking, () => myBagTrackingList,
                                 DateTimeOffset.UtcNow.AddYears(1));
                        }
                    }
                    catch (Exception ex)
                    {
                        DallaVex.Shared.Utility.ErrorLog<BagTrackResponse>(ex, $"{GetType().FullName}.{GetType().Name}", SelectedBagTracking);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                DallaVex.Shared.Utility.ErrorLog<BagTrackResponse>(ex, $"{GetType().FullName}.{GetType().Name}", SelectedBagTracking);
                return false;
            }
        }

        /// <summary>
        /// A missing key makes the factory store an empty list and return it. Any exception is
        /// logged and yields a new empty list, so callers never receive null from here.
        /// </summary>
        public async Task<List<BagTrackResponse>> GetSavedBagTrackingAsync()
         {
            try
            {
                var myBagTrackingList = new List<BagTrackResponse>();
                IBlobCache localCache = BlobCache.LocalMachine;

                var hasMyReservationCacheList = true;

     
                    var listResBagTracking = await localCache.GetOrCreateObject(DallaVex.Shared.Keys.BagTracking, () =>
                    {
                        hasMyReservationCacheList = false;
                        return new List<BagTrackResponse> { };
                    },
                                     DateTimeOffset.UtcNow.AddYears(1));

                    // A cleared flag means the factory ran; in that case, and when the stored
                    // value is null, the empty list from above is returned.
                    if (hasMyReservationCacheList == true && listResBagTracking != null)
                    {
                        myBagTrackingList = listResBagTracking;
                    }

                    return myBagTrackingList;
            }
            catch (Exception ex)
            {
                DallaVex.Shared.Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                 return new List<BagTrackResponse>();
             }
        }


        public async Task<bool> DeletedSavedBagTrackingAsync(BagTrackResponse SelectedBagTracking)
        {
            try
            {
                IBlobCache localCache = BlobCache.LocalMachine;

                if (SelectedBagTracking != null)
                {
                    List<BagTrackResponse> myBagTrackingList=null;
                    var hasMyReservationCacheList = true;

                    try
                    {
                        // GetObject throws when the key is absent, so a missing list is logged
                        // here, leaves the variable null, and the method returns true with nothing
                        // written.
                        myBagTrackingList = await localCache.GetObject<List<BagTrackResponse>>(DallaVex.Shared.Keys.BagTracking);
                    }
                    catch (Exception ex)
                    {
                        DallaVex.Shared.Utility.ErrorLog(ex, $"{GetType().FullName}");
                    }

                    if (myBagTrackingList == null)
                        return true;

                    if (hasMyReservationCacheList == true && myBagTrackingList != null)
                    {
                        var removedOldCheckIn = myBagTrackingList.ToArray();
                        foreach (var myObj in removedOldCheckIn)
                        {
                            // Only the first entry whose tag matches is removed. If none matches,
                            // the unchanged list is still invalidated and written back, which
                            // renews its one-year expiry.
                            if (myObj?.currentBagStatus?.bagDetails?.bagTagNumber == SelectedBagTracking?.currentBagStatus?.bagDetails?.bagTagNumber)
                            {
                                myBagTrackingList.Remove(myObj);
                                break;
                            }
                        }
                    }
                    try
                    {
                        await localCache.Invalidate(DallaVex.Shared.Keys.BagTracking);
                    }
                    catch (Exception ex)
                    {
                        Shared.Utility.ErrorLog<List<BagTrackResponse>>(ex, $"{GetType().FullName}.{GetType().Name}", myBagTrackingList);
                    }

                    await localCache.GetOrCreateObject(DallaVex.Shared.Keys.BagTracking, () => myBagTrackingList,
                        DateTimeOffset.UtcNow.AddYears(1));

                    return true;
                }


                // False here means the argument was null.
                return false;
            }
            catch (Exception ex)
            {
                DallaVex.Shared.Utility.ErrorLog<BagTrackResponse>(ex, $"{GetType().FullName}", SelectedBagTracking);
                return false;
            }
        }

    }
}
