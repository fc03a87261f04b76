/*
 * Sets up the card payment entry screen. The constructor copies the incoming booking and payment
 * context into the view model and picks a logo, display name and verification badge from the
 * payment code. It also wires focus handlers that replace typing with pickers for expiry month,
 * expiry year, country, state and phone country code. The month picker relies on the month list
 * that InitializeDate builds earlier in the same constructor. A messaging subscription fills the
 * card fields from the card-scan recognizer held on the view model. Tapping the flight summary
 * expands or collapses it for round trips, and turning the installment switch off clears all
 * installment state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared.UI.Templates;
using DallaVex.Shared;
using Microblink.Forms.Core.Recognizers;
using Microblink.Forms.Core.Messages;
using Microsoft.AppCenter.Analytics;
using DallaVex.Booking.Models.Payment;

namespace DallaVex.Booking
{
    /// <summary>
    /// Main page class that loads the controls for the credit card payment details.
    /// </summary>
    public partial class PaymentDetailPage : PaymentDetailsPageXaml

    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentDetailPage"/> class.
        /// </summary>
        /// <param name="selectedPaymentOption">Selected payment option.</param>
        public PaymentDetailPage(PaymentProduct selectedPaymentOption, bool isFromMyReservation, bool isHoldOn, string paymentCode = null, string paymentTypeAwardBooking = null, string paymentType = null, FlightInfo FlightInfo = null, bool isFromTravelBank = false, PaymentRequest tbPaymentRequest = null)
        {
            // Any exception thrown during setup is logged and swallowed, so the page is still
            // constructed. The scan subscription below sits outside this try block and is
            // registered whether or not setup succeeded.
            try
            {
                // The HUD object lives for the whole setup block and is disposed when the block
                // exits, including when an exception leaves it.
                using (new HUD())
                {
                    // FlightInformation is never left null. A missing argument is replaced with an
                    // empty FlightInfo, so anything reading it later gets an object.
                    if (FlightInfo != null)
                    {
                        ViewModel.FlightInformation = FlightInfo;
                    }
                    else
                    {
                        ViewModel.FlightInformation = new FlightInfo();
                    }
                    // InitializeComponent must run before any named control below is touched
                    // (paymentOptionImage, entryMonth, flightSummeryStackLayout and the rest).
                    // InitializeDate then fills monthLists, which the expiry month handler
                    // searches by localized name.
                    InitializeComponent();
                    InitializeDate();
                    ViewModel.IsFromMyReservation = isFromMyReservation;
                    ViewModel.IsHoldOn = isHoldOn;
                    ViewModel.PaymentOptionCode = paymentCode;
                    // The prepare command is invoked after IsFromMyReservation, IsHoldOn and
                    // PaymentOptionCode are set. It runs before the award-booking, payment type
                    // and travel bank values below are assigned, so it does not see this
                    // constructor's values for those fields.
                    ViewModel.PreparePaymentDetailsCommand.Execute(flightSummeryStackLayout);
                    ViewModel.PaymentCodeAwardBooking = paymentCode;
                    ViewModel.PaymentTypeAwardBooking = paymentTypeAwardBooking;
                    ViewModel.PaymentType = paymentType;
                    ViewModel.IsFromTravelBank = isFromTravelBank;
                    ViewModel.TBPaymentRequest = tbPaymentRequest;
                    // Installments default to off. The card's InstallmentEnabed flag is copied
                    // only when the option carries paymentInfo and the globally selected flight is
                    // not an award booking. Because of short-circuit evaluation, the global flight
                    // details are read only when paymentInfo is present.
                    ViewModel.IsIInstallmentEnabedForTheCard = false;
                    if (selectedPaymentOption?.paymentInfo != null && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                    {
                        ViewModel.IsIInstallmentEnabedForTheCard = selectedPaymentOption.paymentInfo.InstallmentEnabed;
                    }

                    // Logo and name selection runs only when a payment code is supplied. With a
                    // null code, the image and option name are left as they are, but
                    // SelectedPaymentOption is still assigned below.
                    if (paymentCode != null)
                    {
                        // A remote logo is used only when the first afopDetails entry has a
                        // non-empty, well-formed absolute LogoURI. In every other case the bundled
                        // image named after the lowercased code is used, for example code "MC"
                        // gives "mc.png".
                        if (selectedPaymentOption != null && selectedPaymentOption.paymentInfo?.afopDetails?.Count > 0 && selectedPaymentOption != null && selectedPaymentOption.paymentInfo?.afopDetails?.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(selectedPaymentOption.paymentInfo?.afopDetails?[0]?.LogoURI))
                            {
                                if (Uri.IsWellFormedUriString(selectedPaymentOption.paymentInfo?.afopDetails?[0]?.LogoURI, UriKind.Absolute))
                                {
                                    if (selectedPaymentOption.paymentInfo?.afopDetails?.Count > 0 && !string.IsNullOrEmpty(selectedPaymentOption.paymentInfo?.afopDetails?[0]?.LogoURI)
                                         && Uri.IsWellFormedUriString(selectedPaymentOption.paymentInfo?.afopDetails?[0]?.LogoURI, UriKind.Absolute))
                                    {
                                        // The remote logo is cached on the device for five days,
                                        // because TimeSpan(5, 0, 0, 0) is read as days, hours,
                                        // minutes and seconds.
                                        paymentOptionImage.Source = new UriImageSource
                                        {
                                            Uri = new Uri(selectedPaymentOption.paymentInfo?.afopDetails?[0]?.LogoURI),
                                            CachingEnabled = true,
                                            CacheValidity = new System.TimeSpan(5, 0, 0, 0)
                                        };
                                    }
                                }
                                else
                                {
                                    // A relative or malformed LogoURI falls back to the bundled
                                    // image for the code.
                                    paymentOptionImage.Source = $"{paymentCode.ToLower()}.png";
                                }
                            }
                            else
                            {
                                // An empty LogoURI on the first afopDetails entry also falls back
                                // to the bundled image.
                                paymentOptionImage.Source = $"{paymentCode.ToLower()}.png";
                            }
                        }
                        else
                        {
                            // With no payment info or no afopDetails entries, the bundled image is
                            // the only source.
                            paymentOptionImage.Source = $"{paymentCode.ToLower()}.png";
                        }

                        // The configured Image control itself is handed to the view model, so
                        // later changes to its Source show up in both places.
                        ViewModel.PaymentOptionImage = paymentOptionImage;
                        // Codes are compared case-insensitively against the enum names, so "vi"
                        // and "VI" both match. Any code that matches none of the listed values
                        // gets the generic credit card name and no verification badge.
                        if (paymentCode.Equals(PaymentCodes.VI.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            if (selectedPaymentOption != null && selectedPaymentOption.paymentInfo?.afopDetails?.Count > 0)
                            {
                                ViewModel.SelectedPaymentOptionName = DallaVex.Shared.Resources.Visa;
                            }
                            else
                            {
                                ViewModel.SelectedPaymentOptionName = DallaVex.Shared.Resources.Visa;
                            }
                            // The frame and the image both have to be made visible for the badge
                            // to show. The source is a bundled image resource name.
                            VerifiedImageFrame.IsVisible = true;
                            VerifiedImage.IsVisible = true;
                            VerifiedImage.Source = "verified_by_visa";
                        }
                        else if (paymentCode.Equals(PaymentCodes.AX.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            // This code gets its own display name and its own verification badge
                            // image, shown the same way as in the branch above.
                            ViewModel.SelectedPaymentOptionName = DallaVex.Shared.Resources.AmericanExpress;
                            VerifiedImageFrame.IsVisible = true;
                            VerifiedImage.IsVisible = true;
                            VerifiedImage.Source = "safekey";
                        }
                        else if (paymentCode.Equals(PaymentCodes.DC.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            // This code and the next one set only a display name. The badge frame
                            // keeps whatever visibility the XAML gives it.
                            ViewModel.SelectedPaymentOptionName = DallaVex.Shared.Resources.DinersClub;
                        }
                        else if (paymentCode.Equals(PaymentCodes.TP.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            ViewModel.SelectedPaymentOptionName = DallaVex.Shared.Resources.UATP;
                        }
                        else if (paymentCode.Equals(PaymentCodes.MC.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            // This code shows a badge in the same way as the two earlier badge
                            // branches, with its own image resource.
                            ViewModel.SelectedPaymentOptionName = DallaVex.Shared.Resources.MasterCard;
                            VerifiedImageFrame.IsVisible = true;
                            VerifiedImage.IsVisible = true;
                            VerifiedImage.Source = "mastercard_securecode";
                        }
                        else if (paymentCode.Equals(PaymentCodes.JCB.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            ViewModel.SelectedPaymentOptionName = DallaVex.Shared.Resources.JCB;
                        }
                        else
                        {
                            ViewModel.SelectedPaymentOptionName = DallaVex.Shared.Resources.CreditCard;
                        }
                    }

                    // Assigned whatever the code branches above did, including when the option is
                    // null.
                    ViewModel.SelectedPaymentOption = selectedPaymentOption;

                    // Tapping the "choose another payment method" label pops this page off the
                    // navigation stack and returns to the previous page.
                    var chooseAnotherPaymentMethod = new TapGestureRecognizer();
                    chooseAnotherPaymentMethod.Tapped += (async (object s, EventArgs e) =>
                    {
                        await Navigation.PopAsync();
                    });
                    lblChooseAnotherPaymentMethod.GestureRecognizers.Add(chooseAnotherPaymentMethod);


                    // Expiry Month
                    entryMonth.Focused += (async (sender, eventArgs) =>
                    {
                        // Focus is dropped at once, so no keyboard appears and the action sheet is
                        // used instead. The early return while the view model reports busy keeps a
                        // second sheet from opening if focus fires again during one in progress.
                        entryMonth.Unfocus();
                        if (ViewModel.IsBusy)
                        {
                            return;
                        }
                        using (new BaseViewModel.Busy(ViewModel))
                        {
                            entryMonth.Unfocus();
                            // The options are the localized names of the Months enum in
                            // declaration order. This is the same resource lookup InitializeDate
                            // uses, so each choice matches a MonthName in monthLists.
                            List<string> monthizes = new List<string>();
                            string[] arrayMonth = System.Enum.GetNames(typeof(Months));
                            for (int i = 0; i < arrayMonth.Length; i++)
                            {
                                monthizes.Add(DallaVex.Shared.Resources.ResourceManager.GetString(arrayMonth[i], DallaVex.Shared.Resources.Culture));
                            }
                            string selectedMonth = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Month,
                                                                                    DallaVex.Shared.Resources.Cancel, null, monthizes.ToArray());
                            // A null or empty result, or the Cancel label, leaves the current
                            // month unchanged. monthObj becomes null if no monthLists entry has
                            // the chosen name, because FirstOrDefault returns null on no match.
                            if (!string.IsNullOrEmpty(selectedMonth) && selectedMonth != DallaVex.Shared.Resources.Cancel)
                            {
                                ViewModel.monthObj = ViewModel.monthLists.Where(month => month.MonthName == selectedMonth)?.FirstOrDefault();
                                ViewModel.Month = selectedMonth;
                            }
                        }
                    });

                    // Expiry Year

                    entryYear.Focused += (async (sender, eventArgs) =>
                    {
                        entryYear.Unfocus();
                        if (ViewModel.IsBusy)
                        {
                            return;
                        }
                        using (new BaseViewModel.Busy(ViewModel))
                        {
                            entryYear.Unfocus();
                            // The list runs from the current UTC year through the fourteen years
                            // after it, 15 entries in total. If the current year is Y, the choices
                            // are Y, Y+1 … Y+14.
                            List<string> years = new List<string>();
                            for (int year = DateTime.UtcNow.Year; year < DateTime.UtcNow.Year + 15; year++)
                            {
                                years.Add(year.ToString());
                            }
                            string selectedYear = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Year,
                                                                                    DallaVex.Shared.Resources.Cancel, null, years.ToArray());
                            // Only a real choice updates Year. Cancel or an empty result keeps the
                            // previous value, and the year is stored as text only.
                            if (!string.IsNullOrEmpty(selectedYear) && selectedYear != DallaVex.Shared.Resources.Cancel)
                            {
                                ViewModel.Year = selectedYear;
                            }
                        }
                    });


                    entCountry.Focused += (async (sender, e) =>
                    {
                        // If CountryList is not loaded, focusing the field only drops focus and
                        // opens nothing. Each country is copied into a picker model carrying its
                        // Id, Name, Value and NameEN.
                        entCountry.Unfocus();
                        List<PopupDataPickerModel> popupDataPickerModels = new List<PopupDataPickerModel>();
                        if (ViewModel.CountryList != null)
                        {
                            popupDataPickerModels.AddRange(ViewModel.CountryList.Select(item => new PopupDataPickerModel { Id = item.Id, Name = item.Name, Value = item.Value, NameEN = item.NameEN }));
                            PopupDataPickerPage popupDataPickerPage = new PopupDataPickerPage(popupDataPickerModels, DallaVex.Shared.Resources.Country, (PopupDataPickerModel a) =>
                            {
                                // The displayed country is the picker model's Label. The state
                                // field is shown and required only when some entry in
                                // StateProvinceList has a CountryCode equal to the chosen
                                // country's Value.
                                ViewModel.Country = a.Label;
                                if (ViewModel.StateProvinceList.Select(s => s.CountryCode).Contains(a.Value))
                                {
                                    ViewModel.IsStateVisible = true;
                                    ViewModel.IsStateRequired = true;
                                }
                                else
                                {
                                    ViewModel.IsStateVisible = false;
                                    ViewModel.IsStateRequired = false;
                                }
                                // CountryObj is rebuilt from the picker model, and its Value is
                                // the key the state picker later filters on.
                                ViewModel.CountryObj = new Country() { Id = a.Id, Value = a.Value, Name = a.Name, NameEN = a.NameEN };
                                // A state that was chosen earlier (one with a code) is cleared
                                // when the country changes, so a state from the previous country
                                // is not carried over.
                                if (ViewModel.StateProvinceObj != null && ViewModel.StateProvinceObj.StateProvinceCode != null)
                                {
                                    ViewModel.StateProvinceObj = new StateProvinceRes();
                                    ViewModel.State = string.Empty;
                                }
                            });
                            popupDataPickerPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);
                        }
                    });
                    entState.Focused += (async (sender, e) =>
                    {
                        entState.Unfocus();
                        // The state picker opens only when the state list has entries. It offers
                        // only the states whose CountryCode equals the current CountryObj.Value,
                        // so the list can be empty for a country that has no states.
                        if (ViewModel?.StateProvinceList?.Count > 0)
                        {
                            List<PopupDataPickerModel> popupDataPickerModels = new List<PopupDataPickerModel>();
                            popupDataPickerModels.AddRange(ViewModel.StateProvinceList.Where(s => s.CountryCode == ViewModel.CountryObj.Value).Select(item => new PopupDataPickerModel { Id = item.StateProvinceId, Value = item.StateProvinceCode, Name = item.StateProvinceName, NameEN = item.ENStateProvinceName }));
                            PopupDataPickerPage popupDataPickerPage = new PopupDataPickerPage(popupDataPickerModels, DallaVex.Shared.Resources.State, (PopupDataPickerModel SelectedItem) =>
                            {
                                // A null selection changes nothing. Otherwise the displayed state
                                // and StateProvinceObj are both rebuilt from the picked item.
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
                            popupDataPickerPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);
                        }
                    });
                    etyCountryCode.Focused += (async (sender, e) =>
                    {
                        // This works like the country picker but uses CountryCodeList. With no
                        // list loaded, the field only loses focus.
                        etyCountryCode.Unfocus();
                        if (ViewModel.CountryCodeList != null)
                        {
                            List<PopupDataPickerModel> popupDataPickerModels = new List<PopupDataPickerModel>();
                            popupDataPickerModels.AddRange(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel { Id = item.Id, Name = item.Name, Value = item.Value, NameEN = item.NameEN }));
                            PopupDataPickerPage popupDataPickerPage = new PopupDataPickerPage(popupDataPickerModels, DallaVex.Shared.Resources.CountryCode, (PopupDataPickerModel a) =>
                            {
                                // The displayed code gets a leading plus sign, so a Value of "44"
                                // shows as "+44". CountryCodeObj keeps the raw Value without the
                                // plus.
                                ViewModel.CountryCode = string.Format("+{0}", a.Value);
                                ViewModel.CountryCodeObj = new CountryPhoneCode() { Id = a.Id, Value = a.Value, Name = a.Name, NameEN = a.NameEN };
                            });
                            popupDataPickerPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);
                        }
                    });

                    // A tap anywhere on the summary layout toggles it between expanded and
                    // collapsed.
                    var gestureRecognizer = new TapGestureRecognizer();
                    gestureRecognizer.Tapped += ((object source, EventArgs eve) =>
                    {
                        OnFlightSummeryTapped();
                    });
                    flightSummeryStackLayout.GestureRecognizers.Add(gestureRecognizer);


                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the page type name and the selected payment option as
                // context.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, selectedPaymentOption);
            }

            // The subscription is keyed by ScanningDoneMessageId with this page as subscriber. It
            // reacts to the scan result stored in ViewModel.blinkCardRecognizer rather than to
            // data carried in the message.
            MessagingCenter.Subscribe<ScanningDoneMessage>(this, ScanningDoneMessage.ScanningDoneMessageId, (ScanningDoneMessage sender) =>
               {
                   try
                   {
                       // A cancelled scan shows a notice, records an analytics event with the app
                       // version and build, and returns without touching any card field. A failure
                       // in analytics is logged on its own.
                       if (sender.ScanningCancelled)
                       {
                           AppUserFreindlyMessage.StatusNotOkMessage(DallaVex.Shared.Resources.ScanningCancelled);
                           try
                           {
                               Analytics.TrackEvent("Credit_Card_Scanner_Cancled_Payment", new Dictionary<string, string> { { "AppVersion", string.Format("{0}  ({1})", DependencyService.Get<IAppVersionProvider>()?.AppVersion, DependencyService.Get<IAppVersionProvider>()?.AppBuild) } });
                           }
                           catch (Exception err)
                           {
                               Utility.ErrorLog(err, GetType().FullName);
                           }
                           return;
                       }

                       // Fields are filled only when the recognizer has a result in the Valid
                       // state. The result analytics event below is still sent for any non-null
                       // result, along with its state.
                       if (ViewModel.blinkCardRecognizer?.Result != null)
                       {
                           if (ViewModel.blinkCardRecognizer?.Result?.ResultState == RecognizerResultState.Valid)
                           {
                               IBlinkCardRecognizerResult blinkCardRecognizerResult = ViewModel.blinkCardRecognizer?.Result;
                               if (blinkCardRecognizerResult == null)
                               {
                                   return;
                               }

                               if (blinkCardRecognizerResult.Owner != null)
                               {
                                   // The owner is split on single spaces. The first token becomes
                                   // the first name and the last token the last name, so "A B C"
                                   // gives first "A" and last "C", the middle token is dropped,
                                   // and a one-word owner fills both fields with the same word.
                                   string[] names = blinkCardRecognizerResult?.Owner?.Split(' ');
                                   ViewModel.FirstName = names[0];
                                   ViewModel.LastName = names[names.Length - 1];
                               }
                               if (!string.IsNullOrEmpty(blinkCardRecognizerResult?.CardNumber))
                               {
                                   // Spaces inside the scanned number are removed, so "1234 5678"
                                   // becomes "12345678".
                                   ViewModel.CardNumber = blinkCardRecognizerResult?.CardNumber?.Replace(" ", string.Empty);
                               }
                               if (!string.IsNullOrEmpty(blinkCardRecognizerResult?.Cvv))
                               {
                                   // The CVV is copied only when the scanner returned a non-empty
                                   // value, so an earlier manual entry is kept otherwise.
                                   ViewModel.CVVCode = blinkCardRecognizerResult?.Cvv;

                               }
                               // The expiry is rebuilt as a year-month-1 string and parsed with
                               // invariant culture. For example, a ValidThru of year Y and month 7
                               // gives "Y-7-1", which parses to the first day of July in year Y.
                               var expiryDate = $"{blinkCardRecognizerResult?.ValidThru?.Year}-{blinkCardRecognizerResult?.ValidThru?.Month}-{"1"}";

                               DateTime temp = Convert.ToDateTime(expiryDate, CultureInfo.InvariantCulture);
                               if (!string.IsNullOrEmpty(expiryDate))
                               {
                                   // The month is first formatted as its invariant English name,
                                   // such as "July". That name is then used as a resource key to
                                   // get the localized name, the same text the month picker
                                   // offers.
                                   ViewModel.Month = temp.ToString("MMMM", CultureInfo.InvariantCulture);
                                   ViewModel.Month = DallaVex.Shared.Resources.ResourceManager.GetString(ViewModel.Month, DallaVex.Shared.Resources.Culture);
                                   ViewModel.Year = temp.Year.ToString();
                               }
                           }
                           try
                           {
                               // The event records the recognizer's result state together with the
                               // app version and build, and any failure here is logged without
                               // affecting the fields already filled.
                               Analytics.TrackEvent("Credit_Card_Scanner_Result_Payment", new Dictionary<string, string> { { "Result Status", ViewModel.blinkCardRecognizer?.Result?.ResultState.ToString() }, { "AppVersion", string.Format("{0}  ({1})", DependencyService.Get<IAppVersionProvider>()?.AppVersion, DependencyService.Get<IAppVersionProvider>()?.AppBuild) } });
                           }
                           catch (Exception er)
                           {
                               Utility.ErrorLog(er, GetType().FullName);
                           }
                       }
                   }
                   catch (Exception ex)
                   {
                       Utility.ErrorLog(ex, GetType().FullName);
                   }
               });
        }

        /// <summary>
        /// Initialises the Month List Picker.
        /// </summary>
        private void InitializeDate()
        {
            // Builds one MonthList entry per Months enum value, pairing the enum name with its
            // localized resource string. Any previous list is replaced, and errors are logged
            // while the method returns normally.
            try
            {
                // Initializing Month List.
                ViewModel.monthLists = new List<MonthList>();
                foreach (var item in Enum.GetValues(typeof(Months)))
                {
                    ViewModel.monthLists.Add(new MonthList { MonthEN = item.ToString(), MonthName = DallaVex.Shared.Resources.ResourceManager.GetString(item.ToString(), DallaVex.Shared.Resources.Culture) });
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }

        }

        /// <summary>
        /// Gets the icon with respect to the payment type.
        /// </summary>
        /// <returns>The payment icon.</returns>
        /// <param name="paymentOption">Payment option.</param>
        private Image GetPaymentIcon(PaymentProduct paymentOption)
        {
            // The image is always 50 by 50 with aspect-fit. It gets a source only when the first
            // afopDetails entry has a well-formed absolute LogoURI. Otherwise, including after a
            // logged exception such as a null option, it is returned with no source.
            Image img = new Image()
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 50,
                WidthRequest = 50,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand

            };
            try
            {
                if (paymentOption.paymentInfo != null && paymentOption.paymentInfo?.afopDetails?.Count > 0 && paymentOption.paymentInfo?.afopDetails?.Count > 0)
                {
                    if (!string.IsNullOrEmpty(paymentOption.paymentInfo?.afopDetails?[0]?.LogoURI))
                    {
                        if (Uri.IsWellFormedUriString(paymentOption.paymentInfo?.afopDetails?[0]?.LogoURI, UriKind.Absolute))
                        {
                            // The remote logo uses the same five-day cache as the constructor's
                            // logo.
                            img.Source = new UriImageSource()
                            {
                                Uri = new Uri(paymentOption.paymentInfo?.afopDetails?[0]?.LogoURI),
                                CachingEnabled = true,
                                CacheValidity = new System.TimeSpan(5, 0, 0, 0)
                            };
                            return img;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, paymentOption);
            }

            return img;
        }
        /// <summary>
        /// Expands or Collapses the Summary page.
        /// </summary>
        private void OnFlightSummeryTapped()
        {
            try
            {
                // Only round trips react to the tap. On the first tap, the layout's current height
                // is recorded as the collapsed height that later collapses return to.
                using (new BaseViewModel.Busy(ViewModel))
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.ROUNDTRIP)
                    {
                        if (!ViewModel.IsTripSummaryInitialized)
                        {
                            //Initializing Heights.
                            ViewModel.FlightSummaryStackLayoutHeight = flightSummeryStackLayout.Height;
                            ViewModel.IsTripSummaryInitialized = true;
                        }

                        Rectangle summaryBoundaries;
                        if (ViewModel.IsTripSummaryCollapsed)
                        {
                            // When expanding, the summary starts a quarter of the way down and
                            // takes the remaining three quarters. For a grid 800 high this is y
                            // 200 and height 200 + 400 = 600, which reaches the bottom edge.
                            summaryBoundaries = new Rectangle(0, fullScreenGrid.Height / 4, fullScreenGrid.Width, fullScreenGrid.Height / 2 + fullScreenGrid.Height / 4);
                            ViewModel.IsTripSummaryCollapsed = false;

                            // The counter starts at 1, so every check passes and all summary
                            // children become visible. The other content layout is then hidden.
                            int iteration = 1;
                            foreach (var child in flightSummeryStackLayout.Children)
                            {
                                if (iteration > 0)
                                {
                                    child.IsVisible = true;
                                }
                                else
                                {
                                    child.IsVisible = false;
                                }
                                iteration++;
                            }

                            stackLayout.IsVisible = false;
                        }
                        else
                        {
                            ViewModel.IsTripSummaryCollapsed = true;
                            // When collapsing, the summary is pinned to the bottom at its recorded
                            // height. With a grid 800 high and a recorded height of 120, it sits
                            // at y 680.
                            summaryBoundaries = new Rectangle(0, fullScreenGrid.Height - ViewModel.FlightSummaryStackLayoutHeight, fullScreenGrid.Width, ViewModel.FlightSummaryStackLayoutHeight);

                            // The counter starts at -1, so the first two children (counter values
                            // -1 and 0) stay visible and every later child is hidden. The other
                            // content layout is shown again.
                            int iteration = -1;
                            foreach (var child in flightSummeryStackLayout.Children)
                            {
                                if (iteration > 0)
                                {
                                    child.IsVisible = false;
                                }
                                else
                                {
                                    child.IsVisible = true;
                                }
                                iteration++;
                            }

                            stackLayout.IsVisible = true;
                        }

                        // The move takes 500 ms with a spring-out easing. It is not awaited, so
                        // the Busy scope ends while the animation is still running.
                        flightSummeryStackLayout.LayoutTo(summaryBoundaries, 500, Easing.SpringOut);
                        Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SafeAreaInsets(On<Xamarin.Forms.PlatformConfiguration.iOS>());
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }


        /// <summary>
        /// Handles the Clicked event of the CloseButton control.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Argument.</param>
        private async void CloseButton_Clicked(object sender, EventArgs args)
        {
            // Cancelling needs confirmation. On Yes, the page pops to the root only when more than
            // one page is on the stack, so a single-page stack is left as is.
            bool answer = await DisplayAlert(DallaVex.Shared.Resources.AreYouSureYouWantToCancelThisPayment, null, DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);
            if (!answer)
                return;

            if (Navigation.NavigationStack.Count > 1)
                await Navigation.PopToRootAsync();
        }
        private async void InstallmentOptionOnTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection stops the tapped row from staying highlighted and lets the
            // same row be tapped again.
            InstallmentOptionList.SelectedItem = null;
        }
        private async void MakePaymentWithInstallment_Clicked(object sender, ToggledEventArgs e)
        {
            // Switching installments on only marks the payment as not ready to submit. Switching
            // off resets the options, response, selection and every installment flag to empty
            // values, and marks the payment ready to submit again.
            if (InstallmentEnabled.IsToggled)
            {
                ViewModel.IsReadyToSubmit = false;
            }
            else
            {
                ViewModel.InstallmentOptions = new System.Collections.ObjectModel.ObservableCollection<InstallmentOption>();
                ViewModel.InstallmentsResponse = new InstallmentsResponse();
                ViewModel.ProceedWithOutInstallment = false;
                ViewModel.DontWantInstallment = false;
                ViewModel.SelectedInstallment = new InstallmentOption();
                ViewModel.InstallmentEnabled = false;
                ViewModel.InstallmentIsFailed = false;
                ViewModel.InstallmentIsSuccessfull = false;
                ViewModel.IsReadyToSubmit = true;
            }
        }
    }
}
