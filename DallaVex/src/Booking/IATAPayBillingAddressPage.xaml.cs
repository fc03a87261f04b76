/*
 * Builds a billing address form whose state lives in IATAPayBillingAddressViewModel. The
 * constructor fills in the submit callback, an email address and the payment option. It then runs
 * InitializeComponent and Initialize. Initialize awaits PrepareViewModel behind a HUD and only
 * afterwards wires the country entry. Focusing that entry opens a modal picker built from
 * CountryList. The chosen item is written back as BillingCountry text and a SelectedCountry
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DallaVex.Booking;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class IATAPayBillingAddressPage : IATAPayBillingAddressPageXaml
    {
        public IATAPayBillingAddressPage(string emailAddress, string paymentOption, Action<IATAPayBillingAddressViewModel> onBillingAddressSubmitted)
        {
            ViewModel.OnBillingAddressSubmitted = onBillingAddressSubmitted;
            // A null or empty argument falls back to the first email of the first passenger in the
            // shared booking state. If any link in that chain is missing, the result is null.
            ViewModel.EmailAddress = !string.IsNullOrEmpty(emailAddress) ? emailAddress : BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PassengerDetails?.FirstOrDefault()?.passengerInfo?.emails?.FirstOrDefault();
            ViewModel.PaymentOption = paymentOption;
            InitializeComponent();
            Initialize();
        }

        protected override async void Initialize()
        {
            base.Initialize();
            // The HUD is disposed once preparation finishes. Because the Focused handler is
            // attached only after this await, focusing the country entry earlier opens no picker.
            using (new HUD()) await ViewModel.PrepareViewModel();

            entyBillingCountry.Focused += async (sender, e) =>
            {
                List<PopupDataPickerModel> popupDataPickerModels = new List<PopupDataPickerModel>();
                if (ViewModel?.CountryList?.Count > 0)
                {
                    foreach (var item in ViewModel.CountryList)
                    {
                        // Each country is copied into a picker model, so the picker never holds
                        // the view model's own Country objects.
                        popupDataPickerModels.Add(new PopupDataPickerModel { Id = item.Id, Name = item.Name, Value = item.Value, NameEN = item.NameEN });
                    }

                    PopupDataPickerPage dataPickerPage = new PopupDataPickerPage(popupDataPickerModels, DallaVex.Shared.Resources.BillingCountry, (PopupDataPickerModel model) =>
                    {
                        ViewModel.BillingCountry = model.Label;
                        // A new Country is rebuilt from the picked item's fields rather than
                        // reusing an entry from CountryList.
                        ViewModel.SelectedCountry = new Shared.Country { Id = model.Id, Value = model.Value, Name = model.Name, NameEN = model.NameEN };
                    }, false, false);
                    dataPickerPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(dataPickerPage);
                    // Removing focus after the modal push lets a later tap raise Focused again and
                    // reopen the picker.
                    entyBillingCountry.Unfocus();
                }
                else
                {
                    // A null or empty CountryList only shows a warning, and the entry keeps its
                    // focus.
                    DallaVex.Shared.Resources.NoCountriesFound.ToToast(ToastNotificationType.Warning);
                }
            };
        }
    }

    public class IATAPayBillingAddressPageXaml : BaseContentPage<IATAPayBillingAddressViewModel>
    {
        public IATAPayBillingAddressPageXaml() : base()
        {
        }
    }
}
