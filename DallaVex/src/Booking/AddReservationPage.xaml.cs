/*
 * Page for adding a reservation; the constructor loads the XAML, sets an icon on iOS only and
 * passes the page's Navigation to its view model.
 */
using Xamarin.Forms;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class AddReservationPage : AddReservationPageXaml
    {
        public AddReservationPage()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == Device.iOS) 
            {
                IconImageSource = "ic_add_white";
            }

            ViewModel.Navigation = Navigation;
        }

    }

    public class AddReservationPageXaml : BaseContentPage<AddReservationViewModel>
    {
        public AddReservationPageXaml()
        {
        }
    }
}
