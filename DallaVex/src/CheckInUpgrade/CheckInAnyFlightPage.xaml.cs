/*
 * Search form for checking in on a flight. The constructor loads the XAML, sets a tab icon on iOS,
 * pre-fills the booking reference and last name when a PNR is passed, and adds a tap recognizer to
 * each field's grid so a tap anywhere on the grid focuses that grid's entry. OnAppearing prepares
 * the view model again every time the page is shown. The two toggle handlers restyle the PNR and
 * ticket buttons as a pair: the active one green and larger, the other grey and smaller.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public partial class CheckInAnyFlightPage : CheckInAnyFlightPageXaml
    {
        public CheckInAnyFlightPage(string pnr = null, string lastName = null)
        {
            InitializeComponent();
            if (Device.RuntimePlatform == "iOS")
            {
                this.IconImageSource = "flight.png";
            }

            // lastName is copied only along with a non-null pnr, so a last name passed without a
            // PNR is ignored.
            if (pnr != null)
            {
                ViewModel.BookingReferenceNo = pnr;
                ViewModel.LastName = lastName;
            }

            // Each grid gets its own recognizer, and each one focuses only its matching entry.
            var tabGestureRegconizer = new TapGestureRecognizer();
            tabGestureRegconizer.Tapped += (s, e) =>
            {
                entryRefNumber.Focus();
                return;
            };
            this.ReferenceNumberGrid.GestureRecognizers.Add(tabGestureRegconizer);

            var TicketNumberGestureRegconizer = new TapGestureRecognizer();
            TicketNumberGestureRegconizer.Tapped += (s, e) =>
            {
                entryTicketNumber.Focus();
                return;
            };
            this.TicketNumberGrid.GestureRecognizers.Add(TicketNumberGestureRegconizer);

            var LastNameGestureRegconizer = new TapGestureRecognizer();
            LastNameGestureRegconizer.Tapped += (s, e) =>
            {
                entyLastName.Focus();
                return;
            };
            this.LastNameGrid.GestureRecognizers.Add(LastNameGestureRegconizer);
        }

        protected override void OnAppearing()
        {
            ViewModel.PrepareCheckInAnyFlightViewModel();
        }

        private void BtnTogglePNR_OnClicked(object sender, System.EventArgs e)
        {
            // The active button gets #60AC5D, size 12 and the RobotoBold family, and the other
            // gets #757575, size 10 and its FontAttributes cleared; this handler and the ticket
            // handler mirror each other and must be changed together.
            btnTogglePNR.BorderColor = Color.FromHex("#60AC5D");
            btnTogglePNR.TextColor = Color.FromHex("#60AC5D");
            btnTogglePNR.FontSize = 12;
            btnTogglePNR.FontFamily = "RobotoBold";
            btnToggleTicket.FontSize = 10;
            btnToggleTicket.FontAttributes = FontAttributes.None;
            btnToggleTicket.BorderColor = Color.FromHex("#757575");
            btnToggleTicket.TextColor = Color.FromHex("#757575");
        }

        private void BtnToggleTicket_OnClicked(object sender, System.EventArgs e)
        {
            // Same styling as the PNR handler with the two buttons swapped.
            btnToggleTicket.BorderColor = Color.FromHex("#60AC5D");
            btnToggleTicket.TextColor = Color.FromHex("#60AC5D");
            btnToggleTicket.FontSize = 12;
            btnToggleTicket.FontFamily = "RobotoBold";
            btnTogglePNR.FontSize = 10;
            btnTogglePNR.FontAttributes = FontAttributes.None;
            btnTogglePNR.BorderColor = Color.FromHex("#757575");
            btnTogglePNR.TextColor = Color.FromHex("#757575");
        }

        
    }
    public partial class CheckInAnyFlightPageXaml : BaseContentPage<CheckInAnyFlightViewModel> { }
}
