/*
 * Shows a popup page for confirming a seat, filling its view model from the constructor's seat
 * code, price strings, exit-seat and has-price flags and a callback.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace DallaVex.Shared
{
    public partial class SeatConfirmationPopupPage : PopupPage
    {
        SeatConfirmationPopupViewModel ViewModel;
        public SeatConfirmationPopupPage(string seatCode, string actualPrice, string discountPrice, string savedAmount, Action<bool> action, bool isExitSeat = false, bool hasPrice = false)
        {
            // The same instance serves as binding context and field, and is fully populated before
            // InitializeComponent loads the XAML.
            BindingContext = ViewModel = new SeatConfirmationPopupViewModel();
            ViewModel.SeatNumber = seatCode;
            ViewModel.ActualPrice = actualPrice;
            ViewModel.DiscountPrice = discountPrice;
            // Only stored here; this page never invokes the callback.
            ViewModel.SeatSelectAction = action;
            ViewModel.SavedAmount = savedAmount;
            ViewModel.IsExitSeat = isExitSeat;
            ViewModel.HasPrice = hasPrice;
            InitializeComponent();
        }
    }
}
