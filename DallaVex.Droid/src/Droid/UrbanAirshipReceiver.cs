/*
 * Handles push-channel and notification events that the push SDK delivers through this receiver's
 * intent filter. Channel creation and update share three steps: store the id in Settings.Current,
 * register the device with the push service, then send an in-process broadcast. A received push is
 * turned into one PushNotification record and stored, with custom-event pushes first saved through
 * a separate request built from the first action's URI. Opening a notification checks whether the
 * app is in the foreground, then either only updates settings or moves the Forms navigation stack
 * to a PushNotificationPage.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Net;
using AndroidX.LocalBroadcastManager.Content;
using Android.Util;
using DallaVex.Shared;
using UrbanAirship;
using UrbanAirship.Actions;
using UrbanAirship.Push;
using Xamarin.Forms;

namespace DallaVex.Droid
{

    /// <summary>
    /// Exported = false keeps other apps from sending intents to this receiver; it reacts to the
    /// four listed push actions.
    /// </summary>
    [BroadcastReceiver(Exported = false)]
    [IntentFilter(new[] { "com.urbanairship.push.CHANNEL_UPDATED", "com.urbanairship.push.OPENED", "com.urbanairship.push.DISMISSED", "com.urbanairship.push.RECEIVED" }, Categories = new[] { "@PACKAGE_NAME@" })]
    public class UrbanAirshipReceiver : AirshipReceiver
    {
        // This is the action of the local broadcast sent after every channel creation or update,
        // so in-process listeners can react to the new id.
        public const string ACTION_CHANNEL_UPDATED = "channel_updated";
        private const string TAG = "UrbanAirshipReceiver";
        protected override void OnChannelCreated(Context context, string channelId)
        {
            Log.Info(TAG, "Channel created:" + channelId);
            // The id is saved before the broadcast, so a listener that reads
            // Settings.Current.ChannelId on receipt already sees the new value.
            Settings.Current.ChannelId = channelId;
            RegisterDevice(channelId);
            Intent intent = new Intent(ACTION_CHANNEL_UPDATED);
            LocalBroadcastManager.GetInstance(context).SendBroadcast(intent);
        }

        /// <summary>The airline's push service hears of the device by its channel id.</summary>
        internal static void RegisterDevice(string channelId)
        {
            // The returned task is discarded: the callback does not wait for registration, and any
            // failure is not seen here. The request is a one-item list holding the channel id, the
            // current language and the Android platform, sent at background priority.
            _ = new PushNotificationService(new ApiPushNotificationService()).RegisterDeviceForPushNotificationAsync(Fusillade.Priority.Background,
                new List<PushNotificationRequest> { new PushNotificationRequest { DeviceId = channelId, Language = Settings.Current.Language, Platform = Shared.AppPlatform.Android } }, "Bearer OAUTH-TOKEN");
        }

        // Runs the same three steps as channel creation, so a changed id is registered again and
        // announced to listeners.
        protected override void OnChannelUpdated(Context context, string channelId)
        {
            Log.Info(TAG, "Channel updated:" + channelId);
            Settings.Current.ChannelId = channelId;
            RegisterDevice(channelId);
            Intent intent = new Intent(ACTION_CHANNEL_UPDATED);
            LocalBroadcastManager.GetInstance(context).SendBroadcast(intent);
        }

        // Only logs, so ChannelId keeps its previous value and no registration or broadcast
        // happens.
        protected override void OnChannelRegistrationFailed(Context context)
        {
            Log.Info(TAG, "Channel registration failed.");
        }

        protected override void OnPushReceived(Context context, PushMessage message, bool notificationPosted)
        {
            // The counter goes up for every received push before any parsing, so it still counts a
            // message whose later handling throws.
            Settings.Current.NumberOfNotifications += 1;
            #region RetrievingPushNotificationValue
            var detailMessage = message.GetExtra("DetailMessage", null);
            // A missing IsHtml extra defaults to "true". bool.Parse accepts only true or false in
            // any case, and any other text throws out of this method.
            var isHtml = bool.Parse(message.GetExtra("IsHtml", "true"));
            var id = message.GetExtra("Id");
            var notificationTye = message.GetExtra("type");
            var title = message.Title;
            var alert = message.Alert;
            var pnrr = message.GetExtra("PNR");
            var lastname = message.GetExtra("LastName");
            #endregion
            #region CustomEvent
            // Only the first action is used. On an empty Actions dictionary, FirstOrDefault yields
            // a default pair whose Value is null, so the block below is skipped.
            var actions = message?.Actions?.FirstOrDefault().Value;
            if (actions?.String != null)
            {
                // Query parameters of the first action's URI fill the request. For example,
                // "...?departureAirportCode=AAA&arrivalAirportCode=BBB" fills those two codes and
                // leaves the others null. With no id parameter, Id falls back to the push title.
                Android.Net.Uri uri = Android.Net.Uri.Parse(message.Actions.FirstOrDefault().Value.String);
                var customEventNotification = new CustomEventRequest
                {
                    DepartureAirportCode = uri?.GetQueryParameter("departureAirportCode"),
                    ArrivalAirportCode = uri?.GetQueryParameter("arrivalAirportCode"),
                    DepartureDate = uri?.GetQueryParameter("departureDate"),
                    ArrivalDate = uri?.GetQueryParameter("arrivalDate"),
                    AdultNumber = uri?.GetQueryParameter("adultNumber"),
                    ChildNumber = uri?.GetQueryParameter("childNumber"),
                    InfantNumber = uri?.GetQueryParameter("infantNumber"),
                    BookingClass = uri?.GetQueryParameter("bookingClass"),
                    TripType = uri?.GetQueryParameter("tripType"),
                    Id = (uri?.GetQueryParameter("id") != null) ? uri?.GetQueryParameter("id") : message.Title
                };
                // The stored record's Message becomes this text instead of the push alert. The
                // final log line still prints the original message.Alert, and a missing airport
                // code concatenates as empty text.
                alert = "You haven't finished your reservation. You stiil have chance to rebook your flight from " + customEventNotification.DepartureAirportCode + " to " + customEventNotification.ArrivalAirportCode;
                SaveCustomEventNotification saveCustomEventNotification = new SaveCustomEventNotification();
                // Since Id falls back to the title, the save is skipped only when both the id
                // parameter and the title are absent. The save is not awaited.
                if (customEventNotification.Id != null)
                    saveCustomEventNotification.SaveCustomEventAsync(customEventNotification);

                // The flag is set whenever the first action has a string, even when the save above
                // was skipped.
                Settings.Current.IsCustomEventNotificationDeliverd = true;
            }
            #endregion
            // This instance only serves to call InsertAsync at the end; obj is the record that
            // gets stored.
            PushNotification pushNotification = new PushNotification();
            PushNotification obj;
            // Time is the device's local time at receipt, and NotSeen marks the record as unread.
            obj = new PushNotification()
            {
                Time = System.DateTime.Now,
                Title = title,
                Message = alert,
                NotSeen = true,
                IsHtml = isHtml,
                Id = id,
                frequentTraveller = new FrequentTraveller
                {
                    PNR = pnrr ?? null,
                    LastName = lastname ?? null,
                },
            };
            obj.DetailMessage = detailMessage;
            // A type that is null or empty leaves Type unset. Otherwise the text is compared,
            // ignoring case, with NotificationType member names, and a match stores the localized
            // resource text. For example, "boardingnotification" becomes Resources.Boarding.
            // Unknown text is stored unchanged, and only the partner-sync type also sets
            // IsFrequentTraveller.
            if (!string.IsNullOrEmpty(notificationTye))
            {
                if (notificationTye.Equals(NotificationType.BoardingNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.Boarding;
                }
                else if (notificationTye.Equals(NotificationType.CheckInClosedNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.CheckIn;
                }
                else if (notificationTye.Equals(NotificationType.PaymentInstructionNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.PaymentInstruction;
                }
                else if (notificationTye.Equals(NotificationType.PaymentReminderNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.PaymentReminder;
                }
                else if (notificationTye.Equals(NotificationType.TicketingNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.Ticketing;
                }
                else if (notificationTye.Equals(NotificationType.MilesNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.Miles;
                }
                else if (notificationTye.Equals(NotificationType.FlightInformationChangeNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.FlightInformation;
                }
                else if (notificationTye.Equals(NotificationType.OtherNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.Other;
                }
                else if (notificationTye.Equals(NotificationType.mPointGoPartnerSyncRequestNotification.ToString(), System.StringComparison.OrdinalIgnoreCase))
                {
                    obj.Type = Resources.FrequentTraveller;
                    obj.IsFrequentTraveller = true;
                }
                else
                {
                    obj.Type = notificationTye;
                }
            }
            // This check runs after the mapping. A push with no detail, no id and no type is
            // treated as a custom event, and its IsHtml is forced to false whatever the extra
            // said.
            if (detailMessage == null && id == null && notificationTye == null)
            {
                obj.Type = Resources.CustomEvent;
                obj.IsHtml = false;
            }
            List<PushNotification> list = new List<PushNotification>();
            list.Add(obj);
            // InsertAsync is not awaited, so the log line below can run before the record is
            // stored.
            pushNotification.InsertAsync(list);
            Log.Info(TAG, "Received push message. Alert: " + message.Alert + ". Notification posted: " + notificationPosted);
        }

        protected override void OnNotificationPosted(Context context, NotificationInfo notificationInfo)
        {
            Log.Info(TAG, "Notification posted. Alert: " + notificationInfo.Message.Alert + ". Notification ID: " + notificationInfo.NotificationId);
        }

        protected override bool OnNotificationOpened(Context context, NotificationInfo notificationInfo)
        {
            try
            {
                Log.Info(TAG, "Notification opened. Alert: " + notificationInfo.Message.Alert + ". Notification ID: " + notificationInfo.NotificationId);
                // GetMyMemoryState fills the info for this process. Importance Foreground means
                // the app is currently in front of the user.
                ActivityManager.RunningAppProcessInfo appProcessInfo = new ActivityManager.RunningAppProcessInfo();
                ActivityManager.GetMyMemoryState(appProcessInfo);
                bool isforeground = appProcessInfo.Importance == Importance.Foreground;
                var actions = notificationInfo?.Message?.Actions?.FirstOrDefault().Value;
                Android.Net.Uri uri = (actions?.String != null) ? Android.Net.Uri.Parse(actions.String) : null;
                // valueAction is null when there is no first action, the action has no string, or
                // its URI has no id parameter.
                var valueAction = uri?.GetQueryParameter("id");

                // Every background case returns false. Only a "CustomEvent" id also records that
                // the app was in the background.
                if (isforeground == false)
                {
                    if (valueAction != null)
                    {
                        if (valueAction == "CustomEvent")
                        {
                            Settings.Current.IsAppInBackground = !isforeground;
                        }
                    }
                    return false;
                }
                else
                {
                    // In the foreground the toast is shown first, whatever kind of notification
                    // was opened.
                    Extensions.ToToast("You have new notification");
                    if (valueAction != null)
                    {
                        if (valueAction == "CustomEvent")
                        {

                            var value = notificationInfo?.Message?.Actions?.FirstOrDefault().Value;
                            if (value != null)
                            {
                                Settings.Current.IsAppInBackground = false;
                                // A foreground custom event returns true without any navigation
                                // when the first Shell item has at least one child. Otherwise
                                // control falls through to the page navigation below.
                                var pageItems = Xamarin.Forms.Shell.Current?.Items?.FirstOrDefault()?.Items;
                                if (pageItems != null && Xamarin.Forms.Shell.Current?.Items?.FirstOrDefault()?.Items.Count > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                    // Your app is in foreground
                    var lastPage = ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage)?.Navigation.NavigationStack)?.LastOrDefault()?.GetType();
                    // If the notification page is already on top and Home is under it, popping
                    // returns to Home. Otherwise the page is popped and a new one pushed, so the
                    // list is rebuilt above the previous page.
                    if (lastPage == typeof(PushNotificationPage))
                    {
                        int count = (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count;
                        var secondLastpage = (Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack[count - 2]?.GetType();
                        if (secondLastpage == typeof(Home))
                        {
                            PageService.GetPageServiceInstance.OnPopAsync();
                        }
                        else
                        {
                            PageService.GetPageServiceInstance.OnPopAsync();
                            PageService.GetPageServiceInstance.OnPushAsync(new PushNotificationPage());
                        }

                    }
                    else if ((Xamarin.Forms.Application.Current.MainPage as SelroriaHomePage).Navigation.NavigationStack.Count == 1)
                    {
                        // With a one-page stack, the main page is replaced by a fresh
                        // SelroriaHomePage, and the notification page is pushed onto the new
                        // stack.
                        Xamarin.Forms.Application.Current.MainPage = new SelroriaHomePage();
                        PageService.GetPageServiceInstance.OnPushAsync(new PushNotificationPage());
                    }
                    else
                    {
                        // A deeper stack keeps its pages, and the notification page is pushed on
                        // top.
                        PageService.GetPageServiceInstance.OnPushAsync(new PushNotificationPage());
                    }
                    return true;
                }


            }
            catch (System.Exception ex)
            {
                // Any failure during the checks or navigation is logged under this type's name and
                // reported as not handled.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                return false;
            }
        }

        // Action-button taps are only logged and reported as not handled.
        protected override bool OnNotificationOpened(Context context, NotificationInfo notificationInfo, ActionButtonInfo actionButtonInfo)
        {
            Log.Info(TAG, "User clicked notification button. Button ID: " + actionButtonInfo.ButtonId + " Alert: " + notificationInfo.Message.Alert);
            return false;
        }

        protected override void OnNotificationDismissed(Context context, NotificationInfo notificationInfo)
        {
            Log.Info(TAG, "Notification dismissed. Alert: " + notificationInfo.Message.Alert + ". Notification ID: " + notificationInfo.NotificationId);
        }
    }
}
