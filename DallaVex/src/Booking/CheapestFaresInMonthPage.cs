/*
 * Shows one destination's cheapest fare per month. The constructor copies its arguments into the
 * view model before any binding is created, so the list, empty-state label, footer and filter
 * button all read from the view model. Each row shows the month and year with the formatted fare.
 * A tap sends only that row's month to the view model's selection command.
 */
using System.Collections.ObjectModel;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// One destination's cheapest fare by month (CheapestFaresInMonthViewModel); a month opens its
    /// days.
    /// </summary>
    public class CheapestFaresInMonthPage : BaseContentPage<CheapestFaresInMonthViewModel>
    {
        public CheapestFaresInMonthPage(ObservableCollection<CheapestFareMonthly> monthlyList, string destinationAirport, string departureAirport, string departureAirportCode)
        {
            ViewModel.MonthlyCheapestFaresList = monthlyList;
            ViewModel.DestinationAirport = destinationAirport;
            ViewModel.DeparureAirport = departureAirport;
            ViewModel.DepartureAirportCode = departureAirportCode;
            // Set once here. For example, a null list or zero months gives true, which makes the
            // empty-state label visible.
            ViewModel.NoCheapestFaresFound = monthlyList == null || monthlyList.Count == 0;
            Title = destinationAirport;

            var list = new ListView { HasUnevenRows = true };
            list.SetBinding(ListView.ItemsSourceProperty, nameof(CheapestFaresInMonthViewModel.MonthlyCheapestFaresList));
            list.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new TextCell();
                // The MultiBinding joins Month and Year through the "{0} {1}" format, so the row
                // reads as the month, a space, then the year.
                cell.SetBinding(TextCell.TextProperty, new MultiBinding { Bindings = { new Binding("Month"), new Binding("Year") }, StringFormat = "{0} {1}" });
                cell.SetBinding(TextCell.DetailProperty, "FormatedLowestFare");
                return cell;
            });
            list.ItemTapped += (s, e) =>
            {
                // Only the month is passed, not the year. An item that is not a
                // CheapestFareMonthly passes null.
                ViewModel.OnMonthlyCheapestFaresSelectedCommand.Execute((e.Item as CheapestFareMonthly)?.Month);
                // Clears the highlight after the command has been given the month.
                list.SelectedItem = null;
            };
            var noFares = new Label();
            noFares.SetBinding(Label.TextProperty, nameof(CheapestFaresInMonthViewModel.NoCheapestFaresMessage));
            noFares.SetBinding(IsVisibleProperty, nameof(CheapestFaresInMonthViewModel.NoCheapestFaresFound));
            var footer = new Label();
            footer.SetBinding(Label.TextProperty, nameof(CheapestFaresInMonthViewModel.MonthlyCheapestFaresFooterText));
            var filter = new Button { Text = DallaVex.Shared.Resources.Filters };
            filter.SetBinding(Button.CommandProperty, nameof(CheapestFaresInMonthViewModel.FilterClikedCommand));
            Content = new StackLayout { Children = { filter, noFares, list, footer } };
        }
    }
}
