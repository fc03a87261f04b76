/*
 * Sets up the page for buying, gifting and sharing miles by copying an optional eligibility
 * response into the view model. Each part of the response that is absent leaves the matching view
 * model value unchanged.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;
using Xamarin.Essentials;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyGiftShareMilesPage : BuyGiftShareMilesPageXaml
    {
        public BuyGiftShareMilesPage(LCREligibilityResponse eligibilityResponse)
        {
            InitializeComponent();
            // With a null response, every eligibility flag and text keeps the view model's current
            // value.
            if (eligibilityResponse != null)
            {
                // A missing BuyMile section or a null IsEligible both fall back to the existing
                // flag.
                ViewModel.IsBuyMileEligible = eligibilityResponse.BuyMile?.IsEligible ?? ViewModel.IsBuyMileEligible;
                ViewModel.IsGiftEligible = eligibilityResponse.GiftMile?.IsEligible ?? ViewModel.IsGiftEligible;
                ViewModel.IsTransferEligible = eligibilityResponse.TransferMile?.IsEligible ?? ViewModel.IsTransferEligible;
                ViewModel.LCEligibilityRes = eligibilityResponse;
                // Every "{0}" in the resource text becomes the maximum amount, so a MaximumAmount
                // of 5000 gives text containing "5000".
                ViewModel.ShareMilesWithFriendsAndFamilyText = eligibilityResponse.TransferMile == null ? ViewModel.ShareMilesWithFriendsAndFamilyText : DallaVex.Shared.Resources.ShareMilesWithFriendsAndFamily.Replace("{0}", eligibilityResponse.TransferMile.MaximumAmount.ToString());
                ViewModel.BuyMilesText = eligibilityResponse.BuyMile == null ? ViewModel.BuyMilesText : DallaVex.Shared.Resources.DontUnpackYourBagsBecauseYourShortOnMiles.Replace("{0}", eligibilityResponse.BuyMile.MaximumAmount.ToString());
            }
        }
    }
}
