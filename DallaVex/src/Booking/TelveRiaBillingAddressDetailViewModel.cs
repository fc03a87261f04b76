/*
 * Collects the billing address for a TelveRia payment. PrepareViewModelCommand fills the country
 * and phone-code pickers from two services. The view binds the text fields and sets CountryObj.
 * SubmitCommand runs Validate and toasts the first error, or it copies the address into
 * BillingAddress and calls OnBillingAddressSubmitted with this view model, so the receiver reads
 * the result from it.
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
    /// The billing address asked before paying through TelveRia; once the fields are valid it is
    /// copied into BillingAddress and handed back to the payment page through
    /// OnBillingAddressSubmitted.
    /// </summary>
    public class TelveRiaBillingAddressDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Both services are created along with the view model, and each wraps an API client built
        /// from Keys.MicroServiceUrl. countryService is a public writable field, so a caller can
        /// replace it before PrepareViewModel runs.
        /// </summary>
        public ICountryService countryService = new CountryService(new ApiCountryService(Keys.MicroServiceUrl));
        readonly ICountryPhoneCodeService countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService(Keys.MicroServiceUrl));

        public Action<TelveRiaBillingAddressDetailViewModel> OnBillingAddressSubmitted { get; set; }
        public PaymentProduct SelectedPaymentOption { get; set; }
        public BillingDataTelveRia BillingAddress { get; set; }
        public List<Country> CountryList { get; set; }
        public List<CountryPhoneCode> CountryCodeList { get; set; }
        public Country CountryObj { get; set; }
        public CountryPhoneCode CountryCodeObj { get; set; }

        string fullName, email, countryCode, phoneNumber, streetAddress, cityOfResidence, state, postalCode, country;

        /// <summary>
        /// ErrorMessageResourceName names a property on DallaVex.Shared.Resources that supplies the
        /// localised message. Email also gets the EmailAddress format rule.
        /// </summary>
        [Required(ErrorMessageResourceName = "FullNameIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string FullName { get => fullName; set => SetPropertyChanged(ref fullName, value); }

        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        [EmailAddress]
        public string Email { get => email; set => SetPropertyChanged(ref email, value); }

        /// <summary>
        /// CountryCode, State and PostalCode carry no validation attributes, so they may be left
        /// empty.
        /// </summary>
        public string CountryCode { get => countryCode; set => SetPropertyChanged(ref countryCode, value); }

        [Required(ErrorMessageResourceName = "PhoneNumberIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string PhoneNumber { get => phoneNumber; set => SetPropertyChanged(ref phoneNumber, value); }

        [Required(ErrorMessageResourceName = "StreetAddressIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string StreetAddress { get => streetAddress; set => SetPropertyChanged(ref streetAddress, value); }

        [Required(ErrorMessageResourceName = "CityIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string CityOfResidence { get => cityOfResidence; set => SetPropertyChanged(ref cityOfResidence, value); }

        public string State { get => state; set => SetPropertyChanged(ref state, value); }
        public string PostalCode { get => postalCode; set => SetPropertyChanged(ref postalCode, value); }

        [Required(ErrorMessageResourceName = "CountryIsRequired", ErrorMessageResourceType = typeof(DallaVex.Shared.Resources))]
        public string Country { get => country; set => SetPropertyChanged(ref country, value); }

        public ICommand PrepareViewModelCommand { get; }
        public ICommand SubmitCommand { get; }

        public TelveRiaBillingAddressDetailViewModel()
        {
            // The async lambda makes the command fire and forget. PrepareViewModel catches its own
            // errors, so nothing escapes the command.
            PrepareViewModelCommand = new Command(async () => await PrepareViewModel());
            SubmitCommand = new Command(Submit);
        }

        /// <summary>
        /// Loads the countries and phone codes the pickers offer, once.
        /// </summary>
        public async Task PrepareViewModel()
        {
            try
            {
                // A list is fetched only when it is null or empty. A null response stores an empty
                // list, so the next call fetches again instead of keeping an empty picker.
                if (CountryList == null || CountryList.Count == 0)
                {
                    var response = await countryService.GetCountriesAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    CountryList = response?.lstCountriesDetail ?? new List<Country>();
                }
                // Phone codes are checked separately, so a phone-code list that is already loaded
                // is kept even when the countries are fetched again.
                if (CountryCodeList == null || CountryCodeList.Count == 0)
                {
                    await PrepareCountryList();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        public async Task PrepareCountryList()
        {
            try
            {
                var response = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                CountryCodeList = response?.lstCountriesPhoneCode ?? new List<CountryPhoneCode>();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        void Submit()
        {
            try
            {
                // Validate and Errors come from BaseViewModel. On failure, only the first message
                // of the first invalid property is toasted and nothing is copied.
                if (!Validate())
                {
                    Errors[GetFirstInvalidPropertyName][0].ToToast(ToastNotificationType.Error);
                    return;
                }
                // An existing BillingAddress is reused, so any field not written below keeps the
                // value it already had.
                BillingAddress = BillingAddress ?? new BillingDataTelveRia();
                BillingAddress.fullName.Text = FullName;
                BillingAddress.street.Text = StreetAddress;
                BillingAddress.City.Text = CityOfResidence;
                BillingAddress.State.Text = State;
                BillingAddress.PostalCode.Text = PostalCode;
                // telveRiaCode is preferred, and Value is used when it is null. With no CountryObj
                // both reads give null, so CountryId becomes null.
                BillingAddress.CountryId = CountryObj?.telveRiaCode ?? CountryObj?.Value;
                // With no callback set, Submit ends without telling anyone.
                OnBillingAddressSubmitted?.Invoke(this);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
