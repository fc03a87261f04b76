/*
 * Code-behind for a price detail view that creates its own view model, fills it at once and passes
 * list selections on to it as Taxes.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class TotalBookingPriceDetailView : ContentView
    {
        #region Vars & Props
        public TotalBookingPriceDetailViewModel ViewModel => BindingContext as TotalBookingPriceDetailViewModel;
        #endregion

        public TotalBookingPriceDetailView()
        {
            InitializeComponent();

            var viewModel = new TotalBookingPriceDetailViewModel();
            BindingContext = viewModel;

            // This runs in the constructor, so the price details are prepared before the view
            // appears.
            ViewModel.PreparePriceDetailsCommand.Execute(null);

            taxesFeesAndChargesListView.ItemSelected += (sender, args) =>
            {
                // A null selection, such as the one raised when the selection is cleared, is
                // ignored.
                if (args.SelectedItem != null)
                {
                    ViewModel.SelectedTaxesCommand.Execute(args.SelectedItem as Taxes);
                }
            };
        }
    }
}
