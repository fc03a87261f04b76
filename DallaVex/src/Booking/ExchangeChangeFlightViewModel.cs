/*
 * Lets the user pick a new departure date for one flight of an exchange while keeping a display
 * text in step with that date. On search, it writes both back into the flight, marks whether the
 * day changed, hands the flight to the caller and pops the page. The caller sets
 * SegmentToExchange, MinimumDepartureDate and OnFlightSelected before calling PrepareViewModel,
 * which seeds the date.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The new departure date for one flight of an exchange; Search hands the changed flight back
    /// to the caller and closes the page.
    /// </summary>
    public class ExchangeChangeFlightViewModel : BaseViewModel
    {
        public ExchangeFlight SegmentToExchange { get; set; }
        public Action<ExchangeFlight> OnFlightSelected { get; set; }
        public DateTime MinimumDepartureDate { get; set; }

        DateTime departureDate;
        public DateTime DepartureDate
        {
            get => departureDate;
            set
            {
                SetPropertyChanged(ref departureDate, value, nameof(DepartureDate));
                // The text is rewritten on every set in the invariant culture, so day and month
                // names do not follow the device language.
                DepartureDateText = value.ToString("ddd, dd MMM yyyy", CultureInfo.InvariantCulture);
            }
        }

        string departureDateText;
        public string DepartureDateText
        {
            get => departureDateText;
            set => SetPropertyChanged(ref departureDateText, value, nameof(DepartureDateText));
        }

        public ICommand SearchFlightCommand { get; }

        public ExchangeChangeFlightViewModel()
        {
            SearchFlightCommand = new Command(async () =>
            {
                if (SegmentToExchange == null)
                    return;
                // Only dates are compared: moving the time within the same day does not count as a
                // change.
                SegmentToExchange.IsSegmentChanged = SegmentToExchange.OrginalDepartureDateTime.Date != DepartureDate.Date;
                SegmentToExchange.DepartureDateTime = DepartureDate;
                SegmentToExchange.DepartureDate = DepartureDateText;
                OnFlightSelected?.Invoke(SegmentToExchange);
                await PageService.GetPageServiceInstance.OnPopAsync();
            });
        }

        public void PrepareViewModel()
        {
            // Starts from the flight's current departure, or from now when there is no flight,
            // then raises it to the minimum. For example, a departure two days before the minimum
            // shows the minimum.
            var date = SegmentToExchange?.DepartureDateTime ?? DateTime.Now;
            DepartureDate = date < MinimumDepartureDate ? MinimumDepartureDate : date;
        }
    }
}
