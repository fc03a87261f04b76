using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// The flights of one leg of a multi-city search: the same search as the one-way and return
    /// page, with every leg asked, listing the leg at MultiCityCurrentFlightIndex.
    /// </summary>
    public class MultiCityFlightAvailabilityViewModel : AvailableFlightViewModel
    {
        public int MultiCityCurrentFlightIndex { get; set; }

        /// <summary>
        /// The shared flight details remember which leg is being chosen.
        /// </summary>
        public void PrepareViewModel()
        {
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCityCurrentFlightIndex = MultiCityCurrentFlightIndex;
        }

        protected override int LegIndex(bool isReturn) => MultiCityCurrentFlightIndex;
    }
}
