namespace DallaVex
{
    /// <summary>
    /// Where a tracked bag is now: summary of the tag's latest status; the button opens the full
    /// journey.
    /// </summary>
    public partial class BagTrackingStatus : BagTrackingStatusXaml
    {
        public BagTrackingStatus(BagTrackResponse bagTrackResponse)
        {
            InitializeComponent();
            ViewModel.BagTrackingRes = bagTrackResponse;
            ViewModel.Initialize();
        }
    }
}
