using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The price breakdown of a booking (fare, taxes and extras by passenger type), in its own
    /// navigation bar.
    /// </summary>
    public class TripSummaryBookingPricePage : NavigationPage
    {
        public TripSummaryBookingPricePage(ObservableCollection<FareBreakDown> fareBreakDown)
            : base(new ContentPage
            {
                Title = "Price details",
                Content = new ListView
                {
                    ItemsSource = fareBreakDown,
                    ItemTemplate = new DataTemplate(() =>
                    {
                        var cell = new TextCell();
                        cell.SetBinding(TextCell.TextProperty, nameof(FareBreakDown.Label));
                        cell.SetBinding(TextCell.DetailProperty, nameof(FareBreakDown.Value));
                        return cell;
                    })
                }
            })
        {
        }
    }
}
