/*
 * Page showing booked passenger names; the caller supplies the collection, which is assigned to
 * the view model after the XAML is loaded.
 */
using Xamarin.Forms;
using System.Collections.ObjectModel;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class BookedPaxListPage : BookedPaxListPageXaml
    {
        public BookedPaxListPage(ObservableCollection<BookedPassengerNameList> passengerList)
        {
            InitializeComponent();
            ViewModel.PassengerList = passengerList;
        }
    }

    public class BookedPaxListPageXaml : BaseContentPage<BookedPaxListViewModel>
    {
        public BookedPaxListPageXaml()
        {
        }
    }
}
