/*
 * Backs the push-notification list screen. PrepareViewModel loads stored notifications, gives each
 * a display label (Yesterday or Today with the time, otherwise date and time, in the Ethiopian or
 * Gregorian calendar depending on a setting) and exposes them as an observable collection, or sets
 * NoNotification and zeroes the badge count when there are none. The clear command asks for
 * confirmation, deletes each notification by Id, empties the list, invalidates the cached
 * notification key in the local Akavache cache and resets the count. The PNR command looks up a
 * frequent traveller's booking through seat initialization and opens its passenger list; another
 * command opens an enrollment page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Akavache;
using System.Reactive.Linq;

using DallaVex.Shared;

using Plugin.Connectivity;

using Xamarin.Forms;
using DallaVex.Booking;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace DallaVex
{
    public class PushNotificationViewModel : BaseViewModel
    {
        /// <summary>
        /// This defaults to false until PrepareViewModel sets it, which is why the clear command
        /// also checks the collection.
        /// </summary>
        bool noNotification;
        public bool NoNotification
        {
            get { return this.noNotification; }
            set
            {
                this.noNotification = value;
                base.SetPropertyChanged(nameof(this.NoNotification));
            }
        }

        string notificationMessage;
        public string NotificationMessage
        {
            get { return this.notificationMessage; }
            set
            {
                this.notificationMessage = value;
                base.SetPropertyChanged(nameof(this.NotificationMessage));
            }
        }

        private ObservableCollection<PushNotification> _notifications;

        public ObservableCollection<PushNotification> Notifications
        {
            get { return this._notifications; }
            set
            {
                this._notifications = value;
                base.SetPropertyChanged(nameof(this.Notifications));
            }
        }

        public ICommand ClearPushNotificationCommand { get; private set; }

        public ICommand SelroRiaCommand { get; private set; }

        public ICommand PNRCommand { get; private set; }

        public PushNotificationViewModel()
        {
            this.ClearPushNotificationCommand = new Command(() => this.ClearPushNotification());

            // The tapped traveller arrives as the command parameter.
            this.PNRCommand = new Command<FrequentTraveller>(async (FrequentTraveller frequentTraveller) => await PNRCommandTapped(frequentTraveller));
            this.SelroRiaCommand = new Command(() => this.SelroRiaCommandTapped());
        }

        async Task PNRCommandTapped(FrequentTraveller traveller)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }

                using (new HUD())
                {
                    // A new reservation service chain is built on each tap.
                    Booking.IMyReservationService myTripService = new Booking.MyReservationService(new Booking.ApiMyReservationService(null));
                    try
                    {
                        // The guard sits inside the HUD, so the toast shows after the progress
                        // overlay has opened; all three values are needed for the lookup.
                        if (traveller == null || traveller.PNR == null || traveller.LastName == null)
                        {
                            Resources.FrequentTravellerError.ToToast(ToastNotificationType.Info);
                            return;
                        }

                        InitializeSeatsMTOResponse myTripPNRResponse = null;
                        InitializeSeatsMTORequest model = new InitializeSeatsMTORequest()
                        {
                            PNR = traveller?.PNR,
                            LastName = traveller?.LastName
                        };

                        myTripPNRResponse = await myTripService.PostSeatInitialization(Fusillade.Priority.UserInitiated, model, "Bearer OAUTH-TOKEN");

                        if (myTripPNRResponse != null)
                        {
                            if (myTripPNRResponse.StatusAPI != null)
                            {
                                // A non-OK status shows MessageAPI followed by the joined error
                                // list; for example, "Failed" with errors E1 and E2 gives "Failed
                                // E1,E2", and with no errors only a trailing space is added.
                                if (!string.Equals(myTripPNRResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage($"{myTripPNRResponse?.MessageAPI} {(myTripPNRResponse.ErrorList?.Count > 0 ? string.Join(",", myTripPNRResponse.ErrorList) : "")}");
                                    return;
                                }
                                // Past reservations are rejected before any shared state is
                                // changed.
                                if (myTripPNRResponse.pnr.IsPastReservation)
                                {
                                    Resources.YouCanNotChangePassengerInfoForPastReservation.ToToast(ToastNotificationType.Error);
                                    return;
                                }

                                // The Sabre cookies are kept in shared globals for the pages that
                                // follow; the value becomes null when the response has no cookie
                                // data.
                                SabreCookieGlobalVariables.SabreCookies = myTripPNRResponse?.cookieSabreDataRequest?.SabreCookies;
                                // The selected flight details are reset so the booking flow starts
                                // without leftovers from earlier selections.
                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();
                                MyTripOptionPaxList myTripList = new MyTripOptionPaxList(myTripPNRResponse, null)
                                {
                                    BarBackgroundColor = Color.White
                                };
                                await PageService.GetPageServiceInstance.OnPushAsync(myTripList);
                            }
                            else
                            {
                                // A response with no status is treated as empty data.
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                        else
                        {
                            // A null response means the service returned nothing.
                            Resources.FailedToInitializingPassengerInfo.ToToast(ToastNotificationType.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The inner catch covers the service call and navigation; the outer one
                        // covers the connectivity check and HUD creation.
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// As an async void handler nothing awaits it, so it catches and logs its own errors.
        /// </summary>
        async void SelroRiaCommandTapped()
        {
            try
            {
                var selroRiaPage = new SelroRiaEnrollmentPage()
                {
                    BarBackgroundColor = Color.White
                };
                await PageService.GetPageServiceInstance.OnPushAsync(selroRiaPage);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        async void ClearPushNotification()
        {
            // NoNotification guards the clear; Notifications is also checked, as it stays null
            // until PrepareViewModel has finished.
            if (!this.NoNotification && this.Notifications != null)
            {
                bool isDeleteConfirmed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", Resources.ClearAllNotifications, Resources.Yes, Resources.No);
                if (isDeleteConfirmed)
                {
                    NotificationMessage notificationMessageList = new NotificationMessage();

                    // Deletions run one at a time in list order, each awaited before the next.
                    foreach (var item in this.Notifications)
                    {
                        await notificationMessageList.DeleteMyPushNotificationAsync(item.Id);
                    }

                    // The in-memory list, the flag, the cached key and the badge count are all
                    // reset so the screen and the stored data agree after clearing.
                    this.Notifications.Clear();
                    this.NoNotification = true;
                    await BlobCache.LocalMachine.Invalidate(Keys.PushNotification);
                    Settings.Current.NumberOfNotifications = 0;
                    notificationMessageList = null;
                }
            }
            else
            {
                // This is reached when NoNotification is set or the list has not been loaded.
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync("", Resources.NoItemFoundToDeleted, Resources.Ok);
            }
        }

        public async Task PrepareViewModel()
        {
            PushNotification pushNotificationModel = new PushNotification();
            // The empty-state text is set before loading, so it is ready if no notifications come
            // back.
            this.NotificationMessage = Resources.NoNotificationFound;
            List<PushNotification> notifications = await pushNotificationModel.GetAllNotifications();
            EthiopianCalendarFormatter ethiopianCalendarFormatter = new EthiopianCalendarFormatter();

            // A null list and an empty list both take the empty-state branch.
            if (notifications?.Count > 0)
            {
                this.NoNotification = false;
                foreach (var item in notifications)
                {
                    // The calendar setting is read for each item, and today and yesterday are
                    // recomputed each time as well.
                    if (Shared.Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        // The formatter returns separate Date and Time strings, and the day
                        // comparisons below are made on those formatted Date strings.
                        var itemDate = ethiopianCalendarFormatter.FormatDateTime(item.Time, item.Time.Hour, item.Time.Minute, EthiopianCalendarFormat.ETHDateTimeWithDayShortMonth);
                        var today = ethiopianCalendarFormatter.FormatDateTime(DateTime.Now,DateTime.Now.Hour, DateTime.Now.Minute, EthiopianCalendarFormat.ETHDateTimeWithDayShortMonth);
                        var yesterday = ethiopianCalendarFormatter.FormatDateTime(DateTime.Now.AddDays(-1), DateTime.Now.AddDays(-1).Hour, DateTime.Now.AddDays(-1).Minute, EthiopianCalendarFormat.ETHDateTimeWithDayShortMonth);

                        // Yesterday is checked before today; with now at 10 Mar 09:00, an item
                        // from 9 Mar 23:15 reads "Yesterday , 23:15".
                        if (itemDate.Date == yesterday.Date)
                        {
                            item.ReceivedDateAndTimeDetails = string.Format(Resources.Yesterday + " , {0}", itemDate.Time);
                        }
                        else if (itemDate.Date == today.Date)
                        {
                            item.ReceivedDateAndTimeDetails = string.Format(Resources.Today + " , {0}", itemDate.Time);
                        }
                        else
                        {
                            item.ReceivedDateAndTimeDetails = string.Format("{0} , {1}", itemDate.Date, itemDate.Time);
                        }
                    }
                    else
                    {
                        if (item.Time.Date == DateTime.Now.AddDays(-1).Date)
                        {
                            item.ReceivedDateAndTimeDetails = string.Format(Resources.Yesterday + " , {0}", item.Time.ToString("HH:mm"));
                        }
                        else if (item.Time.Date == DateTime.Now.Date)
                        {
                            item.ReceivedDateAndTimeDetails = string.Format(Resources.Today + " , {0}", item.Time.ToString("HH:mm"));
                        }
                        else
                        {
                            // Older items show day and month, for example "02 Mar , 08:05".
                            item.ReceivedDateAndTimeDetails = string.Format("{0} , {1}", item.Time.ToString("dd MMM"), item.Time.ToString("HH:mm"));
                        }
                    }
                }
                // The collection is built after every label is set, so bound items appear with
                // their final text.
                this.Notifications = new ObservableCollection<PushNotification>(notifications);
            }
            else
            {
                this.NoNotification = true;
                // A null list makes the clear command show its nothing-to-delete alert.
                this.Notifications = null;
                Settings.Current.NumberOfNotifications = 0;
            }
        }
    }
}
