/*
 * Backs a payment form holding email, country, phone number and country code, each validated on
 * every set. One command loads the country and phone-code lists from their services. The other
 * checks connectivity, trims the fields, validates them and scrolls to the first invalid one.
 */
using DallaVex.Shared;
using DallaVex.Shared.Interface.mPoint;
using Fusillade;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Droid.ViewModel
{
    public class mPointPaymentViewModel : BaseViewModel
    {
        public mPointAppConstants mPointAppConstant;
        public PaymentConfig paymentConfig;
        private ICountryService countryService;
        private ICountryPhoneCodeService countryPhoneCodeService;
        #region "Properties Level"
        /// <summary>
        /// IsBusy and IsNotBusy are separate fields, not derived from each other, so anyone who
        /// sets one must also set the other to keep them opposite.
        /// </summary>
        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                SetPropertyChanged(nameof(IsBusy));
            }
        }

        private bool _isNotBusy;
        public bool IsNotBusy
        {
            get { return _isNotBusy; }
            set
            {
                _isNotBusy = value;
                SetPropertyChanged(nameof(IsNotBusy));
            }
        }

        private string email;
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                // The value is stored and notified first, then validated. PhoneNumber below
                // validates before raising its change instead.
                SetPropertyChanged(ref email, value);
                ValidateProperty(value);
            }
        }

        private string country;
        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                SetPropertyChanged(ref country, value);
                ValidateProperty(value);
            }
        }

        private string phoneNumber;
        public string PhoneNumber
        {
            get
            {
                return phoneNumber;
            }
            set
            {
                phoneNumber = value;
                ValidateProperty(value);
                SetPropertyChanged(nameof(PhoneNumber));
            }
        }

        private string countryCode;
        public string CountryCode
        {
            get
            {
                return countryCode;
            }
            set
            {
                SetPropertyChanged(ref countryCode, value);
                ValidateProperty(value);
            }
        }
        #endregion
        public ICommand mPointPaymentPrepare { get; private set; }
        public ICommand ContinuePaymentSubmitButtonCommand { get; set; }

        public CountryPhoneCode CountryCodeObj { get; set; }
        public List<CountryPhoneCode> CountryCodeList { get; set; }

        public Country CountryObj { get; set; }
        public List<Country> CountryList { get; set; }

        public mPointPaymentViewModel()
        {
            IsBusy = true;
            IsNotBusy = false;
            // Both commands ignore their parameter and only await the matching async method.
            this.mPointPaymentPrepare = new Command(async (vm) => await mPointPaymentPrepareAsync());
            this.ContinuePaymentSubmitButtonCommand = new Command(async (s) => await ContinuePaymentSubmitAsync());
            // Each service is built once per view model around its API implementation.
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService());
            countryService = new CountryService(new ApiCountryService());
        }
        #region Task

        public async Task ContinuePaymentSubmitAsync()
        {
            // When offline, the network message is shown and the method returns before trimming,
            // so the fields stay as typed.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage(); return;
            }
            // Trimming goes through the setters, so each field is validated again and notified,
            // while a null field stays null.
            Email = Email?.Trim();
            Country = Country?.Trim();
            PhoneNumber = PhoneNumber?.Trim();
            CountryCode = CountryCode?.Trim();
            // The Busy scope is disposed on every exit from this block, including the early return
            // on errors.
            using (new BaseViewModel.Busy(this))
            {
                Validate();
                if (HasErrors)
                {
                    // Only the first invalid property is scrolled to, and submission stops there.
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }

                using (new HUD())
                {

                    return;
                }
            }

        }

        public async Task mPointPaymentPrepareAsync()
        {
            CountriesResponse countriesListResponse;
            // Countries load first, then phone codes, one after the other. An exception from
            // either call ends the method and leaves the second list unloaded.
            countriesListResponse = await countryService.GetCountriesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (countriesListResponse != null)
            {
                // The list is replaced, not merged, by a copy of the response's collection. A null
                // response keeps the previous list.
                CountryList = new List<Country>(countriesListResponse.lstCountriesDetail);
            }



            CountryPhoneCodesResponse countryPhoneCode;
            countryPhoneCode = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (countryPhoneCode != null)
            {
                CountryCodeList = new List<CountryPhoneCode>(countryPhoneCode.lstCountriesPhoneCode);
            }
        }
        #endregion
    }
}
