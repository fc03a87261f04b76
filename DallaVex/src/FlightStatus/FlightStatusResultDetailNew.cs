using System.Collections.ObjectModel;

namespace DallaVex.FlightStatus
{
    /// <summary>
    /// The flight status detail page the result tabs and tracking page open: the detail list of
    /// FlightStatusResultDetail for the legs of the chosen flight.
    /// </summary>
    public class FlightStatusResultDetailNew : FlightStatusResultDetail
    {
        public FlightStatusResultDetailNew(ObservableCollection<FlightDetailViewModel> selectedFlightDetailList)
            : base(selectedFlightDetailList)
        {
        }
    }
}
