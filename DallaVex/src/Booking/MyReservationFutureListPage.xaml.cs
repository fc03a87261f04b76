/*
 * Page listing future reservations; the constructor hides the navigation bar, sets an iOS icon and
 * fills the view model with the list and refresh text. Tapping a row opens its trip detail.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using DallaVex.Shared;
using Xamarin.Forms.Internals;


namespace DallaVex.Booking
{
    public partial class MyReservationFutureListPage : MyReservationFutureListPageXaml
    {
        public MyReservationFutureListPage(ObservableCollection<MyReservationBO> myReservationFuture, string refreshInfo)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            if (Device.RuntimePlatform == Device.iOS) 
            {
                IconImageSource = "future.png";
            }
            ViewModel.MyReservationFutureList = myReservationFuture;
            // A null or empty list counts as having no reservation: for null, null?.Count > 0 is
            // false, so NoReservation becomes true.
            ViewModel.NoReservation = ViewModel.MyReservationFutureList?.Count > 0 ? false : true;
            ViewModel.ReservationRefreshInfo = refreshInfo;

            // The refresh info is shown only when there are reservations.
            if (ViewModel.NoReservation)
                ViewModel.HaveRefreshInfo = false;
            else
                ViewModel.HaveRefreshInfo = true;
        }

        async void TripSummeryOnTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            await ViewModel.ShowSelectedTripDetail(false, MyReservationListView);
            // The selection is cleared after the detail call returns, so the row can be tapped
            // again.
            MyReservationListView.SelectedItem = null;

        }
    }

    public class MyReservationFutureListPageXaml : BaseContentPage<MyReservationListViewModel>
    {
        public MyReservationFutureListPageXaml()
        {
        }
    }
}
