/*
 * Shows a user's stored push notifications and lets them delete one after a confirmation prompt.
 * The deletion reloads the full list, removes the chosen entry locally, deletes it on the server,
 * rebuilds the local cache from what remains, then shows a toast and leaves the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using DallaVex.Shared;

namespace DallaVex
{
    class PushNotificationWebViewerViewModel : BaseViewModel
    {
        public ObservableCollection<PushNotification> notifications;
        public ObservableCollection<PushNotification> Notifications
        {
            get { return notifications; }
            set
            {
                notifications = value;
                SetPropertyChanged(nameof(Notifications));
            }
        }
        public PushNotificationWebViewerViewModel()
        {
        }
        /// <summary>
        /// The list is reloaded before the prompt, so it is refreshed even when the user answers
        /// No.
        /// </summary>
        public async void DeleteNotification(PushNotification pushNotification)
        {
            var notification = new PushNotification();
        
                Notifications = new ObservableCollection<PushNotification>(await notification.GetAllNotifications());
            if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync("",Resources.DeleteThisNotification,Resources.Yes,Resources.No))
            {
                // The match is by Time, not Id, so every entry sharing a Time is a candidate and
                // only the first is removed.
                Notifications.Remove(Notifications.FirstOrDefault(i => i.Time == pushNotification.Time));
                await new NotificationMessage().DeleteMyPushNotificationAsync(pushNotification.Id);
                // The cache key is invalidated first and then rewritten only when entries remain,
                // so deleting the last one leaves it empty.
                await Akavache.BlobCache.LocalMachine.Invalidate(Keys.PushNotification);
                if(Notifications.Count!=0)
                await notification.InsertAsync(Notifications.ToList());
                Resources.ItemSuccessfullyDeleted.ToToast(ToastNotificationType.Success);
                PageService.GetPageServiceInstance.OnPopAsync();
            }
           
        }
    }
}
