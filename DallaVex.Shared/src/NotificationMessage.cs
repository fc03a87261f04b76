/*
 * Keeps a list of push notification messages in Akavache's LocalMachine cache under one key, and
 * offers three operations on it: read the list, add or update a message by Id, and remove a
 * message by Id. To change an existing list, the code reads it, edits it in memory, removes the
 * key and then stores the edited list again. Reading and adding both create the key when it is
 * missing. Failures inside the try blocks are logged through ErrorLog and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;

namespace DallaVex.Shared
{
    public class NotificationMessage : IPushNotification
    {
        /// <summary>
        /// Returns the cached list. It returns a new empty list when the key was absent, when the
        /// list was null or when the read failed. Because GetOrCreateObject is used, the first call
        /// also writes an empty list to the cache.
        /// </summary>
        public async Task<List<PushNotificationMessageResponse>> GetNotificationAsync()
        {
            bool haspushNotificationCacheList = true;
            IBlobCache cache = BlobCache.LocalMachine;

            try
            {
                var createPushNotification = new Func<List<PushNotificationMessageResponse>>(() =>
                {
                    haspushNotificationCacheList = false;
                    return new List<PushNotificationMessageResponse>();
                });
                // The expiry takes the UTC clock one year ahead and labels it with the local
                // offset. With a UTC+2 offset, the entry therefore expires two hours before a full
                // UTC year has passed.
                List<PushNotificationMessageResponse> observable = await cache.GetOrCreateObject(Keys.PushNotificationMessage, () => createPushNotification(),
                        new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                if (haspushNotificationCacheList && observable != null)
                {
                    return observable;
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
            }

            return new List<PushNotificationMessageResponse>();
        }

        /// <summary>
        /// Does nothing for a null message.
        /// </summary>
        public async Task SaveNotificationAsync(PushNotificationMessageResponse pushNotificationMessage)
        {
            IBlobCache cache = BlobCache.LocalMachine;
            try
            {
                if (pushNotificationMessage != null)
                {
                    var haspushNotificationMessageCacheList = true;
                    var isMessageUpdated = false;

                    // When no list is cached, this factory stores a one-item list holding the
                    // message, which completes the save. It also clears the flag, so the update
                    // branch below is skipped.
                    var createPushNotification = new Func<List<PushNotificationMessageResponse>>(() =>
                    {
                        haspushNotificationMessageCacheList = false;
                        return new List<PushNotificationMessageResponse>
                        {
                            pushNotificationMessage
                        };
                    });

                    List<PushNotificationMessageResponse> pushNotificationMessageList = await cache.GetOrCreateObject(Keys.PushNotificationMessage,
                        () => createPushNotification(), new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

                    if (haspushNotificationMessageCacheList)
                    {
                        if (pushNotificationMessageList != null)
                        {
                            // There is no break, so every entry with the same Id is updated, and
                            // only Instruction and IsMessageHtml change.
                            foreach (PushNotificationMessageResponse push in pushNotificationMessageList)
                            {
                                if (push != null)
                                {
                                    if (push.Id == pushNotificationMessage.Id)
                                    {
                                        push.Instruction = pushNotificationMessage.Instruction;
                                        push.IsMessageHtml = pushNotificationMessage.IsMessageHtml;
                                        isMessageUpdated = true;

                                    }
                                }
                            }
                        }

                        // A message with a null Id is never appended. It only updates entries
                        // whose Id is also null.
                        if (!isMessageUpdated && pushNotificationMessage != null)
                            if (pushNotificationMessage?.Id != null)
                                pushNotificationMessageList.Add(pushNotificationMessage);

                        try
                        {
                            // Removing the key first makes the next GetOrCreateObject call its
                            // factory and store the edited list. If the key were still present,
                            // the call would return the stored entry unchanged.
                            await cache.Invalidate(Keys.PushNotificationMessage);
                        }
                        catch (Exception ex)
                        {
                            ex.ErrorLog(GetType().FullName + "." + GetType().Name, pushNotificationMessageList);
                        }
                        await cache.GetOrCreateObject(Keys.PushNotificationMessage, () => pushNotificationMessageList, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName + "." + GetType().Name, pushNotificationMessage);
            }
        }

        /// <summary>
        /// Returns false only for a null or empty Id. Otherwise it returns true, even when nothing
        /// is cached or no entry matches.
        /// </summary>
        public async Task<bool> DeleteMyPushNotificationAsync(string Id)
        {
            if (!string.IsNullOrEmpty(Id))
            { 
            IBlobCache cache = BlobCache.LocalMachine;
            List<PushNotificationMessageResponse> myPushNotificationList = null;
            try
            {

                // GetObject throws when the key is missing. The catch then leaves the list null,
                // and the next check treats that as nothing to delete.
                myPushNotificationList = await cache.GetObject<List<PushNotificationMessageResponse>>(Keys.PushNotificationMessage);
            }
            catch (Exception ex)
            {
                ex.ErrorLog("DeleteMyPushNotificationAsync()");
            }
            if (myPushNotificationList == null)
            {
                return true;
            }
            if (myPushNotificationList != null && myPushNotificationList.Count > 0)
            {
                foreach (PushNotificationMessageResponse pushNotification in myPushNotificationList)
                {
                    if (pushNotification.Id == Id)
                    {
                        myPushNotificationList.Remove(pushNotification);
                        // The loop must exit right after Remove, because continuing to enumerate a
                        // List<T> after changing it throws InvalidOperationException.
                        break;
                    }
                }
            }
            try
            {
                await cache.Invalidate(Keys.PushNotificationMessage);
            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName + "." + GetType().Name, myPushNotificationList);
            }           
           // Only reached after a successful read, so a list is always what gets stored.
           await cache.GetOrCreateObject(Keys.PushNotificationMessage, () => myPushNotificationList, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
            return true;
            }
            else
            {
                return false;
            }
        }
    }
}
