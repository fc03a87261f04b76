using System.Collections.Generic;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Lists the cheapest fares of CheapestFaresViewModel: destination, and lowest fare with its
    /// currency; a destination opens its months from Home's fare summaries.
    /// </summary>
    public class CheapestFaresPage : BaseContentPage<CheapestFaresViewModel>
    {
        // The flyout's Shell route creates the page by its type, which needs a parameterless constructor;
        // it takes the fare summaries of Home (the Shell's first tab), as Home's Show More hands them on.
        public CheapestFaresPage() : this((((IShellContentController)Shell.Current?.Items[0].Items[0].Items[0])?.Page as Home)?.ViewModel.CheapestFareSummeryList) { }

        public CheapestFaresPage(List<CheapestFareSummary> cheapestFareSummeryList = null)
        {
            Title = DallaVex.Shared.Resources.ResourceManager.GetString("CheapestFares", DallaVex.Shared.Resources.Culture);
            var list = new ListView { HasUnevenRows = true, ItemsSource = ViewModel.CheapestFaresList };
            list.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new TextCell();
                cell.SetBinding(TextCell.TextProperty, "OriginDestination.ArrivalAirportName");
                cell.SetBinding(TextCell.DetailProperty, new MultiBinding { Bindings = { new Binding("Currency"), new Binding("Total", converter: new RoundUp()) }, StringFormat = "{0} {1:n0}" });
                return cell;
            });
            list.ItemTapped += async (s, e) =>
            {
                var fare = e.Item as LowestFareSearchOD;
                list.SelectedItem = null;
                await PageService.GetPageServiceInstance.OnPushAsync(new CheapestFaresInMonthPage(cheapestFareSummeryList?.FirstOrDefault(c => c.Destination == fare?.OriginDestination?.ArrivalAirportName)?.CheapestFareMonthlyList,
                    fare?.OriginDestination?.ArrivalAirportName, fare?.OriginDestination?.DepartureAirportName, Settings.Current.TopDestinationAirportCode));
            };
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
