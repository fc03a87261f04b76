/*
 * Code-behind for the bag-tracking page. The constructor sets the iOS tab icon and white bar text,
 * and mirrors the flight-number image when the flow direction is right-to-left. The date button
 * hands the choice of a departure date to a view model method chosen by platform.
 */
namespace DallaVex
{
    using System;
    using DallaVex.Shared;
    using DallaVex.Shared.Services;
    using DallaVex.Shared.UI.Templates;
    using Xamarin.Forms;

    public partial class BagTracking : BagTrackingXaml
    {
        public BagTracking()
        {

            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "bag_tracking.png";
                BarTextColor = Color.White;
            }
            // The two flow values are compared by name; on a match, a 180° Y rotation flips the
            // image horizontally.
            if (FlowDirectionFlow.ToString() == LanguageFlowDirction.RightToLeft.ToString())
            {
                imgFlightNumber.RotationY = 180;
            }
        }

        async void DepartureDateButton_Clicked(object source, EventArgs args)
        {
            // An async void handler has no caller to observe exceptions, so they are logged here
            // instead.
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    await ViewModel.GetFlightDateFromiOS().ConfigureAwait(false);
                }
                else
                {
                    await ViewModel.GetFlightDateFromAndroid(true);
                }
            }
            catch (Exception ex1)
            {
                Utility.ErrorLog(ex1, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
