/*
 * Collects a billing e-mail address and country, loads the countries for the picker, and on a
 * valid submit passes the concrete view model to a callback. The self-referencing type parameter
 * lets the callback receive the IATAPay or UnionPay subclass itself. Submit casts this to
 * TViewModel, which works because each subclass passes itself as the argument. If submit finds an
 * invalid field, it shows one error as a toast and never reaches the callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The billing e-mail and country asked before paying by IATAPay or UnionPay; once both are valid the
    /// view model goes back to the payment page through OnBillingAddressSubmitted.
    /// </summary>
    public class BillingAddressViewModel<TViewModel> : BaseViewModel where TViewModel : BillingAddressViewModel<TViewModel>
    {
        /// <summary>
        /// Set by the caller before submit. If it is left null, a valid submit does nothing.
        /// </summary>
        public Action<TViewModel> OnBillingAddressSubmitted { get; set; }

        public string PaymentOption { get; set; }

        string emailAddress;
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        [EmailAddress]
        public string EmailAddress
        {
            get => emailAddress;
            set { SetPropertyChanged(ref emailAddress, value, nameof(EmailAddress)); }
        }

        string billingCountry;
        [Required(ErrorMessageResourceName = "CountryIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string BillingCountry
        {
            get => billingCountry;
            set { SetPropertyChanged(ref billingCountry, value, nameof(BillingCountry)); }
        }

        public Country SelectedCountry { get; set; }

        /// <summary>
        /// Starts empty so the picker never binds to null. PrepareViewModel replaces the whole list
        /// rather than adding to it.
        /// </summary>
        public List<Country> CountryList { get; private set; } = new List<Country>();

        public ICommand SubmitCommand { get; }

        public BillingAddressViewModel()
        {
            SubmitCommand = new Command(Submit);
        }

        /// <summary>
        /// Loads the countries offered in the billing-country picker.
        /// </summary>
        public async Task PrepareViewModel()
        {
            try
            {
                // A new service is built for every call. A null answer or a null country list
                // keeps the list that was already there.
                var response = await new CountryService(new ApiCountryService(Keys.MicroServiceUrl)).GetCountriesAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                if (response?.lstCountriesDetail != null)
                    CountryList = response.lstCountriesDetail;
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so CountryList stays as it was.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        void Submit()
        {
            try
            {
                // Only the first message of the first invalid property is shown, so a user with
                // both fields wrong sees one error at a time.
                if (!Validate())
                {
                    Errors[GetFirstInvalidPropertyName][0].ToToast(ToastNotificationType.Error);
                    return;
                }
                // The cast is valid because each subclass names itself as TViewModel.
                OnBillingAddressSubmitted?.Invoke((TViewModel)this);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }

    public class IATAPayBillingAddressViewModel : BillingAddressViewModel<IATAPayBillingAddressViewModel> { }

    public class UnionPayBillingAddressViewModel : BillingAddressViewModel<UnionPayBillingAddressViewModel> { }
}
