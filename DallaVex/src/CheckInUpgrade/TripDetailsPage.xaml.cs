/*
 * Shows the selected outbound and return flights for a trip. Once the XAML is built, the view
 * model's command fills the flight details, and the list clears every selection right away.
 */
using DallaVex.Shared;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.CheckInUpgrade {
    public partial class TripDetailsPage : TripDetailsXaml {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TripDetailsPage"/> class.
        /// </summary>
        public TripDetailsPage () {

            InitializeComponent ();
            // Runs after InitializeComponent so the bound list already exists, with no parameter.
            ViewModel.PrepareOutboundAndReturnFlightDetailCommand.Execute (null);

            selectedflightListListView.ItemSelected += (sender, args) => {
                if (args.SelectedItem != null) {
                    if (args.SelectedItem is SelectedFlightDetailViewModel flightItem) {
                        // Clearing the selection fires ItemSelected again with null, which the
                        // null check skips.
                        selectedflightListListView.SelectedItem = null;
                    }
                }
            };
        }

    }

    public class TripDetailsXaml : BaseContentPage<TripDetailsViewModel> { }
}
