/*
 * Opens the promo-code page with an existing code already in its view model, together with a
 * string callback stored on that view model; both are set before InitializeComponent loads the
 * XAML.
 */
using DallaVex.Booking;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    // [XamlFilePath("UI\\Pages\\Booking\\PromoCodePage.xaml")] (XamlG writes this attribute)
    public partial class PromoCodePage : PromoCodeXaml
    {
        public PromoCodePage(string promoCode, Action<string> onPromoCodeSubmitted)
        {
            ViewModel.OnPromoCodeSubmitted = onPromoCodeSubmitted;
            ViewModel.PromoCode = promoCode;
            InitializeComponent();
        }
    }
    
    public class PromoCodeXaml : DallaVex.Shared.BaseContentPage<PromoCodeViewModel>{}
}
