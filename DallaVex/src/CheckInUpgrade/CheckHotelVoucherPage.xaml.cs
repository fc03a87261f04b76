/*
 * Hosts the hotel voucher screen. The constructor loads the XAML, prepares the view model, sets
 * the localised title and sets a tab icon on iOS only. Tapping a flight row hands that flight to
 * the view model and runs its selection command, and the tap gesture reveals addTripStack and
 * focuses the reference entry.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public partial class CheckHotelVoucherPage : CheckHotelVoucherPageXmal
    {
        public CheckHotelVoucherPage()
        {
            InitializeComponent();
            Initialize();
            Title = DallaVex.Shared.Resources.FeelAddisTitle;
            if (Device.RuntimePlatform == "iOS")
            {
                this.IconImageSource = "stopover.png";
            }
            
        }

        protected override void Initialize()
        {
            ViewModel.PerpareViewModel();
        }

        private void ItemTapped_Clicked(object sender, ItemTappedEventArgs e)
        {
            // An item that is not a HotelVoucherFlightDetail becomes null through the as cast, and
            // the command still runs.
            ViewModel.SelectedFlightDetail = e.Item as HotelVoucherFlightDetail;
            (sender as ListView).SelectedItem = null;
            // Clearing SelectedItem just above keeps the tapped row from staying highlighted, so
            // the same row can be tapped again.
            ViewModel.OnSelectedFlightCommand.Execute(null);
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            addTripStack.IsVisible = true;
            entryRefNumber.Focus();
        }
    }

    public partial class CheckHotelVoucherPageXmal : BaseContentPage<CheckHotelVoucherViewModel> { }
}
