using System;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Billing address for a Cellulant payment: the billing form of UnionPayBillingAddressPage
    /// (email and country); on submit it answers with the Cellulant option chosen on the payment
    /// page, for the Cellulant purchase.
    /// </summary>
    public class CellulantBillingAddressPage : UnionPayBillingAddressPage
    {
        public CellulantBillingAddressPage(string emailAddress, string paymentCode, string selectedPaymentInfo, Action<CellulantBillingAddressViewModel> onBillingAddressSubmitted)
            : base(emailAddress, paymentCode, billingAddress => onBillingAddressSubmitted?.Invoke(billingAddress == null ? null : new CellulantBillingAddressViewModel
            {
                Email = billingAddress.EmailAddress,
                CountryCodeObj = billingAddress.SelectedCountry,
                SelectedPaymentOption = selectedPaymentInfo,
                PaymentName = billingAddress.PaymentOption
            }))
        {
        }
    }

    /// <summary>
    /// What the Cellulant billing page answers: the email, the country and the chosen option.
    /// </summary>
    public class CellulantBillingAddressViewModel
    {
        public string Email { get; set; }
        public Country CountryCodeObj { get; set; }
        public string SelectedPaymentOption { get; set; }
        public string PaymentName { get; set; }
    }
}
