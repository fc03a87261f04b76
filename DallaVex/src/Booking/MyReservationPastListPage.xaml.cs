/*
 * Shows the past reservations handed in by the caller and hides the navigation bar. On iOS it also
 * sets the tab icon. Tapped trips are passed to the view model for detail display.
 */
using System.Collections.ObjectModel;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class MyReservationPastListPage : MyReservationPastListPageXaml
    {
        public MyReservationPastListPage(ObservableCollection<MyReservationBO> myReservationPast, string refreshInfo)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            if (Device.RuntimePlatform == "iOS")
                IconImageSource = "past.png";


            ViewModel.MyReservationPastList = myReservationPast;
            ViewModel.ReservationRefreshInfo = refreshInfo;
            // A null or empty list makes NoReservation true, because null?.Count > 0 evaluates to
            // false.
            ViewModel.NoReservation = ViewModel.MyReservationPastList?.Count > 0 ? false : true;

            // Refresh info is shown only when there is at least one reservation.
            if (ViewModel.NoReservation)
                ViewModel.HaveRefreshInfo = false;
            else
                ViewModel.HaveRefreshInfo = true;
        }

        void TripSummeryOnTapped(object sender, ItemTappedEventArgs e)
        {
            
            // The tapped item in e is not read here; the view model receives the list view itself
            // along with true.
            ViewModel.ShowSelectedTripDetail(true,MyReservationListView);
        }
    }

    public class MyReservationPastListPageXaml : Shared.BaseContentPage<MyReservationListViewModel>
    {
    }
}
