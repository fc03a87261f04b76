using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Lists the cheapest fares of CheapestFaresViewModel: destination, and lowest fare with its
    /// currency.
    /// </summary>
    public class CheapestFaresPage : BaseContentPage<CheapestFaresViewModel>
    {
        public CheapestFaresPage()
        {
            Title = DallaVex.Shared.Resources.ResourceManager.GetString("CheapestFares", DallaVex.Shared.Resources.Culture);
            var list = new ListView { HasUnevenRows = true, ItemsSource = ViewModel.CheapestFaresList };
            list.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new TextCell();
                cell.SetBinding(TextCell.TextProperty, "OriginDestination.ArrivalAirportName");
                cell.SetBinding(TextCell.DetailProperty, new MultiBinding { Bindings = { new Binding("Currency"), new Binding("Total") }, StringFormat = "{0} {1:n0}" });
                return cell;
            });
            var message = new Label();
            message.SetBinding(Label.TextProperty, nameof(CheapestFaresViewModel.Message));
            Content = new StackLayout { Children = { message, list } };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ViewModel.LoadCheapestFaresList();
        }
    }
}
