/*
 * Displays a caller-supplied list of flight detail view models. Each selection is cleared as soon
 * as it happens, so rows act as display-only and can be tapped again.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DallaVex.FlightStatus
{
    public partial class FlightStatusResultDetail : FlightStatusResultDetailXaml
    {
        public FlightStatusResultDetail(ObservableCollection<FlightDetailViewModel> selectedFlightDetailList)
        {
            InitializeComponent();
            FlightStatusListView.ItemsSource = selectedFlightDetailList;

            FlightStatusListView.ItemSelected += (source, eventArgs) =>
            {
                if (FlightStatusListView.SelectedItem != null)
                {
                    // Clearing the selection raises ItemSelected again. The null check ends that
                    // second call instead of looping.
                    FlightStatusListView.SelectedItem = null;
                }
            };
        }
    }
}
