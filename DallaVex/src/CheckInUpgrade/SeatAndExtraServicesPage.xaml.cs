using DallaVex.CheckIn;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Seats and extra services of check-in, from the ancillary offer just fetched; continuing
    /// goes to the passengers' documents.
    /// </summary>
    public partial class SeatAndExtraServicesPage : SeatAndExtraServicesPageXaml
    {
        /// <summary>
        /// The seat block flag is kept for the seat step; the extras button shows only when the
        /// offer holds something.
        /// </summary>
        public bool IsSeatBlockEnabled { get; }

        public SeatAndExtraServicesPage(AncillaryOfferResponse ancillaryOfferResponse, bool isSeatBlockEnabled)
        {
            ViewModel.AncillaryOfferResponse = ancillaryOfferResponse ?? new AncillaryOfferResponse();
            ViewModel.AncillaryGroups = ViewModel.AncillaryOfferResponse.ancillaryGroups;
            ViewModel.IsAncillaryAvailable = ViewModel.AncillaryOfferResponse.ancillaries?.Count > 0;
            IsSeatBlockEnabled = isSeatBlockEnabled;
            InitializeComponent();
        }
    }

    public partial class SeatAndExtraServicesPageXaml : BaseContentPage<SeatAndExtraServicesViewModel> { }
}
