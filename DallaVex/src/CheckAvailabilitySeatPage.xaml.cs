namespace DallaVex
{
    /// <summary>
    /// Seat map without a booking: route, date, flight number and cabin; the view model looks up
    /// the flight's seat maps and opens its segment list.
    /// </summary>
    public partial class CheckAvailabilitySeatPage : CheckAvailabilitySeatPageXaml
    {
        public CheckAvailabilitySeatPage()
        {
            InitializeComponent();
        }
    }
}
