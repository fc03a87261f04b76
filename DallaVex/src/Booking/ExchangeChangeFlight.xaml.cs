/*
 * Lets the user choose a new departure date for a flight segment being exchanged. The
 * parameterized constructor gives the view model the segment, the selection callback and the
 * earliest allowed date, then builds the UI, bounds the date picker and prepares the view model.
 * Tapping the date opens a one-way calendar page on iOS and the native date picker elsewhere.
 */
using DallaVex.Shared;
using System;

using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    /// <summary>
    /// the page that prompts the user to choose another available flight
    /// </summary>
    public partial class ExchangeChangeFlight : ExchangeChangeFlightXaml
    {
        public ExchangeChangeFlight()
        {
            InitializeComponent();
        }

        public ExchangeChangeFlight(Action<ExchangeFlight> flightSelected, ExchangeFlight exchangeFlight, DateTime? _departureMinimumDate = null)
        {
            ViewModel.SegmentToExchange = exchangeFlight;
            ViewModel.OnFlightSelected = flightSelected;
            // With no minimum given, the current moment becomes the earliest departure.
            ViewModel.MinimumDepartureDate = _departureMinimumDate ?? DateTime.Now;

            InitializeComponent();
            bookingDepartureDatePicker.SetValue(DatePicker.MinimumDateProperty, ViewModel.MinimumDepartureDate);
            // The picker allows the minimum date up to 329 days from now, while the iOS calendar
            // below allows up to one year.
            bookingDepartureDatePicker.SetValue(DatePicker.MaximumDateProperty, DateTime.Now.AddDays(329));

            ViewModel.PrepareViewModel();
        }

        async void SelectDepartureDate_Tabbed(object source, EventArgs eventArgs)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    DateTime departureMaximumDate = DateTime.Now.AddYears(1);

                    CalendarPage calendar = new CalendarPage(TripType.OneWay, (departureDate, returnDate) =>
                      {
                          // The return date is ignored because the calendar runs in one-way mode;
                          // invariant culture keeps weekday and month names in English whatever
                          // the device locale.
                          ViewModel.DepartureDate = departureDate;
                          ViewModel.DepartureDateText = departureDate.ToString("ddd, dd MMM yyyy", CultureInfo.InvariantCulture);
                      }, ViewModel.SegmentToExchange.DepartureDateTime, null, ViewModel.MinimumDepartureDate, departureMaximumDate)
                    {
                        BarBackgroundColor = Color.White
                    };
                    await PageService.GetPageServiceInstance.OnPushAsync(calendar);
                }
                else
                {
                    // Unfocusing first lets a tap reopen the picker even while it still holds
                    // focus.
                    if (bookingDepartureDatePicker.IsFocused)
                    {
                        bookingDepartureDatePicker.Unfocus();
                    }
                    bookingDepartureDatePicker.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any failure shows a generic error toast and is logged with the handler name.
                DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
        }
    }
}
