/*
 * Shows the details of one booked flight leg. The constructor stores the booking identifiers and
 * direction on the view model and sets the title. Initialize then builds the XAML and awaits the
 * view model's detail load behind a HUD. Row selections are cleared as soon as they happen, and
 * expand/collapse clicks are passed to a view-model command.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class MyReservationOutboundAndReturnDetailPage : MyReservationOutboundAndReturnDetailPageXaml
    {
        

         public MyReservationOutboundAndReturnDetailPage(FlightDirection flightDirection,string pnr,string rph)
        {


            this.ViewModel.PNR = pnr;
            this.ViewModel.RPH = rph;

            // Outbound and Return each get their own title; any other direction falls back to the
            // generic flight-details title.
            if (flightDirection == FlightDirection.Outbound)
                Title = Shared.Resources.OutBoundFlightDetails;
            else if (flightDirection == FlightDirection.Return)
                Title = Shared.Resources.ReturnFlightDetails;
            else
                Title = Shared.Resources.FlightDetails;

            this.ViewModel.FlightDirection = flightDirection;
            // This must run before the ItemSelected subscription below, because
            // InitializeComponent inside it creates selectedflightListListView. Initialize is
            // async void, so the constructor carries on at its first await while the load may
            // still be running.
            this.Initialize();


            selectedflightListListView.ItemSelected += (sender, args) =>
            {
                if (args.SelectedItem != null && args.SelectedItem is SelectedFlightDetailViewModel)
                {
                    // Clearing the selection raises ItemSelected again with a null item, which the
                    // null check ignores, so a row never stays selected.
                    selectedflightListListView.SelectedItem = null;
                    return;
                }

            };
        }

     

        protected override async void Initialize()
        {
            InitializeComponent();

            // The HUD is disposed only after the load completes or throws.
            using (var hud = new HUD())
            {
                await ViewModel.PrepareOutboundAndReturnFlightDetail();
            }
            
        }

        private void ExpandOrCollapseButton_Clicked(object sender, System.EventArgs e)
        {
            this.ViewModel.CollapseAndExpandSelectedCommand.Execute(((Button)sender).CommandParameter);
        }

        private void ebp(object sender, SelectedItemChangedEventArgs args)
        {
            // This follows the same rule as the handler attached in the constructor.
            if (args.SelectedItem != null && args.SelectedItem is SelectedFlightDetailViewModel)
            {
                selectedflightListListView.SelectedItem = null;
                return;
            }

        }
    }

    public class MyReservationOutboundAndReturnDetailPageXaml : Shared.BaseContentPage<MyReservationOutboundAndReturnDetailViewModel>
    {
    }


}
