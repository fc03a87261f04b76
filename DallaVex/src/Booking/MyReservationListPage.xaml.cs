/*
 * Shows reservations as three tabs (past bookings, upcoming bookings and an add-reservation page)
 * and fills the two list tabs from one MyReservationListViewModel. Each constructor adds the tabs
 * and then starts Initalize. Initalize loads the lists and copies them, with their empty-state and
 * refresh flags, into the child pages' view models. It then selects the upcoming tab when it has
 * entries and the add tab when it does not. OnAppearing ignores its first call, leaving the first
 * load to Initalize, and on later appearances reloads and shows upcoming trips with duplicate PNRs
 * removed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class MyReservationListPage : TabbedPage
    {
        /// <summary>
        /// Created and set as BindingContext by Initalize; OnAppearing reads it back from
        /// BindingContext before reloading.
        /// </summary>
        MyReservationListViewModel myReservationViewModel;
        /// <summary>
        /// Starts false and is set only in the constructors, so their check passes once per
        /// instance.
        /// </summary>
        bool IsPageInitilalized = false;
        /// <summary>
        /// Lets the first OnAppearing return early, because the constructor's call to Initalize
        /// already performs the first load.
        /// </summary>
        bool IsFirstTiime = true;

        /// <summary>
        /// Initializes new instance of MyReservationListPage class.
        /// </summary>
        public MyReservationListPage()
        {
            InitializeComponent();
            // Tab order is fixed: index 0 is past, 1 is upcoming and 2 is add. Every cast by index
            // and every Count == 3 check later depends on this order.
            this.Children.Add(new MyReservationPastListPage(new ObservableCollection<MyReservationBO>(), string.Empty));
            this.Children.Add(new MyReservationFutureListPage(new ObservableCollection<MyReservationBO>(), string.Empty));
            this.Children.Add(new AddReservationPage());
            if (!this.IsPageInitilalized)
            {
                if (this.Children.Count == 3)
                {
                    // Hides the upcoming tab's empty state until a load decides whether any trips
                    // exist.
                    this.IsPageInitilalized = true;
                    ((this.Children[1] as MyReservationFutureListPage).ViewModel).NoReservation = false;
                }
            }
            // The task is not awaited, so the constructor returns while loading continues.
            this.Initalize(true);
        }

        public MyReservationListPage(bool isRefreshRequire)
        {
            try
            {
                InitializeComponent();
                this.Children.Add(new MyReservationPastListPage(new ObservableCollection<MyReservationBO>(), string.Empty));
                this.Children.Add(new MyReservationFutureListPage(new ObservableCollection<MyReservationBO>(), string.Empty));
                this.Children.Add(new AddReservationPage());
                if (!this.IsPageInitilalized)
                {
                    if (this.Children.Count == 3)
                    {
                        this.IsPageInitilalized = true;
                        // Unlike the parameterless constructor, this one selects the upcoming tab
                        // before any data has loaded.
                        this.CurrentPage = this.Children[1];
                        ((this.Children[1] as MyReservationFutureListPage).ViewModel).NoReservation = false;
                    }
                }
                // With false, Initalize skips its first load and the auto-fetch and runs only the
                // common load after them.
                this.Initalize(isRefreshRequire);
            }
            catch (Exception ex)
            {
                // Any step after the failing one is skipped, so the tabs or the load may be
                // missing.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        /// <summary>
        /// Initialize MyReservationListPage.
        /// </summary>
        public async Task Initalize(bool isRefreshRequire)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "my_trip.png";
            }

            // Each call replaces any earlier view model with a fresh one.
            this.BindingContext = myReservationViewModel = new MyReservationListViewModel();

            // The catch sits inside the using block, so the HUD is disposed even after an
            // exception is logged.
            using (new HUD())
            {
                try
                {
                    if (isRefreshRequire)
                    {
                        // The refresh path loads and copies the lists once before the auto-fetch.
                        await myReservationViewModel.PrepareMyReservationList();
                        if (this.Children.Count == 3)
                        {
                            ((this.Children[0] as MyReservationPastListPage).ViewModel.MyReservationPastList) = myReservationViewModel.MyReservationPastList;
                            ((this.Children[0] as MyReservationPastListPage).ViewModel.ReservationRefreshInfo) = myReservationViewModel.ReservationRefreshInfo;
                            ((this.Children[0] as MyReservationPastListPage).ViewModel.NoReservation) = myReservationViewModel.MyReservationPastList.Count < 1;
                            ((this.Children[0] as MyReservationPastListPage).ViewModel.HaveRefreshInfo) = myReservationViewModel.MyReservationPastList.Count > 0;
                            ((this.Children[1] as MyReservationFutureListPage).ViewModel.MyReservationFutureList) = myReservationViewModel.MyReservationFutureList;
                            ((this.Children[1] as MyReservationFutureListPage).ViewModel.ReservationRefreshInfo) = myReservationViewModel.ReservationRefreshInfo;
                            ((this.Children[1] as MyReservationFutureListPage).ViewModel.NoReservation) = myReservationViewModel.MyReservationFutureList.Count < 1;
                            ((this.Children[1] as MyReservationFutureListPage).ViewModel.HaveRefreshInfo) = myReservationViewModel.MyReservationFutureList.Count > 0;
                            // With 0 upcoming trips the add tab (index 2) is selected; with 3
                            // upcoming trips the upcoming tab (index 1) is selected.
                            if (myReservationViewModel.MyReservationFutureList.Count < 1)
                            {
                                this.CurrentPage = this.Children[2];
                            }
                            else
                            {
                                this.CurrentPage = this.Children[1];
                            }
                        }
                        // This runs after the first copy. The block below then loads and copies
                        // again, so with a refresh the lists are prepared twice.
                        await myReservationViewModel.AutoFeatchMyTripDetail();
                    }
                    // Runs for either value of isRefreshRequire, so it is the only load when the
                    // value is false.
                    await myReservationViewModel.PrepareMyReservationList();
                    // NoReservation and HaveRefreshInfo are always opposites: an empty list shows
                    // the empty state, and any entry shows the refresh info.
                    if (this.Children.Count == 3)
                    {
                        ((this.Children[0] as MyReservationPastListPage).ViewModel.MyReservationPastList) = myReservationViewModel.MyReservationPastList;
                        ((this.Children[0] as MyReservationPastListPage).ViewModel.ReservationRefreshInfo) = myReservationViewModel.ReservationRefreshInfo;
                        ((this.Children[0] as MyReservationPastListPage).ViewModel.NoReservation) = myReservationViewModel.MyReservationPastList.Count < 1;
                        ((this.Children[0] as MyReservationPastListPage).ViewModel.HaveRefreshInfo) = myReservationViewModel.MyReservationPastList.Count > 0;
                        ((this.Children[1] as MyReservationFutureListPage).ViewModel.MyReservationFutureList) = myReservationViewModel.MyReservationFutureList;
                        ((this.Children[1] as MyReservationFutureListPage).ViewModel.ReservationRefreshInfo) = myReservationViewModel.ReservationRefreshInfo;
                        ((this.Children[1] as MyReservationFutureListPage).ViewModel.NoReservation) = myReservationViewModel.MyReservationFutureList.Count < 1;
                        ((this.Children[1] as MyReservationFutureListPage).ViewModel.HaveRefreshInfo) = myReservationViewModel.MyReservationFutureList.Count > 0;
                        if (myReservationViewModel.MyReservationFutureList.Count < 1)
                        {
                            this.CurrentPage = this.Children[2];
                        }
                        else
                        {
                            this.CurrentPage = this.Children[1];
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                }
            }
        }

        /// <summary>
        /// Open Add Reservation Page.
        /// </summary>
        public async void AddReservationButton_Clicked(object source, EventArgs args)
        {
            // Pushes a new instance onto navigation, separate from the AddReservationPage held as
            // the third tab.
            var pageInstance = new AddReservationPage();
            await PageService.GetPageServiceInstance.OnPushAsync(pageInstance);
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // The constructor has already started Initalize, so the first appearance needs no
            // reload.
            if (this.IsFirstTiime)
            {
                this.IsFirstTiime = false;
                return;
            }
            using (new HUD())
            {
                // Picks up the view model that Initalize stored as BindingContext.
                this.myReservationViewModel = this.BindingContext as MyReservationListViewModel;
                await myReservationViewModel.PrepareMyReservationList();
                if (this.Children.Count == 3)
                {
                    ((this.Children[0] as MyReservationPastListPage).ViewModel.MyReservationPastList) = myReservationViewModel.MyReservationPastList;
                    ((this.Children[0] as MyReservationPastListPage).ViewModel.ReservationRefreshInfo) = myReservationViewModel.ReservationRefreshInfo;
                    ((this.Children[0] as MyReservationPastListPage).ViewModel.NoReservation) = myReservationViewModel.MyReservationPastList.Count < 1;
                    ((this.Children[0] as MyReservationPastListPage).ViewModel.HaveRefreshInfo) = myReservationViewModel.MyReservationPastList.Count > 0;
                    // The null-conditional makes a null list count as no trips, because
                    // null?.Count > 0 is false.
                    bool hasFutureTrips = myReservationViewModel.MyReservationFutureList?.Count > 0;
                    ((this.Children[1] as MyReservationFutureListPage).ViewModel.ReservationRefreshInfo) = myReservationViewModel.ReservationRefreshInfo;
                    ((this.Children[1] as MyReservationFutureListPage).ViewModel.NoReservation) = !hasFutureTrips;
                    ((this.Children[1] as MyReservationFutureListPage).ViewModel.HaveRefreshInfo) = hasFutureTrips;
                }
                // Repeats the check outside the Count == 3 block, so tab selection happens even
                // when the child view models were not updated.
                if(myReservationViewModel.MyReservationFutureList?.Count > 0)
                {
                    var futureList = new ObservableCollection<MyReservationBO>();
                    foreach (var trip in myReservationViewModel.MyReservationFutureList)
                    {
                        // Keeps the first trip for each PNR and preserves order. For example, PNRs
                        // A, B, A become A, B. Each trip scans the list built so far.
                        if (futureList.FirstOrDefault(t => t.PNR == trip.PNR) == null)
                        {
                            futureList.Add(trip);
                        }
                    }
                    // Replaces the view model's list with the deduplicated copy, leaving the
                    // original collection unchanged.
                    myReservationViewModel.MyReservationFutureList = futureList;
                    // The upcoming tab's list is not reassigned in its view model here. The deduplicated list
                    // reaches that tab only through its ListView named MyReservationListView, if
                    // it is found.
                    if ((this.Children[1] as MyReservationFutureListPage)?.FindByName<ListView>("MyReservationListView") != null)
                    {
                        ((this.Children[1] as MyReservationFutureListPage).FindByName<ListView>("MyReservationListView")).ItemsSource = myReservationViewModel.MyReservationFutureList;
                    }

                    // Upcoming trips remain after deduplication, so their tab is shown.
                    this.CurrentPage = this.Children[1];
                }
                else
                {
                    // Without upcoming trips, the add tab is shown instead.
                    this.CurrentPage = this.Children[2];
                }
            }
        }
    }
}
