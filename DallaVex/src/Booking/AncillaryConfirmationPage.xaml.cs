/*
 * Code-behind for a Xamarin.Forms page: it loads its XAML-defined controls, then binds them to a
 * view model it creates.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class AncillaryConfirmationPage : ContentPage
    {
        AncillaryConfirmationViewModel ViewModel = new AncillaryConfirmationViewModel();

        public AncillaryConfirmationPage()
        {
            InitializeComponent();
            BindingContext = ViewModel;

        }
    }
}
