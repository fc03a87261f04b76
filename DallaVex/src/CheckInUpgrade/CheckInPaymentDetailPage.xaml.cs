/*
 * Collects card payment details for an ancillary purchase. The constructor stores the chosen
 * option, price and currency on the ViewModel, builds the controls and runs
 * PreparePaymentDetailsCommand. It then picks a display name and badge from the payment code. It
 * also wires focus handlers on the expiry, country, state and phone-code entries; each handler
 * opens an action sheet or a modal picker and writes the choice back to the ViewModel. A
 * ScanningDoneMessage subscription fills card fields from a scan result and sends analytics
 * events. Exceptions are logged through Utility.ErrorLog and not rethrown, so a failed step leaves
 * the page partly set up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DallaVex.Shared;
using DallaVex.CheckIn;
using System.Globalization;
using Microsoft.AppCenter.Analytics;
using Microblink.Forms.Core.Messages;

namespace DallaVex.CheckInUpgrade
{
    public partial class CheckInPaymentDetailPage : CheckInPaymentDetailsPageXaml
    {
        /// <summary>
        /// Optional paymentCode decides the card image, name and badge, and paymentType is stored
        /// as given; both may be null. totalPrice and currency are kept as strings exactly as
        /// passed.
        /// </summary>
        public CheckInPaymentDetailPage(PaymentProduct selectedPaymentOption, List<string> AirExtraIds, string totalPrice, string currency, string paymentCode = null, string paymentType = null)
        {
            try
            {
                using (new HUD())
                {
                    ViewModel.AirExtraIds = AirExtraIds;
                    ViewModel.PaymentOptionCode = paymentCode;
                    // InitializeComponent must run before any named control
                    // (flightSummeryStackLayout, paymentOptionImage, the entries) is touched,
                    // since they are created here.
                    InitializeComponent();
                    // Fills ViewModel.monthLists before the payment details command runs.
                    InitializeDate();

					// The flight summary layout is handed to the command as its parameter, so the
					// command can work on that control directly.
					ViewModel.PreparePaymentDetailsCommand.Execute(flightSummeryStackLayout);

					ViewModel.PaymentType = paymentType;
                    ViewModel.TotalAncillaryPrice = totalPrice;
                    ViewModel.AncillaryCurrency = currency;
                    // With a null code no image is set and SelectedPaymentOptionName is left as
                    // the ViewModel already had it.
                    if (paymentCode != null)
                    {
                        // The image file name is the lower-cased code, for example "VI" gives
                        // "vi.png".
                        paymentOptionImage.Source = string.Format("{0}.png", paymentCode.ToLower());
                        ViewModel.PaymentOptionImage = paymentOptionImage;
                        // Codes are compared case-insensitively to the PaymentCodes enum names.
                        // VI, AX and MC also show the badge frame and image, DN, TP and JC only
                        // set a name, and any other code falls to the generic credit card name.
                        if (paymentCode.Equals(PaymentCodes.VI.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            ViewModel.SelectedPaymentOptionName = Shared.Resources.Visa;
                            VerifiedImageFrame.IsVisible = true;
                            VerifiedImage.IsVisible = true;
                            VerifiedImage.Source = "verified_by_visa";
                        }
                        else if (paymentCode.Equals(PaymentCodes.AX.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            ViewModel.SelectedPaymentOptionName = Shared.Resources.AmericanExpress;
                            VerifiedImageFrame.IsVisible = true;
                            VerifiedImage.IsVisible = true;
                            VerifiedImage.Source = "safekey";
                        }
                        else if (paymentCode.Equals(PaymentCodes.DN.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            ViewModel.SelectedPaymentOptionName = Shared.Resources.DinersClub;
                        }
                        else if (paymentCode.Equals(PaymentCodes.TP.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            ViewModel.SelectedPaymentOptionName = Shared.Resources.UATP;
                        }
                        else if (paymentCode.Equals(PaymentCodes.MC.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            ViewModel.SelectedPaymentOptionName = Shared.Resources.MasterCard;
                            VerifiedImageFrame.IsVisible = true;
                            VerifiedImage.IsVisible = true;
                            VerifiedImage.Source = "mastercard_securecode";
                        }
                        else if (paymentCode.Equals(PaymentCodes.JC.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            ViewModel.SelectedPaymentOptionName = Shared.Resources.JCB;
                        }
                        else
                        {
                            ViewModel.SelectedPaymentOptionName = Shared.Resources.CreditCard;
                        }
                    }
                    ViewModel.SelectedPaymentOption = selectedPaymentOption;
                    // Tapping the "choose another payment method" label pops this page, returning
                    // to the previous page in the stack.
                    var g = new TapGestureRecognizer();
                    g.Tapped += async (s, e) => {
                        await Navigation.PopAsync();
                    };
                    lblChooseAnotherPaymentMethod.GestureRecognizers.Add(g);
                    // Focus is dropped at once so the text keyboard does not stay open; input
                    // comes only from the action sheet.
                    entryMonth.Focused += async (sender, eventArgs) => {
                        entryMonth.Unfocus();
                            // Returns early when the view model is already busy, so repeated focus
                            // events do not stack more sheets while the Busy scope below is open.
                            if(ViewModel.IsBusy)
                                {
                                return;
                            }
                        using(new BaseViewModel.Busy(ViewModel))
                            {
                            entryMonth.Unfocus();
                            var OptionsList = new List<string>();
                            // Month names come from the Months enum names, each looked up as a
                            // resource key in the current resource culture, so the sheet shows
                            // localized text.
                            var resourceNames = Enum.GetNames(typeof(Months));
                                foreach (var item in resourceNames)
                                {
                                    OptionsList.Add(Shared.Resources.ResourceManager.GetString(item, Shared.Resources.Culture));
                                }

                                var MonthResult = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Shared.Resources.Month, Shared.Resources.Cancel, null, OptionsList.ToArray());

                                // A null or empty result or the Cancel text leaves Month
                                // unchanged; otherwise Month holds the localized month name as
                                // shown.
                                if (!string.IsNullOrEmpty(MonthResult) && MonthResult != Shared.Resources.Cancel)
                                {
                                    ViewModel.Month = MonthResult;
                                }
                            }
                    };
                    entryYear.Focused += async (sender, eventArgs) => {
                        entryYear.Unfocus();
                        if(ViewModel.IsBusy)
                         {
                                return;
                         }

                        using(new BaseViewModel.Busy(ViewModel))
                        {
                            entryYear.Unfocus();
                            var OptionsList = new List<string>();
                            // Offers fifteen years starting at the current UTC year: if that year
                            // is Y the list runs from Y to Y+14.
                            for (int i = DateTime.UtcNow.Year; i < (DateTime.UtcNow.Year + 15); i++)
                            {
                                OptionsList.Add(i.ToString());
                            }

                            var YearResult = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Shared.Resources.Year, Shared.Resources.Cancel, null, OptionsList.ToArray());

                            if (!string.IsNullOrEmpty(YearResult) && YearResult != Shared.Resources.Cancel)
                            {
                                // Year is stored as the chosen year text, for example "Y+2" as
                                // digits.
                                ViewModel.Year = YearResult;
                            }
                        }
                    };
                    entCountry.Focused += async (sender, e) => {
                        ((Entry)sender).Unfocus();
                        List<PopupDataPickerModel> CountrList = new List<PopupDataPickerModel>();
                        // With no country list loaded, focusing the entry does nothing beyond
                        // losing focus.
                        if(ViewModel.CountryList != null)
                        {
                            CountrList.AddRange(ViewModel.CountryList.Select(item => new PopupDataPickerModel()
                            {
                                Id = item.Id,
                                Name = item.Name,
                                Value = item.Value,
                                NameEN = item.NameEN
                            }));

                            var countryPicker = new PopupDataPickerPage(CountrList, Shared.Resources.Country, (PopupDataPickerModel a) => {

                                // The callback runs when the user picks an item in the popup.
                                ViewModel.Country = a.Label;
                                // The state field is shown and required only when some entry in
                                // StateProvinceList has a CountryCode equal to the chosen
                                // country's Value.
                                if (ViewModel.StateProvinceList.Select(s => s.CountryCode).Contains(a.Value)){
                                    ViewModel.IsStateVisible = true;
                                    ViewModel.IsStateRequired = true;
                                } else{
                                    ViewModel.IsStateVisible = false;
                                    ViewModel.IsStateRequired = false;
                                }
                                // CountryObj keeps the picked Id, Value and names; its Value is
                                // later used to filter the state list.
                                ViewModel.CountryObj = new Country()
        						{
        							Id = a.Id,
        							Value = a.Value,
                                    Name = a.Name,
                                    NameEN = a.NameEN
                                };
                                // When a state was already chosen, it is cleared so a state from
                                // the previous country is not kept.
                                if (ViewModel.StateProvinceObj?.StateProvinceCode != null)
                                {
                                    ViewModel.StateProvinceObj = new StateProvinceRes();
                                    ViewModel.State = string.Empty;
                                }
                            });
                            await PageService.GetPageServiceInstance.OnPushModalAsync(countryPicker);
                        }
                    };

                    entState.Focused += async (sender, e) => {
                        ((Entry)sender).Unfocus();

                        // The popup opens only when a state list exists and has at least one
                        // entry.
                        if(ViewModel?.StateProvinceList?.Count > 0)
                        {
                            var StateProvinceRes = new List<PopupDataPickerModel>();
                            // Only states whose CountryCode matches the selected country's Value
                            // are offered, so the country is chosen first.
                            var states = ViewModel.StateProvinceList.Where(s => s.CountryCode == ViewModel.CountryObj.Value);
                            StateProvinceRes.AddRange(states.Select(item => new PopupDataPickerModel()
                            {
                                Id = item.StateProvinceId,
                                Value = item.StateProvinceCode,
                                Name = item.StateProvinceName,
                                NameEN = item.ENStateProvinceName
                            }));

                            var stateProvincePopup = new PopupDataPickerPage(StateProvinceRes, Shared.Resources.State, (PopupDataPickerModel SelectedItem) => {
                                // A null selection leaves State and StateProvinceObj as they were.
                                if (SelectedItem != null)
                                {
                                    ViewModel.State = SelectedItem.Label;
                                    ViewModel.StateProvinceObj = new StateProvinceRes()
                                    {
                                        StateProvinceId = SelectedItem.Id,
                                        StateProvinceCode = SelectedItem.Value,
                                        StateProvinceName = SelectedItem.Name,
                                        ENStateProvinceName = SelectedItem.NameEN
                                    };
                                }
                            });
                            await PageService.GetPageServiceInstance.OnPushModalAsync(stateProvincePopup);
                        }
                    };

                    etyCountryCode.Focused += async (sender, e) => {
                        ((Entry)sender).Unfocus();
                        // Without a loaded phone code list the entry only loses focus.
                        if(ViewModel.CountryCodeList != null)
                        {
                            List<PopupDataPickerModel> items = new List<PopupDataPickerModel>();
                            items.AddRange(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel()
                            {
                                Id = item.Id,
                                Name = item.Name,
                                Value = item.Value,
                                NameEN = item.NameEN
                            }));

                            var countryCodePicker = new PopupDataPickerPage(items, Shared.Resources.CountryCode, (PopupDataPickerModel a) => {
                                // The shown code gets a "+" prefix, so a Value of "44" becomes
                                // "+44", while CountryCodeObj keeps the bare Value.
                                ViewModel.CountryCode = string.Format("+{0}", a.Value);
                                ViewModel.CountryCodeObj = new CountryPhoneCode()
                                {
                                    Id = a.Id,
                                    Value = a.Value,
                                    Name = a.Name,
                                    NameEN = a.NameEN
                                };

                            });
                            await PageService.GetPageServiceInstance.OnPushModalAsync(countryCodePicker);
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                // Logs any setup failure with the selected payment option; the page is still
                // built, and the subscription below still runs because it sits outside the try.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, selectedPaymentOption);
            }

            // The subscription is keyed on this page instance and fires on every
            // ScanningDoneMessage with the matching id.
            MessagingCenter.Subscribe<ScanningDoneMessage>(this, ScanningDoneMessage.ScanningDoneMessageId, (sender) =>
            {
                try
                {
                    // A completed scan fills fields and sends a result event; a cancelled scan
                    // shows a message and sends a cancel event.
                    if (!sender.ScanningCancelled)
                    {
                        #region Analytics

                        // The analytics event below is sent whenever a result exists, while the
                        // card fields are filled only when its state is Valid.
                        if (ViewModel.blinkCardRecognizer?.Result != null)
                        {
                            if (ViewModel.blinkCardRecognizer?.Result?.ResultState == Microblink.Forms.Core.Recognizers.RecognizerResultState.Valid)
                            {
                                var status = ViewModel.blinkCardRecognizer?.Result;
                                #region Owner

                                if (status.Owner != null)
                                {
                                    // The owner text is split on single spaces; the first token
                                    // becomes FirstName and the last LastName, so "A B C" gives
                                    // "A" and "C", and a one-word owner fills both with the same
                                    // word.
                                    var names = status?.Owner?.Split(' ');
                                    ViewModel.FirstName = names[0];
                                    ViewModel.LastName = names[names.Length - 1];
                                }

                                #endregion

                                #region Card Number

                                if (!string.IsNullOrEmpty(status?.CardNumber))
                                {
                                    // Spaces are removed from the card number, so "1234 5678" is
                                    // stored as "12345678".
                                    ViewModel.CardNumber = status?.CardNumber?.Replace(" ", string.Empty);
                                }

                                #endregion

                                #region CVV Number

                                // CVV and the other fields are overwritten only when the scan
                                // produced a non-empty value, keeping anything typed before.
                                if (!string.IsNullOrEmpty(status?.Cvv))
                                {
                                    ViewModel.CVVCode = status?.Cvv;
                                }

                                #endregion

                                #region Expiry Date

                                // Builds a "year-month-1" string from ValidThru, so the expiry
                                // becomes the first day of that month and the day itself is not
                                // used.
                                string dateInString = $"{status?.ValidThru?.Year}-{status?.ValidThru?.Month}-1";

                                // Parsing uses the invariant culture so the dash-separated text is
                                // read the same way whatever the device culture.
                                DateTime expiredDate = Convert.ToDateTime(dateInString, CultureInfo.InvariantCulture);
                                if (!string.IsNullOrEmpty(dateInString))
                                {
                                    // The month is first formatted as its English full name via
                                    // the invariant culture, then that name is used as a resource
                                    // key to get the localized month text stored in Month.
                                    ViewModel.Month = expiredDate.ToString("MMMM", CultureInfo.InvariantCulture);
                                    ViewModel.Month = Shared.Resources.ResourceManager.GetString(ViewModel.Month, Shared.Resources.Culture);
                                    // Year is stored as four-digit text, matching the values
                                    // offered by the year action sheet.
                                    ViewModel.Year = expiredDate.Year.ToString();
                                }

                                #endregion
                            }
                            try
                            {

                                // The event carries the recognizer result state and an app version
                                // string formatted as version, two spaces, then the build in
                                // parentheses.
                                var eventName = $"Credit_Card_Scanner_Result_Payment";
                                Dictionary<string, string> properties =
                                new Dictionary<string, string>
                                {
                                    {"Result Status", ViewModel.blinkCardRecognizer?.Result?.ResultState.ToString() },
                                    {"AppVersion", string.Format("{0}  ({1})",DependencyService.Get<IAppVersionProvider>()?.AppVersion, DependencyService.Get<IAppVersionProvider>()?.AppBuild.ToString()) }
                                };
                                // Analytics failures are caught on their own so they cannot undo
                                // the fields already filled.
                                Analytics.TrackEvent(eventName, properties);
                            }
                            catch (Exception ex)
                            {
                                Utility.ErrorLog(ex, this.GetType().FullName);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // The cancel message is shown before the analytics call, so it appears
                        // even if tracking fails.
                        AppUserFreindlyMessage.StatusNotOkMessage(Shared.Resources.ScanningCancelled);
                        #region Analytics
                        try
                        {
                            var eventName = $"Credit_Card_Scanner_Canceled_Payment";
                            Dictionary<string, string> properties =
                            new Dictionary<string, string>
                            {
                                {"AppVersion", string.Format("{0}  ({1})",DependencyService.Get<IAppVersionProvider>()?.AppVersion, DependencyService.Get<IAppVersionProvider>()?.AppBuild.ToString()) }
                            };
                            Analytics.TrackEvent(eventName, properties);
                        }
                        catch (Exception ex)
                        {
                            Utility.ErrorLog(ex, this.GetType().FullName);
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is logged with the recognizer result attached.
                    Utility.ErrorLog(ex, this.GetType().FullName, ViewModel.blinkCardRecognizer.Result);
                }
            });
        }
        /// <summary>
        /// Rebuilds ViewModel.monthLists from the Months enum in declaration order, pairing each
        /// enum name (MonthEN) with its localized resource text (MonthName); errors are logged and
        /// leave the list as far as it got.
        /// </summary>
        private void InitializeDate()
		{
			try
			{
                ViewModel.monthLists = new List<MonthList>();
                var resourceNames = Enum.GetValues(typeof(Months));
                foreach (var item in resourceNames)
                {
                    ViewModel.monthLists.Add(new MonthList() { MonthEN = item.ToString(), MonthName = Shared.Resources.ResourceManager.GetString(item.ToString(), Shared.Resources.Culture) });
                }
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
			}
		}
        /// <summary>
        /// Asks for confirmation before leaving the payment; choosing No keeps the user on the
        /// page.
        /// </summary>
        async void CloseButton_Clicked(object sender, EventArgs args)
        {
            var result = await DisplayAlert(Shared.Resources.AreYouSureYouWantToCancelThisPayment,null, Shared.Resources.Yes, Shared.Resources.No);
            if (!result) return;
            // Pops to the root page only when there is something under this page in the navigation
            // stack; with one page nothing happens after a Yes.
            if (Navigation.NavigationStack.Count > 1)
            {
                await Navigation.PopToRootAsync();
            }
        }
    }
}
