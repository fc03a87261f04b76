/*
 * Page for one award request leg. The first constructor starts an empty leg with only a minimum
 * date and an optional flight number, and adds a Recent toolbar item. The second fills in a leg
 * being edited. Both give the view model the callback that receives the finished leg and mark it
 * initialised.
 */
namespace DallaVex.Booking
{
    using DallaVex.Shared;
    using System;
    using Xamarin.Forms;

    /// <summary>
    /// Missing from the sources: the page of one award request leg (airports, flight number,
    /// date) over NextRequestAwardViewModel, built like NextFlightPage; the leg goes back through
    /// the view model's OnFlightSelected.
    /// </summary>
    public partial class NextRequestAward : NextRequestAwardXaml
    {
        public NextRequestAward(Action<Destination, bool> flightSelected, DateTime? _departureMinimumDate = null, string _flightNumber = null)
        {
            this.ViewModel.OnFlightSelected = flightSelected;
            // With no minimum given, the earliest departure is the moment the page opens.
            this.ViewModel.MinimumDepartureDate = _departureMinimumDate ?? DateTime.Now;
            this.ViewModel.FlightNumber = _flightNumber;
            InitializeComponent();

            ToolbarItem recentFlightsToolbarItem = new ToolbarItem();
            recentFlightsToolbarItem.Text = DallaVex.Shared.Resources.Recent;
            recentFlightsToolbarItem.Command = ViewModel.OnRecentFlightCommand;
            this.ToolbarItems.Add(recentFlightsToolbarItem);

            this.ViewModel.IsViewModelInitialed = true;
        }

        /// <summary>
        /// Editing a leg already entered: its airports, date and flight number are shown.
        /// </summary>
        public NextRequestAward(Action<Destination, bool> flightSelected, DateTime? _departureMinimumDate, DateTime? _departureMaximumDate, string _origin, string _destination, DateTime? _departureDate, string _flightNumber)
        {
            this.ViewModel.OnFlightSelected = flightSelected;
            this.ViewModel.MinimumDepartureDate = _departureMinimumDate ?? DateTime.Now;
            // A missing maximum also falls back to now, so the allowed date range then ends today.
            this.ViewModel.MaximumDepartureDate = _departureMaximumDate ?? DateTime.Now;
            this.ViewModel.IsFromEditSegment = true;
            InitializeComponent();
            this.ViewModel.IsViewModelInitialed = true;
            this.ViewModel.IsDepartureAndArrivalAirportSelected = true;
            this.ViewModel.FlightNumberGrid = true;
            this.ViewModel.DepartureAirport = _origin;
            this.ViewModel.ArrivalAirport = _destination;
            this.ViewModel.FlightNumber = _flightNumber;
            // A missing departure date shows today's date.
            DateTime date = _departureDate ?? DateTime.Now;
            // Day, full month name and year in the app's resource culture; this is replaced below
            // when the Ethiopian calendar setting is on.
            this.ViewModel.DepartureDateFormated = date.ToString("dd MMMM yyyy", DallaVex.Shared.Resources.Culture);
            if (Settings.Current.ShowDateTimeInEthiopianCalendar == true)
            {
                EthiopianCalendarFormatter fd = new EthiopianCalendarFormatter();
                this.ViewModel.DepartureDateFormated = fd.FormatDate(date, EthiopianCalendarFormat.DateOnly);
            }
        }
    }

    /// <summary>
    /// Closes the generic base page over NextRequestAwardViewModel, which gives both constructors
    /// their typed ViewModel.
    /// </summary>
    public class NextRequestAwardXaml : BaseContentPage<NextRequestAwardViewModel>
    {
    }
}
