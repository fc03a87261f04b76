/*
 * Keeps received push notifications as one list in Akavache's LocalMachine cache under a single
 * key, and each write sets the expiry ten days ahead. InsertAsync appends incoming items and
 * broadcasts "Update_Master". GetAllNotifications reads the list back newest first.
 * UpdateAllNotifications reads through GetAllNotifications, invalidates the key, marks every item
 * seen and stores the list back through InsertAsync. Each method sets BlobCache.ForcedDateTimeKind
 * to Local before using the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    public class PushNotification : BaseViewModel
    {
        public FrequentTraveller _frequentTraveller;
        public string Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public DateTime Time { get; set; }
        public bool NotSeen { get; set; }
        public string ReceivedDateAndTimeDetails { get; set; }
        public string DetailMessage { get; set; }
        public bool IsHtml { get; set; }
        /// <summary>
        /// Only this property raises a change notification when set.
        /// </summary>
        public FrequentTraveller frequentTraveller { get { return _frequentTraveller; }
            set
            {
                _frequentTraveller = value;
                SetPropertyChanged(nameof(frequentTraveller));
            }

        }
        public bool IsFrequentTraveller { get; set; }
        public async Task InsertAsync(List<PushNotification> newNotifications)
        {
            try
            {
                if (newNotifications != null && newNotifications?.Count > 0)
                {
                    // Stays true only if the entry already existed; otherwise the factory below
                    // stores the new list and nothing else is needed.
                    var isNotLoggedForTheFirstTime = true;
                    var blobCache = BlobCache.LocalMachine;
                    BlobCache.ForcedDateTimeKind = DateTimeKind.Local;
                    // The expiry is ten days from now, built as an unspecified-kind time paired
                    // with the local UTC offset.
                    var time = DateTime.Now.AddDays(10);

                    List<PushNotification> cachedNotifications = await blobCache.GetOrCreateObject<List<PushNotification>>(Keys.PushNotification, () =>
                    {
                        isNotLoggedForTheFirstTime = false;
                        return newNotifications;
                    }, new DateTimeOffset(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.Now)));

                    if (isNotLoggedForTheFirstTime)
                    {
                        if (cachedNotifications?.Count > 0)
                        {
                            // Appends the new items, for example 2 cached plus 3 new giving 5,
                            // then invalidates so the next call's factory stores the merged list.
                            cachedNotifications.AddRange(newNotifications);
                            await blobCache.Invalidate(Keys.PushNotification);
                           cachedNotifications = await blobCache.GetOrCreateObject<List<PushNotification>>(Keys.PushNotification, () => cachedNotifications, new DateTimeOffset(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                        }
                        else if (cachedNotifications?.Count == 0)
                        {
                            // An empty entry, as left by GetAllNotifications, is replaced by the
                            // new list.
                            await blobCache.InsertObject<List<PushNotification>>(Keys.PushNotification, newNotifications, new DateTimeOffset(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                        }
                    }
                    // Sent after any non-empty insert, whichever branch ran.
                    MessagingCenter.Send<PushNotification>(this, "Update_Master");
                }

            }
            catch (Exception ex)
            {
                // Logged, not rethrown, so the returned task completes normally.
                Utility.ErrorLog(ex, "InsertAsync()");
            }
        }
        public async Task UpdateAllNotifications()
        {
            // Any failure in this method is swallowed without logging.
            try
            {
                var blobCache = BlobCache.LocalMachine;
                BlobCache.ForcedDateTimeKind = DateTimeKind.Local;

                PushNotification pushNotification = new PushNotification();
                // Null when no entry existed, and empty if the entry was empty; either case skips
                // the rewrite.
                var pushNotifications = await GetAllNotifications();

                if (pushNotifications != null && pushNotifications?.Count > 0)
                {
                    // Invalidating first makes InsertAsync store this list as the whole entry
                    // instead of appending it to the old one.
                    await blobCache.Invalidate(Keys.PushNotification);

                    // All with an always-true predicate just visits every item to clear NotSeen.
                    pushNotifications.All(n =>
                    {
                        n.NotSeen = false;
                        return true;
                    });

                    await InsertAsync(pushNotifications);
                }
            }
            catch
            {

            }
        }
        public async Task<List<PushNotification>> GetAllNotifications()
        {
            var blobCache = BlobCache.LocalMachine;
            BlobCache.ForcedDateTimeKind = DateTimeKind.Local;

            var time = DateTime.Now.AddDays(10);
            var hasPushNotificationList = true;
            // On a miss the factory caches an empty list and flags it, so the first call returns
            // null and later calls get an empty list until an insert.
            var pushNotifications = await blobCache.GetOrCreateObject(Keys.PushNotification, () => { hasPushNotificationList = false; return new List<PushNotification>(); }, new DateTimeOffset(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.Now)));
            // Sorted newest Time first; the cached list itself keeps insertion order.
            return hasPushNotificationList ? pushNotifications.OrderByDescending(x => x.Time).ToList() : null;
        }
    }

    public class FrequentTraveller
    {
        public string PNR { get; set; }
        public string LastName { get; set; }
    }
}
