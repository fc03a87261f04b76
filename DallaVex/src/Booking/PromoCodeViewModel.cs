/*
 * Keeps the promo code the user types. On submit it passes the trimmed code to the callback the
 * opener set, then pops the page through the shared page service.
 */
using System;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Behind PromoCodePage: holds the code typed and hands it to the caller's callback on submit.
    /// </summary>
    public class PromoCodeViewModel : BaseViewModel
    {
        string promoCode;
        public string PromoCode
        {
            get => promoCode;
            set => SetPropertyChanged(ref promoCode, value, nameof(PromoCode));
        }

        public Action<string> OnPromoCodeSubmitted { get; set; }

        public ICommand SubmitCommand { get; }

        public PromoCodeViewModel()
        {
            SubmitCommand = new Command(async () =>
            {
                try
                {
                    // The callback runs before the pop, while this page is still on the stack. A
                    // null code stays null through ?.Trim(), and an unset callback is skipped.
                    OnPromoCodeSubmitted?.Invoke(PromoCode?.Trim());
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }
                catch (Exception ex)
                {
                    // Failures from the callback or the pop are logged here and not rethrown.
                    Utility.ErrorLog(ex, "PromoCodeViewModel.Submit");
                }
            });
        }
    }
}
