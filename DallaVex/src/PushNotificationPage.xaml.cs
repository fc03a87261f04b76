/*
 * Shows the notification list, opens a tapped notification, and lets the user delete it from both
 * the list and local storage. Each construction resets the unread counter in Settings. Each
 * appearance reloads the view model, and leaving the page calls UpdateAllNotifications on a fresh
 * PushNotification. A tapped item whose Id is set but whose detail is missing is looked up first
 * in the NotificationMessage store. If it is not found there, it is fetched from
 * PushNotificationService and saved to that store, and both routes end in the PushNotification
 * method. Items that already carry detail, or have no Id, are shown straight from the item.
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
    public partial class PushNotificationPage : ContentPage
    {
        PushNotificationViewModel viewModel;
        public PushNotificationPage()
        {
            InitializeComponent();
            BindingContext = viewModel = new PushNotificationViewModel();
            // These resets run on every construction of the page, before any notification is
            // loaded.
            Settings.Current.NumberOfNotifications = 0;
            Settings.Current.IsNotificationSeen = false;
            // Enum.GetName yields the member name, so the stored language must equal "ARABIC"
            // exactly; any other value, including a null Settings.Current, gives left-to-right.
            if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.ARABIC))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }
        }

        protected override async void OnAppearing()
        {
            // The using block disposes the HUD once loading and toolbar trimming finish, and also
            // if PrepareViewModel throws.
            using (new HUD())
            {
                await viewModel.PrepareViewModel();
                // With a null or empty list, the first toolbar item is removed. The Count check
                // keeps a later appearance from failing once the toolbar is already empty.
                if (viewModel.Notifications == null || viewModel.Notifications.Count == 0)
                {
                    if (ToolbarItems.Count > 0)
                    {
                        ToolbarItems.RemoveAt(0);
                    }
                }
            }
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            PushNotification push = new PushNotification();
            await push.UpdateAllNotifications();
        }

        private async void PushNotificationsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below raises this event again with a null item, which this
            // check ignores. Clearing it also lets the same row be tapped again.
            if (e.SelectedItem != null)
            {
                NotificationMessage notificationMessage = new NotificationMessage();
                var selectedNotification = e.SelectedItem as PushNotification;
                PushNotificationsList.SelectedItem = null;
                // Marks the tapped object itself as seen.
                selectedNotification.NotSeen = false;
                // Detail must be loaded only when the item has an Id to look up and holds no
                // DetailMessage yet. Every other item goes to the else branch and is shown from
                // its own fields.
                if (selectedNotification.Id != null && selectedNotification.DetailMessage == null)
                {
                    var responses = await notificationMessage.GetNotificationAsync();
                    if (responses != null && responses.Count > 0)
                    {
                        // Keeps only stored messages whose Id matches the tapped item. The check
                        // below is repeated because filtering can leave the list empty.
                        responses = responses.Where(notificationId => notificationId.Id == selectedNotification.Id).ToList();
                    }
                    if (responses != null && responses.Count > 0)
                    {
                        await PushNotification(responses.FirstOrDefault(), selectedNotification);
                    }
                    else
                    {
                        using (new HUD())
                        {
                            PushNotificationService service = new PushNotificationService(new ApiPushNotificationService());
                            var pushNotificationMessageResponse = await service.GetPushNotificationMessageAsync(Fusillade.Priority.Background, new PushNotificationMessageRequest { Id = selectedNotification.Id }, "Bearer OAUTH-TOKEN");

                            if (pushNotificationMessageResponse != null)
                            {
                                // The response gets the item's Id before saving, so a later tap
                                // finds it through the Id filter above and skips the service call.
                                pushNotificationMessageResponse.Id = selectedNotification.Id;
                                await notificationMessage.SaveNotificationAsync(pushNotificationMessageResponse);
                                await PushNotification(pushNotificationMessageResponse, selectedNotification);
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the Id is null or DetailMessage is already set. In the first
                    // case DetailMessage may still be null, so the alert falls back to Message.
                    if (selectedNotification.IsHtml)
                    {
                        PushNotificationWebViewerPage pushNotificationWebViewerPage = new PushNotificationWebViewerPage(selectedNotification, null, "GET", null, selectedNotification.Type, selectedNotification.DetailMessage, true, string.Empty, true);

                        await PageService.GetPageServiceInstance.OnPushAsync(pushNotificationWebViewerPage);
                    }
                    else
                    {
                        // DisplayAlert returns true for its accept button, which is Delete here.
                        // So Ok returns false and just closes the alert, while Delete asks for
                        // confirmation.
                        bool response = await DisplayAlert(selectedNotification.Title, string.Format("{0}\n{1}", selectedNotification?.DetailMessage != null ? selectedNotification.DetailMessage : selectedNotification?.Message, selectedNotification.ReceivedDateAndTimeDetails), DallaVex.Shared.Resources.Delete, DallaVex.Shared.Resources.Ok);
                        if (response)
                        {
                            bool response1 = await DisplayAlert("", DallaVex.Shared.Resources.DeleteThisNotification, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
                            if (response1)
                            {
                                // Without an Id there is no stored message to delete, but the item
                                // is still removed from the list and the cache.
                                if (selectedNotification.Id != null)
                                {
                                    await notificationMessage.DeleteMyPushNotificationAsync(selectedNotification.Id);
                                }
                                viewModel.Notifications.Remove(selectedNotification);
                                PushNotification push = new PushNotification();
                                // The cached entry under Keys.PushNotification is dropped first,
                                // then the remaining list is written back through InsertAsync.
                                await BlobCache.LocalMachine.Invalidate(Keys.PushNotification);
                                await push.InsertAsync(viewModel.Notifications.ToList());
                                Extensions.ToToast(DallaVex.Shared.Resources.ItemSuccessfullyDeleted, ToastNotificationType.INFORMATION, null);
                                // NoNotification is only ever set to true here, once the last item
                                // is gone.
                                if (viewModel.Notifications.Count == 0)
                                {
                                    viewModel.NoNotification = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a loaded message for the given list item: HTML instructions open in a web page,
        /// and plain text appears in an alert with a delete option. Nothing happens when the
        /// response is null.
        /// </summary>
        public async Task PushNotification(PushNotificationMessageResponse pushNotificationMessageResponse, PushNotification pushNotification)
        {
            NotificationMessage notificationMessage = new NotificationMessage();
            if (pushNotificationMessageResponse != null)
            {
                if (pushNotificationMessageResponse.IsMessageHtml)
                {
                    PushNotificationWebViewerPage pushNotificationWebViewerPage = new PushNotificationWebViewerPage(pushNotification, null, "GET", null, pushNotification.Type, pushNotificationMessageResponse.Instruction, true, string.Empty, true);

                    await PageService.GetPageServiceInstance.OnPushAsync(pushNotificationWebViewerPage);
                }
                else
                {
                    bool response = await DisplayAlert(pushNotification.Title, string.Format("{0}\n{1}", pushNotificationMessageResponse.Instruction, pushNotification.ReceivedDateAndTimeDetails), DallaVex.Shared.Resources.Delete, DallaVex.Shared.Resources.Ok);
                    if (response)
                    {
                        bool response1 = await DisplayAlert("", DallaVex.Shared.Resources.DeleteThisNotification, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
                        if (response1)
                        {
                            // There is no Id guard here, unlike the else branch of the selection
                            // handler. Calls from that handler only arrive when the item's Id is
                            // non-null.
                            await notificationMessage.DeleteMyPushNotificationAsync(pushNotification.Id);

                            viewModel.Notifications.Remove(pushNotification);
                            PushNotification push = new PushNotification();
                            await BlobCache.LocalMachine.Invalidate(Keys.PushNotification);
                            await push.InsertAsync(viewModel.Notifications.ToList());
                            Extensions.ToToast(DallaVex.Shared.Resources.ItemSuccessfullyDeleted, ToastNotificationType.INFORMATION, null);
                            if (viewModel.Notifications.Count == 0)
                            {
                                viewModel.NoNotification = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
