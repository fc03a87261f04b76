/*
 * Collects a billing address for a chosen payment option and returns it through a callback held by
 * the view model. The constructor seeds the view model with email, payment option and callback,
 * runs its preparation command, sets an empty billing record, loads the XAML, then copies any
 * earlier entry field by field. Initialize prepares the view model under a progress HUD and wires
 * the country and phone-code entries so that focusing either opens a modal picker. Lists load
 * lazily when empty, and a pick writes both a display string and a matching object back to the
 * view model.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public partial class TelveRiaBillingAddressPage : TelveRiaBillingAddressPageXaml
    {
        /// <summary>
        /// prevBillingAddressVM may be null on a first open; onBillingAddressSubmitted is stored on
        /// the view model.
        /// </summary>
        public TelveRiaBillingAddressPage(string emailAddress, PaymentProduct paymentOption,TelveRiaBillingAddressDetailViewModel prevBillingAddressVM, Action<TelveRiaBillingAddressDetailViewModel> onBillingAddressSubmitted)
        {
            this.ViewModel.OnBillingAddressSubmitted = onBillingAddressSubmitted;
            this.ViewModel.Email = emailAddress;
            this.ViewModel.SelectedPaymentOption = paymentOption;
            this.ViewModel.PrepareViewModelCommand.Execute(null);
            // A fresh BillingDataTelveRia is set on every open, so the prefill below copies
            // single fields and never reuses the earlier object.
            this.ViewModel.BillingAddress = new BillingDataTelveRia();
            InitializeComponent();

            // Earlier values override the ones set above, Email included, so a reopened page shows
            // the earlier email rather than emailAddress.
            if (prevBillingAddressVM is not null)
            {
                ViewModel.CountryObj = prevBillingAddressVM.CountryObj;
                ViewModel.CountryCodeObj = prevBillingAddressVM.CountryCodeObj;
                ViewModel.CityOfResidence = prevBillingAddressVM.CityOfResidence;
                ViewModel.State = prevBillingAddressVM.State;
                ViewModel.FullName = prevBillingAddressVM.FullName;
                ViewModel.PostalCode = prevBillingAddressVM.PostalCode;
                ViewModel.StreetAddress = prevBillingAddressVM.StreetAddress;
                ViewModel.Email = prevBillingAddressVM.Email;
                ViewModel.Country = prevBillingAddressVM.Country;
                ViewModel.PhoneNumber = prevBillingAddressVM.PhoneNumber;
                ViewModel.CountryCode = prevBillingAddressVM.CountryCode;
            }
            
            // Runs last, after the fields are filled, so the view model's preparation and the
            // entry handlers see the final state.
            Initialize();
        }

        protected override async void Initialize()
        {
            base.Initialize();
            // The HUD is disposed when the using block ends, which follows the awaited
            // PrepareViewModel and the handler wiring.
            using (new HUD())
            {
                await this.ViewModel.PrepareViewModel();
                // Handlers are attached only after PrepareViewModel completes, so a focus before
                // then opens no picker.
                entCountry.Focused += async (object sender, FocusEventArgs e) =>
                {
                    // Focus is used as a tap: the entry gives it up at once, so each new focus
                    // raises this handler again and reopens the picker.
                    entCountry.Unfocus();

                    var modalPopupPageItemsList = new List<PopupDataPickerModel>();
                   
                    // Countries are fetched only when the list is null or empty; an empty or
                    // missing response stores an empty list, so the picker opens with no items and
                    // the next focus tries the fetch again.
                    if (this.ViewModel.CountryList == null || this.ViewModel.CountryList.Count == 0)
                    {
                        var response = await this.ViewModel.countryService.GetCountriesAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                        if (response?.lstCountriesDetail != null && response != null && response.lstCountriesDetail?.Count > 0)
                        {
                            this.ViewModel.CountryList = new List<Country>(response.lstCountriesDetail);
                            
                        }
                        else
                        {
                            this.ViewModel.CountryList = new List<Country>();
                    
                        }
                    }

                    // Each country maps to one picker item, carrying telveRiaCode so it survives
                    // the round trip through the picker.
                    foreach (Country country in this.ViewModel.CountryList)
                    {
                        modalPopupPageItemsList.Add(new PopupDataPickerModel() { Id = country.Id, Name = country.Name, Value = country.Value, NameEN = country.NameEN, telveRiaCode = country.telveRiaCode });
                    }

                    var modalPopupCountry = new PopupDataPickerPage(modalPopupPageItemsList, DallaVex.Shared.Resources.Country, (PopupDataPickerModel isSelectedPopupDataPickerModel) =>
                    {
                        // Country shows the picked Label, while CountryObj carries the fields,
                        // telveRiaCode among them, that are used beyond the display.
                        this.ViewModel.Country = isSelectedPopupDataPickerModel.Label;
                        this.ViewModel.CountryObj = new Country() { Id = isSelectedPopupDataPickerModel.Id, Value = isSelectedPopupDataPickerModel.Value, Name = isSelectedPopupDataPickerModel.Name, NameEN = isSelectedPopupDataPickerModel.NameEN, telveRiaCode = isSelectedPopupDataPickerModel.telveRiaCode };
                    });
                    modalPopupCountry.BarBackgroundColor = Color.White;
                    
                    await PageService.GetPageServiceInstance.OnPushModalAsync(modalPopupCountry);
                    
                };

                // Same tap-style focus handling as the country entry, but for the dialling code.
                etyCountryCode.Focused += async (object sender, FocusEventArgs e) =>
                {
                    etyCountryCode.Unfocus();
                    var modalPopupPageItemsList = new List<PopupDataPickerModel>();
                    // PrepareCountryList is awaited when the code list is null or empty; the check
                    // below lets the picker still open, with no items, if the list stays empty.
                    if (this.ViewModel?.CountryCodeList == null || this.ViewModel?.CountryCodeList?.Count == 0)
                    {
                        await this.ViewModel.PrepareCountryList();
                    }

                    if ( this.ViewModel?.CountryCodeList?.Count > 0)
                    {
                        foreach (CountryPhoneCode country in this.ViewModel.CountryCodeList)
                        {
                            modalPopupPageItemsList.Add(new PopupDataPickerModel() { Id = country.Id, Name = country.Name, Value = country.Value, NameEN = country.NameEN});
                        }

                    }

                    var modalPopupCountry = new PopupDataPickerPage(modalPopupPageItemsList, DallaVex.Shared.Resources.CountryCode, (PopupDataPickerModel isSelectedPopupDataPickerModel) =>
                    {
                        // Example: a picked Value of 44 gives CountryCode "+44", while
                        // CountryCodeObj keeps the raw Value and, unlike the country pick, no
                        // telveRiaCode.
                        this.ViewModel.CountryCode = $"+{isSelectedPopupDataPickerModel.Value}";
                        this.ViewModel.CountryCodeObj = new CountryPhoneCode() { Id = isSelectedPopupDataPickerModel.Id, Value = isSelectedPopupDataPickerModel.Value, Name = isSelectedPopupDataPickerModel.Name, NameEN = isSelectedPopupDataPickerModel.NameEN };
                    });
                    modalPopupCountry.BarBackgroundColor = Color.White;

                    // The picker is pushed modally; its selection callback updates the view model.
                    await PageService.GetPageServiceInstance.OnPushModalAsync(modalPopupCountry);

                };
            }
        }
    }

    /// <summary>
    /// Non-generic base that fixes BaseContentPage to the billing view model; the page above takes
    /// its ViewModel from it.
    /// </summary>
    public class TelveRiaBillingAddressPageXaml : BaseContentPage<TelveRiaBillingAddressDetailViewModel>
    {
        public TelveRiaBillingAddressPageXaml()
        {
        }
    }
}
