/*
 * Keeps per-key lists of HotelandEvisaResponse records in Akavache's LocalMachine blob cache.
 * SaveHotelAndVisaAsync merges each incoming record into the list stored under the given key,
 * replacing cached records that share its first passenger's PNR. GetHotelAndEvisasAsync reads that
 * list back. Both methods catch exceptions, log them through Utility.ErrorLog, and return a
 * fallback value of false or an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    class HotelAndEvisacache : IHotelAndEvisacache
    {
        /// <summary>
        /// Returns false for a null list or on any failure, and true otherwise, including for an
        /// empty list where the loop never runs.
        /// </summary>
        public async Task<bool> SaveHotelAndVisaAsync(List<HotelandEvisaResponse> hotelAndEvisaRespose, string Cachekey)
        {
            try
            {
                  var compositeCache = BlobCache.LocalMachine;
                  if (hotelAndEvisaRespose == null)
                    return false;
                  foreach (var hotelVisa in hotelAndEvisaRespose)
                    {
                        // The factory below clears this flag only when the key has no entry. In
                        // that case the new one-item list is stored with a two-day expiry and the
                        // merge is skipped.
                        var hasMyReservationCacheList = true;
                       
                        var myHotelVisaList = await compositeCache.GetOrCreateObject<List<HotelandEvisaResponse>>(Cachekey,
                               () =>
                               {
                                   hasMyReservationCacheList = false;
                                   return new List<HotelandEvisaResponse>()
                                {
                                    hotelVisa
                                };
                               },
                        DateTimeOffset.Now.AddDays(2));

                      
                        if (hasMyReservationCacheList)
                        {
                            // Inside the loop the incoming list holds at least one item, so this
                            // test always passes here.
                            if (hotelAndEvisaRespose.Count > 0)
                            {
                                // Matches on the first passenger's PNR, so two records whose PNRs
                                // are both null also match. For example, cached [A(PNR X), B(PNR
                                // Y)] and incoming C(PNR X) give indexes [0], which leaves [B],
                                // and adding C gives [B, C].
                                List<int> indexList = new List<int>();
                                myHotelVisaList.Where(
                                    (hotelVisaResrvation) =>
                                    hotelVisaResrvation?.passengerDetails?.FirstOrDefault()?.PNR ==
                                    hotelVisa?.passengerDetails?.FirstOrDefault()?.PNR
                                    )
                                    .ForEach(
                                    (hotelandEvisa) =>
                                    {
                                        indexList.Add(myHotelVisaList.IndexOf(hotelandEvisa));
                                    });
                                // Removing from the highest index down keeps the lower indexes
                                // pointing at the same items.
                                indexList.OrderByDescending((index) => index).ToList().ForEach((index) => myHotelVisaList.RemoveAt(index));
                                myHotelVisaList.Add(hotelVisa);
                            }
                            try
                            {
                                // A failed invalidation is only logged. The method still goes on
                                // to store the merged list.
                                await compositeCache.Invalidate(Cachekey);
                            }
                            catch (Exception e)
                            {
                                Utility.ErrorLog(e, $"{this.GetType().FullName}.{this.GetType().Name}", myHotelVisaList);
                            }

                            // Once the key has been invalidated the factory runs again, so the
                            // merged list is written back with a one-year expiry.
                            await compositeCache.GetOrCreateObject<List<HotelandEvisaResponse>>(Cachekey,
                               () => myHotelVisaList,
                        DateTimeOffset.Now.AddYears(1));

                        }
                    }

                return true;
            }catch(Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", hotelAndEvisaRespose);
                return false;
            }
        }

        public async Task<List<HotelandEvisaResponse>> GetHotelAndEvisasAsync(string Cachekey)
        {
            try
            {
                var hasMyReservationCacheList = true;
                var compositeCache = BlobCache.LocalMachine;
                // When the key is missing, GetOrCreateObject stores the empty list from the
                // factory under the key with a one-year expiry. The cleared flag then makes the
                // method return a separate empty list.
                var myHotelVisaList = await compositeCache.GetOrCreateObject<List<HotelandEvisaResponse>>(Cachekey,
                        () =>
                        {
                            hasMyReservationCacheList = false;
                            return new List<HotelandEvisaResponse>();
                        },
                    DateTimeOffset.Now.AddYears(1));

                if (hasMyReservationCacheList && myHotelVisaList != null)
                {
                    return myHotelVisaList;
                }
                return new List<HotelandEvisaResponse>();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
                return new List<HotelandEvisaResponse>();
            }
        }
        
    }
}
