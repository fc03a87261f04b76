/*
 * Shows passenger ticket numbers for a booking: the page receives a ready passenger collection
 * and, after loading its XAML, hands it to its view model.
 */
using DallaVex.Shared;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class PassengerTicketNumberPage : PassengerTicketNumberPageXaml
    {
        public PassengerTicketNumberPage(ObservableCollection<PassengerTicketNumberList> passengerList)
        {
            InitializeComponent();
            // ViewModel is only touched after InitializeComponent, and the caller's collection
            // becomes the view model's ticket list.
            ViewModel.PassengerTicketList = passengerList;
        }
    }

    public class PassengerTicketNumberPageXaml : BaseContentPage<PassengerTicketNumberViewModel>
    {
        public PassengerTicketNumberPageXaml()
        {
        }
    }
}
