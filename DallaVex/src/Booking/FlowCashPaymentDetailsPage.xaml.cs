/*
 * Code-behind for a cash payment-details page. Each constructor first copies its arguments into
 * the view model and then calls Initialize. Initialize builds the XAML, relabels the confirm
 * button for exchange flights, and prepares the view model under a HUD. The IsViewModelInitialized
 * flag limits that preparation to one run per view model. The country-code entry becomes a
 * launcher: focusing it opens a modal picker filled from the view model's country list. The chosen
 * item is written back as a "+"-prefixed code and a CountryPhoneCode object.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DallaVex.Shared;


namespace DallaVex.Booking
{
    public class FlowCashPaymentDetailsPageXaml : BaseContentPage<FlowCashPaymentDetailViewModel>{}

    public partial class FlowCashPaymentDetailsPage : FlowCashPaymentDetailsPageXaml
    {
        public FlowCashPaymentDetailsPage(PaymentProduct selectedPaymentOption, bool isFromMyReservation)
        {
            ViewModel.SelectedPaymentOption = selectedPaymentOption;
            ViewModel.IsFromMyReservation = isFromMyReservation;
            Initialize();
        }

        /// <summary>
        /// This overload takes a billing-address callback instead of the reservation flag, so
        /// IsFromMyReservation keeps its default value.
        /// </summary>
        public FlowCashPaymentDetailsPage(PaymentProduct selectedPaymentOption,Action<FlowCashPaymentDetailViewModel> onBillingAddressSubmitted)
        {
            ViewModel.OnBillingAddressSubmitted = onBillingAddressSubmitted;
            ViewModel.SelectedPaymentOption = selectedPaymentOption;
            Initialize();
        }
        
        /// <summary>
        /// Because the method is async void, the constructor returns at the first await, while the
        /// view model may still be loading.
        /// </summary>
        protected override async void Initialize()
        {
            InitializeComponent();

            // This check sits outside the initialization guard, so the label changes even when the
            // view model was already prepared.
            if(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
            {
                ConfirmButton.Text = Shared.Resources.Continue;
            }

            if (!ViewModel.IsViewModelInitialized)
            {
                // The flag is set before the await, so a repeat call skips preparation and does
                // not attach a second Focused handler.
                ViewModel.IsViewModelInitialized = true;
                base.Initialize();

                using (new HUD())
                {
                    await ViewModel.PrepareFlowCashPaymentDetailsViewModel();

                    // Disable EditText
                    etyCountryCode.Focused += async (object sender, FocusEventArgs e) =>
                    {
                        // Focus is dropped at once, so no text is typed; the entry only triggers
                        // the picker.
                        etyCountryCode.Unfocus();

                        List<PopupDataPickerModel> _countryCodes = new List<PopupDataPickerModel>();

                        // The list is loaded lazily on first tap; if it is still empty afterwards,
                        // no picker opens.
                        if (ViewModel?.CountryCodeList == null || ViewModel?.CountryCodeList?.Count == 0) { await ViewModel.PrepareCountryList(); }
                        if (ViewModel?.CountryCodeList?.Count > 0)
                        {
                            foreach (var item in ViewModel.CountryCodeList)
                            {
                                _countryCodes.Add(new PopupDataPickerModel() { Id = item.Id, Name = item.Name, Value = item.Value, NameEN = item.NameEN });
                            }

                            var _pickerPage = new PopupDataPickerPage(_countryCodes, Shared.Resources.CountryCode, (a) =>
                           {
                               // A picked Value of "44" is stored as "+44".
                               ViewModel.CountryCode = $"+{a.Value}";
                               ViewModel.CountryCodeObj = new CountryPhoneCode()
                               {
                                   Id = a.Id,
                                   Value = a.Value,
                                   Name = a.Name,
                                   NameEN = a.NameEN
                               };
                           });
                            _pickerPage.BarBackgroundColor = Color.White;

                            await PageService.GetPageServiceInstance.OnPushModalAsync(_pickerPage);
                        }
                       
                    };
                }
            }
        }
    }
}
