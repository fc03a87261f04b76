using System;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The passengers of a booking who qualify for a transit hotel or eVisa, for the flight chosen
    /// on the voucher page; the button asks for the voucher.
    /// </summary>
    public partial class HotelEligibilePassengerListPage : HotelEligibilePassengerListPageXaml
    {
        bool prepared;

        public HotelEligibilePassengerListPage(HotelVoucherFlightDetail hotelVoucherFlightDetail, string bookingReferenceNo)
        {
            ViewModel.HotelVoucherFlightDetail = hotelVoucherFlightDetail;
            ViewModel.BookingReferenceNo = bookingReferenceNo;
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (prepared)
                return;
            prepared = true;
            try
            {
                using (new HUD())
                {
                    await ViewModel.PrepareViewModel();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }

    public partial class HotelEligibilePassengerListPageXaml : BaseContentPage<HotelEligibilePassengerViewModel> { }
}
