/*
 * Stores a list of links in Akavache's LocalMachine cache under one key and reads it back. Saving
 * drops any old entry first, then writes the new list with a 48-hour expiry. Reading returns an
 * empty list when nothing is cached or anything fails, and every error is logged rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Shared;

namespace DallaVex.Models
{
    public class CacheImportantLiks
    {
        public async Task CacheImportantLinksAsync(List<LinksRes> ImportantLinks)
        {
            try
            {
                // A null or empty list leaves the existing cache entry as it is.
                if (ImportantLinks != null && ImportantLinks?.Count > 0)
                {
                    var _blobCache = Akavache.BlobCache.LocalMachine;
                    DateTime absoluteExpirationDate = DateTime.Now.AddHours(48);
                    try
                    {
                        // The old entry has to go first, because GetOrCreateObject returns an
                        // entry that already exists without calling the factory, so the new list
                        // would not be stored.
                        await _blobCache.Invalidate(Keys.ImportantLinks);
                    }
                    catch(Exception ex) 
                    { 
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, ImportantLinks); 
                    }
                    // Expiry is the local time now plus 48 hours, tagged with the current local
                    // UTC offset.
                    await _blobCache.GetOrCreateObject(Keys.ImportantLinks, () => ImportantLinks, new DateTimeOffset(DateTime.SpecifyKind(absoluteExpirationDate, DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                    _blobCache = null;
                }
            }
            catch(Exception ex) 
            {
                Utility.ErrorLog(ex, this.GetType().FullName, ImportantLinks); 
            }
        }

        public async Task<List<LinksRes>> GetCatchedImportantLinksAsync()
        {
            try
            {
                bool hasLinksCacheList = true;
                var _blobCache = Akavache.BlobCache.LocalMachine;
                List<LinksRes> ImportantLinks = await _blobCache.GetOrCreateObject(Keys.ImportantLinks, () =>
                {
                    // The factory runs only when no entry exists, which clears the flag; that call
                    // also writes an empty list under the key.
                    hasLinksCacheList = false;
                    return new List<LinksRes>();
                }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddHours(48), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                return hasLinksCacheList ? ImportantLinks : new List<LinksRes>();
            }
            catch(Exception ex) 
            {
                // Any failure, such as a read or deserialization error, falls back to an empty
                // list.
                Utility.ErrorLog(ex, this.GetType().FullName);
                return new List<LinksRes>();
            }
        }
    }
}
