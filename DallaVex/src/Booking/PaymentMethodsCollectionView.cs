using System.Collections.Generic;
using System.Linq;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The booking's payment options as a list (opened modally from the payment page). Choosing
    /// one selects it on the payment view model and closes the list; the payment page's continue
    /// button then pays with it.
    /// </summary>
    public class PaymentMethodsCollectionView : ContentPage
    {
        public PaymentViewModel ViewModel { get; set; }

        public PaymentMethodsCollectionView(List<PaymentProduct> paymentOptions)
        {
            Title = DallaVex.Shared.Resources.SelectPaymentOptions;
            var options = paymentOptions.Where(p => !string.IsNullOrEmpty(p?.paymentInfo?.paymentCode)).ToList();
            var optionList = new ListView
            {
                AutomationId = "PaymentOptionList",
                ItemsSource = options.Select(p => ViewModel?.GetPaymentOptionText(p.paymentInfo.paymentCode, p.paymentInfo.afopDetails) ?? p.paymentInfo.paymentCode).ToList()
            };
            optionList.ItemTapped += async (sender, e) =>
            {
                var index = e.ItemIndex;
                if (index < 0 || index >= options.Count || ViewModel == null)
                {
                    return;
                }
                ViewModel.SelectedPaymentOption = options[index];
                ViewModel.SelectedPaymentCode = options[index].paymentInfo.paymentCode;
                ViewModel.IsPaymentOptionSelected = true;
                await PageService.GetPageServiceInstance.OnPopModalAsync();
            };
            Appearing += (sender, e) =>
            {
                if (ViewModel != null)
                {
                    optionList.ItemsSource = options.Select(p => ViewModel.GetPaymentOptionText(p.paymentInfo.paymentCode, p.paymentInfo.afopDetails)).ToList();
                }
            };
            Content = optionList;
        }
    }
}
