/*
 * Keeps a list of SeatBlocksResponse entries in Akavache's LocalMachine cache under the single key
 * Keys.SeatBlocksResponse. Reads go through GetOrCreateObject, which stores an empty list the
 * first time it runs. Saves replace any entry with the same Pnr and append the new one, while
 * deletes drop the first entry with a given PNR. Each write is an Invalidate followed by
 * GetOrCreateObject, which rewrites the whole list with an expiry about a year ahead. The get and
 * save methods log errors through Utility.ErrorLog instead of throwing them.
 */
using Akavache;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Threading.Tasks;
using static System.Diagnostics.Debug;


namespace DallaVex.Shared
{
    public class SeatBlockCatch
    {
        /// <summary>
        /// Returns the cached list when one was already stored. When the key holds no live entry,
        /// the factory clears the flag, so the empty list it produced (which Akavache then saves)
        /// is not returned and a new empty list is handed back instead. Any exception is logged and
        /// also yields an empty list, so this method never returns null.
        /// </summary>
        public async Task<List<SeatBlocksResponse>> GetSeatBlocksAsync()
        {
            // Cleared only inside the factory, which runs only when no live entry exists under the
            // key.
            bool hasSeatBlocksCacheList = true;

            IBlobCache blobCache = BlobCache.LocalMachine;

            try
            {
                List<SeatBlocksResponse> seatBlocksCacheList = await blobCache.GetOrCreateObject<List<SeatBlocksResponse>>(Keys.SeatBlocksResponse,
                                        () =>
                                        {
                                            hasSeatBlocksCacheList = false;
                                            return new List<SeatBlocksResponse>();
                                        },
                                        new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

                if (hasSeatBlocksCacheList && seatBlocksCacheList != null)
                    return seatBlocksCacheList;
            }
            catch (System.Exception ex)
            {
               Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
            }

            return new List<SeatBlocksResponse>();
        }

       /// <summary>
       /// A null argument is ignored. When nothing is cached yet, the factory stores a one-item
       /// list and clears the flag, so the merge is skipped. Otherwise, with a cache of [A (Pnr X),
       /// B (Pnr Y)] and a new C with Pnr X, the loop removes A and the add gives [B, C], so new or
       /// replaced entries always go last.
       /// </summary>
       public async Task SaveSeatBlocksAsync(SeatBlocksResponse seatBlocks)
        {
            bool hasSeatBlocksCacheList = true;

            IBlobCache blobCache = BlobCache.LocalMachine;

            try
            {
                if (seatBlocks != null)
                {
                    List<SeatBlocksResponse> seatBlocksCacheList = await blobCache.GetOrCreateObject<List<SeatBlocksResponse>>(Keys.SeatBlocksResponse,
                    () =>
                    {
                        hasSeatBlocksCacheList = false;
                        return new List<SeatBlocksResponse>() { seatBlocks };
                    },
                    new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

                    if (hasSeatBlocksCacheList)
                    {
                        if (seatBlocksCacheList != null)
                        {
                            // Iterates a copy so that Remove on the list does not break the
                            // enumeration; every entry with a matching Pnr is removed, not only
                            // the first.
                            foreach (var cachedSeatBlocks in seatBlocksCacheList.ToArray())
                            {
                                if (cachedSeatBlocks != null && cachedSeatBlocks.Pnr == seatBlocks.Pnr)
                                    seatBlocksCacheList.Remove(cachedSeatBlocks);
                            }

                            seatBlocksCacheList.Add(seatBlocks);
                        }
                        else
                        {
                            seatBlocksCacheList = new List<SeatBlocksResponse>() { seatBlocks };
                        }

                        try
                        {
                            // Clearing the key makes the following GetOrCreateObject find no
                            // entry, so its factory runs and writes the merged list; a failed
                            // invalidate is logged and the write is still attempted.
                            await blobCache.Invalidate(Keys.SeatBlocksResponse);
                        }
                        catch (System.Exception ex)
                        {
                            Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", seatBlocksCacheList);
                        }

                        await blobCache.GetOrCreateObject<List<SeatBlocksResponse>>(Keys.SeatBlocksResponse,
                                       () => seatBlocksCacheList,
                                       new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", seatBlocks);
            }
        }

        /// <summary>
        /// Returns false only for a null or empty PNR; any other PNR yields true, whether or not a
        /// match existed. A missing key makes GetObject throw, which is logged. The break removes
        /// just the first match, and the list is written back with the same invalidate-then-create
        /// pair as SaveSeatBlocksAsync.
        /// </summary>
        public async Task<bool> DeleteSeatBlocksAsync(string PNR)
        {
            IBlobCache blobCache = BlobCache.LocalMachine;

            if (!string.IsNullOrEmpty(PNR))
            {
                List<SeatBlocksResponse> seatBlocksList = null;
                bool hasSeatBlocksCacheList = true;

                try
                {
                    seatBlocksList = await blobCache.GetObject<List<SeatBlocksResponse>>(Keys.SeatBlocksResponse);
                }
                catch (System.Exception ex)
                {
                    Utility.ErrorLog(ex, $"DeleteSeatBlockAsync()");
                }

                if (hasSeatBlocksCacheList)
                {
                    if (seatBlocksList != null)
                    {
                        foreach (var seatBlocks in seatBlocksList?.ToArray())
                        {
                            if (seatBlocks.Pnr == PNR)
                            {
                                seatBlocksList.Remove(seatBlocks);
                                break;
                            }
                        }
                    }
                    try
                    {
                        await blobCache.Invalidate(Keys.SeatBlocksResponse);
                    }
                    catch (System.Exception ex)
                    {
                        Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", seatBlocksList);
                    }

                    await blobCache.GetOrCreateObject<List<SeatBlocksResponse>>(Keys.SeatBlocksResponse,
                                () => seatBlocksList,
                                new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                }

                return true;
            }
            else
                return false;
        }
    }
}
