/*
 * Binds a page to its own SFTAPageViewModel and gives that view model the callback that receives
 * an SFTARequest when a promo code is applied.
 */
using System;

using DallaVex.Shared;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class SFTAPage : ContentPage
    {
        SFTAPageViewModel ViewModel = new SFTAPageViewModel();
        public SFTAPage(Action<SFTARequest> onPromoCodeApplied)
        {
			InitializeComponent();
            BindingContext = ViewModel;
            ViewModel.OnPromoCodeApplied = onPromoCodeApplied;
        }
    }
}
