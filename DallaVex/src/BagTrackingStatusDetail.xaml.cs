namespace DallaVex
{
    /// <summary>
    /// The whole journey of a tracked bag, one row a station, with airport names once the airport
    /// list has loaded.
    /// </summary>
    public partial class BagTrackingStatusDetail : BagTrackingStatusDetailXaml
    {
        public BagTrackingStatusDetail(BagTrackResponse bagTrackResponse)
        {
            InitializeComponent();
            ViewModel.BagTrackingRes = bagTrackResponse;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ViewModel.GetAllAirportList();
        }
    }
}
