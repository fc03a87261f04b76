/*
 * Picker page for one multi-city leg. It reports the chosen Destination and a bool through a
 * callback stored on the view model. One constructor serves adding a leg and includes a Recent
 * toolbar entry. The other serves editing: it fills in the airports and date and sets minimum and
 * maximum departure bounds. Both set the view model fields before InitializeComponent, then mark
 * the view model as initialized.
 */
namespace DallaVex.Booking
{
    using DallaVex.Shared;
    using System;
    using Xamarin.Forms;

    public partial class NextFlightPage : NextFlightPageXaml
    {
        /// <summary>
        /// Add mode with no minimum date opens at the current time. Calls that pass only the
        /// callback and a minimum date bind to this overload, because C# prefers the candidate that
        /// needs no default values filled in.
        /// </summary>
        public NextFlightPage(Action<Destination, bool> flightSelected, DateTime? _departureMinimumDate = null)
        {
            this.ViewModel.OnFlightSelected = flightSelected;
            this.ViewModel.MinimumDepartureDate = _departureMinimumDate ?? DateTime.Now;
            InitializeComponent();
            

            ToolbarItem recentFlightsToolbarItem = new ToolbarItem();
            recentFlightsToolbarItem.Text = DallaVex.Shared.Resources.Recent;
            recentFlightsToolbarItem.Command = ViewModel.OnRecentFlightCommand;
            this.ToolbarItems.Add(recentFlightsToolbarItem);


            this.ViewModel.IsViewModelInitialed = true;
        }


        /// <summary>
        /// Edit mode with missing bounds or date falls back to DateTime.Now. The date label is
        /// formatted as "dd MMMM yyyy" in the resource culture, or in Ethiopian date-only form when
        /// that setting is on.
        /// </summary>
        public NextFlightPage(Action<Destination, bool> flightSelected, DateTime? _departureMinimumDate = null, DateTime? _departureMaximumDate = null, string _origin = null, string _destination = null, DateTime? _departureDate = null)
        {
            this.ViewModel.OnFlightSelected = flightSelected;
            this.ViewModel.MinimumDepartureDate = _departureMinimumDate ?? DateTime.Now;
            this.ViewModel.MaximumDepartureDate = _departureMaximumDate ?? DateTime.Now;
            this.ViewModel.IsFromEditSegment = true;
            InitializeComponent();
            this.ViewModel.IsViewModelInitialed = true;
            this.ViewModel.IsDepartureAndArrivalAirportSelected = true;
            this.ViewModel.DepartureAirport = _origin;
            this.ViewModel.ArrivalAirport = _destination;
            DateTime date = _departureDate ?? DateTime.Now;
            this.ViewModel.DepartureDateFormated = date.ToString("dd MMMM yyyy", DallaVex.Shared.Resources.Culture);
            if (Settings.Current.ShowDateTimeInEthiopianCalendar == true)
            {
                EthiopianCalendarFormatter fd = new EthiopianCalendarFormatter();
                this.ViewModel.DepartureDateFormated = fd.FormatDate(date, EthiopianCalendarFormat.DateOnly);


            }
        }

    }
}
