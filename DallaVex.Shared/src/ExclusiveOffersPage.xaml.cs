/*
 * Compiled XAML page that loads its layout, then passes the seat blocks response it was built with
 * to its view model.
 */
using DallaVex.Shared.UI.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExclusiveOffersPage : ExclusiveOffersPageXaml
    {
        public ExclusiveOffersPage(SeatBlocksResponse seatBlocksResponse)
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the layout is loaded before the view model
            // receives the response.
            ViewModel.SeatBlocksResponse = seatBlocksResponse;
        }
    }
}
