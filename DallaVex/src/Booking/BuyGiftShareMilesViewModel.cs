/*
 * Backs a miles screen with bindable eligibility flags, display texts and an eligibility response,
 * plus two commands. Each property setter stores its value and then calls SetPropertyChanged. The
 * buy command takes a purchase-type string, picks the matching URL from LCEligibilityRes and
 * pushes a MilePurchaseWebView through the shared PageService instance. The terms command pushes a
 * terms page modally. LCEligibilityRes has to be assigned before the buy command runs, or the web
 * view gets no URL.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class BuyGiftShareMilesViewModel : BaseViewModel
    {
        /// <summary>
        /// All three eligibility flags start false, so bound options read as not eligible until a
        /// caller sets them.
        /// </summary>
        private bool _isBuyMileEligible = false;
        private bool _isGiftEligible = false;
        private bool _isTransferEligible = false;
        private string _shareMilesWithFriendsAndFamilyText;

        private string _buyMilesText;

        public ICommand BuyMilesCommand { get; set; }
        public ICommand OnTermsAndConditionsCommand { private set; get; }

        /// <summary>
        /// Private backing store for LCEligibilityRes; assigning it directly skips the change
        /// notification that the public setter raises.
        /// </summary>
        LCREligibilityResponse _lCEligibilityRes { get; set; }
        public LCREligibilityResponse LCEligibilityRes
        {
            set
            {
                _lCEligibilityRes = value;
                // Notification fires on every assignment, even when the new value equals the old
                // one.
                SetPropertyChanged();

            }
            get
            {
                return _lCEligibilityRes;
            }
        }
        public bool IsBuyMileEligible
        {
            set
            {
                _isBuyMileEligible = value;
                SetPropertyChanged();

            }
            get
            {
                return _isBuyMileEligible;
            }
        }
        public bool IsGiftEligible
        {
            set
            {
                _isGiftEligible = value;
                SetPropertyChanged();

            }
            get
            {
                return _isGiftEligible;
            }
        }
        public bool IsTransferEligible
        {
            set
            {
                _isTransferEligible = value;
                SetPropertyChanged();

            }
            get
            {
                return _isTransferEligible;
            }
        }

        public string ShareMilesWithFriendsAndFamilyText
        {
            set
            {
                _shareMilesWithFriendsAndFamilyText = value;
                SetPropertyChanged();

            }
            get
            {
                return _shareMilesWithFriendsAndFamilyText;
            }
        }
        public string BuyMilesText
        {
            set
            {
                _buyMilesText = value;
                SetPropertyChanged();

            }
            get
            {
                return _buyMilesText;
            }
        }


        public BuyGiftShareMilesViewModel()
        {
            // The command parameter is passed through as purchaseType, so a parameter of "GIFT"
            // opens the GiftMile URL.
            BuyMilesCommand = new Command<string>(async (string purchaseType) => await BuyMiles_Clicked(purchaseType));
            OnTermsAndConditionsCommand = new Command(async () => await TermsAndConditions_Tapped());
        }
        /// <summary>
        /// Maps a purchase type to one of three URLs on the eligibility response and pushes a web
        /// view for it.
        /// </summary>
        async Task BuyMiles_Clicked(string purchaseType)
        {
           
            try
            {
                // Only "BUY", "GIFT" and "TRANSFER" open a page; any other value does nothing.
                switch (purchaseType)
                {
                    // Matching is exact and case-sensitive, so "buy" matches no case and opens
                    // nothing.
                    case "BUY":
                        // When the eligibility response or its entry is missing, the web view is
                        // given a null URL.
                        await PageService.GetPageServiceInstance.OnPushAsync(new MilePurchaseWebView(LCEligibilityRes?.BuyMile?.URL));
                        break;
                    case "GIFT":
                        await PageService.GetPageServiceInstance.OnPushAsync(new MilePurchaseWebView(LCEligibilityRes?.GiftMile?.URL));
                        break;
                    case "TRANSFER":
                        await PageService.GetPageServiceInstance.OnPushAsync(new MilePurchaseWebView(LCEligibilityRes?.TransferMile?.URL));
                        break;
                }
            }
            catch (Exception ex1)
            {

                // Errors while opening the page are logged rather than shown to the user.
                Utility.ErrorLog(ex1, GetType().FullName + "." + GetType().Name);
            }


        }
        /// <summary>
        /// Runs from OnTermsAndConditionsCommand; unlike BuyMiles_Clicked it has no try/catch, so
        /// errors from the push are not logged here.
        /// </summary>
        async Task TermsAndConditions_Tapped()
        {
            // The terms page is shown modally, and its close button pops it.
            DallaVex.Booking.UI.Pages.User.SelroRiaTermsAndConditions selroRiaTermsAndConditions = new DallaVex.Booking.UI.Pages.User.SelroRiaTermsAndConditions();
            // The bar colour is set before the push so the page shows it from its first display.
            selroRiaTermsAndConditions.BarBackgroundColor = Color.White;
            await  PageService.GetPageServiceInstance.OnPushModalAsync(selroRiaTermsAndConditions);
           
        }
    }
}
