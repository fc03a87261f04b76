// MPointPaymentDetailPage, pushed by MainActivity and mPointActivity (DisplayCards): the payment contact screen over
// mPointPaymentViewModel (email, country, country code, phone).
using DallaVex.Droid.ViewModel;
using DallaVex.Shared;
using DallaVex.Shared.Interface.mPoint;
using System;
using Xamarin.Forms;

namespace DallaVex.Droid.Views
{
    public partial class MPointPaymentDetailPage : ContentPage
    {
        /// <summary>
        /// This is the same object as BindingContext, so values set on it reach the bound XAML
        /// fields.
        /// </summary>
        private mPointPaymentViewModel ViewModel;

        public MPointPaymentDetailPage(PaymentConfig paymentConfig, mPointAppConstants mPointAppConstant)
        {
            InitializeComponent();
            BindingContext = ViewModel = new mPointPaymentViewModel();
            ViewModel.paymentConfig = paymentConfig;
            ViewModel.mPointAppConstant = mPointAppConstant;

            // The null-conditional reads allow a null config or null constants: the title and
            // booking reference then stay empty, and the amount label shows only a single space.
            Title = paymentConfig?.PaymentName;
            lblBookingRef.Text = mPointAppConstant?.PNR?.ToUpper();
            lblAmount.Text = mPointAppConstant?.TotalAmountForDisplay + " " + mPointAppConstant?.TotalAmountCurrency;
            // The contact fields start from the values on the constants.
            ViewModel.Email = mPointAppConstant?.Email;
            ViewModel.PhoneNumber = mPointAppConstant?.Mobile;
            ViewModel.Country = mPointAppConstant?.CountryName;
            ViewModel.CountryCode = mPointAppConstant?.CountryPhoneCode;
        }

        /// <summary>
        /// This runs every time the page appears, so the prepare call and the picker lists are
        /// refreshed whenever the page comes back. Because the method is async void, failures can
        /// only be logged in the catch.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                await ViewModel.mPointPaymentPrepareAsync();
                pkrCountry.ItemsSource = ViewModel.CountryList;
                pkrCountryCode.ItemsSource = ViewModel.CountryCodeList;
                // The busy flags are reset only after a successful prepare; if it throws, they
                // keep whatever values they had.
                ViewModel.IsBusy = false;
                ViewModel.IsNotBusy = true;
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, GetType().FullName + "." + GetType().Name);
            }
        }

        private void OnCountrySelected(object sender, EventArgs e)
        {
            // The pattern check skips a null or unexpected selection and leaves the view model
            // unchanged.
            if (pkrCountry.SelectedItem is Country country)
            {
                ViewModel.Country = country.Name;
            }
        }

        private void OnCountryCodeSelected(object sender, EventArgs e)
        {
            if (pkrCountryCode.SelectedItem is CountryPhoneCode code)
            {
                ViewModel.CountryCode = code.Value;
            }
        }
    }
}
