/*
 * Builds the filter page in code. The constructor hands the route's airports and where the page
 * was opened from to FiltersPageViewModel, then binds the title. Each button is wired to a view
 * model command, with a string parameter telling which choice was tapped. The title itself is
 * loaded each time the page appears.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The cheapest-fares filter (default departure airport, class, one way or return) over
    /// FiltersPageViewModel, opened from Home and from the month page.
    /// </summary>
    public class FiltersPage : BaseContentPage<FiltersPageViewModel>
    {
        public FiltersPage(string destinationAirport, string departureAirport, bool isFromHomePage)
        {
            ViewModel.DestinationAirportName = destinationAirport;
            ViewModel.DepartureAirportFullName = departureAirport;
            ViewModel.IsFromHomePage = isFromHomePage;
            // The two origin flags are always set opposite, so exactly one of them is true.
            ViewModel.IsFromMonthPage = !isFromHomePage;
            SetBinding(TitleProperty, new Binding(nameof(FiltersPageViewModel.FilterPageTitle)));

            var airport = new Button();
            airport.SetBinding(Button.TextProperty, nameof(FiltersPageViewModel.DepartureAirportFullName));
            airport.SetBinding(Button.CommandProperty, nameof(FiltersPageViewModel.OnDepartureAirportPickerButtonClickedCommand));
            // Economy and business share one command and are told apart only by the parameters "1"
            // and "2".
            var economy = new Button { Text = DallaVex.Shared.Resources.Economy, CommandParameter = "1" };
            economy.SetBinding(Button.CommandProperty, nameof(FiltersPageViewModel.SelectFlightClass));
            var business = new Button { Text = DallaVex.Shared.Resources.Business, CommandParameter = "2" };
            business.SetBinding(Button.CommandProperty, nameof(FiltersPageViewModel.SelectFlightClass));
            // Likewise, "oneway" and "return" both go to SelectFlightWay and differ only in the
            // parameter.
            var oneWay = new Button { Text = DallaVex.Shared.Resources.OneWay, CommandParameter = "oneway" };
            oneWay.SetBinding(Button.CommandProperty, nameof(FiltersPageViewModel.SelectFlightWay));
            var roundTrip = new Button { Text = DallaVex.Shared.Resources.RoundTrip, CommandParameter = "return" };
            roundTrip.SetBinding(Button.CommandProperty, nameof(FiltersPageViewModel.SelectFlightWay));
            var apply = new Button { Text = DallaVex.Shared.Resources.Done };
            apply.SetBinding(Button.CommandProperty, nameof(FiltersPageViewModel.FilterToolbarItemClickedCommand));
            Content = new StackLayout { Children = { airport, economy, business, oneWay, roundTrip, apply } };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so coming back to this page loads the title again.
            await ViewModel.InitializeFilterPageTitle();
        }
    }
}
