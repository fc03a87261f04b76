/*
 * Shows passengers built from hotel and e-visa responses: the constructor loads the XAML, has the
 * view model prepare PassengerList from a non-empty response list, and binds the list view to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public partial class AddToWalletHotelVoucherpage : AddToWalletHotelVoucherpageXaml
    {
        public AddToWalletHotelVoucherpage(List<HotelandEvisaResponse> hotelAndEvisaRespose)
        {
            InitializeComponent();
            // For a null or empty list, preparation is skipped and the list view binds to whatever
            // PassengerList already holds.
            if (hotelAndEvisaRespose != null && hotelAndEvisaRespose?.Count > 0)
            {
                ViewModel.PreparePassengerList(hotelAndEvisaRespose);
            }

            List.ItemsSource = ViewModel.PassengerList;
        }
    }

    public partial class AddToWalletHotelVoucherpageXaml : BaseContentPage<AddToWalletHotelVoucherViewModel> { }
}
