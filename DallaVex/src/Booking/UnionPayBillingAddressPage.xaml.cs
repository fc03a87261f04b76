/*
 * Collects a UnionPay billing address and lets the user choose its country from a popup list. The
 * constructor passes the caller's callback, the email address and the payment option to the view
 * model before InitializeComponent and Initialize run. Initialize awaits PrepareViewModel and then
 * wires the country entry so that focusing it opens a picker filled from CountryList. The item
 * picked is written back to BillingCountry and SelectedCountry.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DallaVex.Booking
{
    public partial class UnionPayBillingAddressPage : UnionPayBillingAddressXaml
    {



        public UnionPayBillingAddressPage(string emailAddress, string paymentOption,
            Action<UnionPayBillingAddressViewModel> onBillingAddressSubmitted)
        {


            ViewModel.OnBillingAddressSubmitted = onBillingAddressSubmitted;
            // A null or empty emailAddress falls back to the first email of the first passenger on
            // the selected flight. It stays null if any step of that chain is missing.
            ViewModel.EmailAddress = string.IsNullOrEmpty(emailAddress) ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.
                PassengerDetails?.FirstOrDefault()?.passengerInfo?.emails?.FirstOrDefault() : emailAddress;
            ViewModel.PaymentOption = paymentOption;
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Because this is async void, the focus handler is attached only after PrepareViewModel
        /// completes, so focusing the field before then opens no picker.
        /// </summary>
        protected override async void Initialize()
        {
            base.Initialize();
            using (new HUD())
            {
                await ViewModel.PrepareViewModel();


                entyBillingCountry.Focused += async (sender, e) =>
                {
                    List<PopupDataPickerModel> items = new List<PopupDataPickerModel>();

                    // With no countries loaded, the field shows a toast instead of the picker.
                    if (ViewModel?.CountryList?.Count > 0)
                    {
                        foreach (Country d in ViewModel.CountryList)
                        {
                            items.Add(new PopupDataPickerModel()
                            {
                                Id = d.Id,
                                Name = d.Name,
                                Value = d.Value,
                                NameEN = d.NameEN
                            });
                        }
                        PopupDataPickerPage popupDataPickerPage = new PopupDataPickerPage(items, DallaVex.Shared.Resources.BillingCountry, (d) =>
                        {
                            // BillingCountry takes the picked item's Label, while SelectedCountry
                            // is rebuilt from its Id, Value, Name and NameEN.
                            ViewModel.BillingCountry = d.Label;
                            ViewModel.SelectedCountry = new Country()
                            { Id = d.Id, Value = d.Value, Name = d.Name, NameEN = d.NameEN };
                        }, false, false)
                        {
                            BarBackgroundColor = Color.White
                        };
                        await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);
                        // The field loses focus after the modal push, so a later focus raises
                        // Focused again and reopens the picker.
                        entyBillingCountry.Unfocus();
                    }

                    else
                        DallaVex.Shared.Resources.NoCountriesFound.ToToast();
                };
            }
        }

    }

    public class UnionPayBillingAddressXaml : BaseContentPage<UnionPayBillingAddressViewModel> { }
}
