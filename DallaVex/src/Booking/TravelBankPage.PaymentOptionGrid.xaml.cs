/*
 * Builds the grid of payment-option cards shown when the travel bank page is opened from the
 * payment page, and logs in again with saved travel bank credentials. When the page appears,
 * OnTravelBankPageAppearing awaits ConstructPaymentOptions and passes the grid it returns to
 * RemoveUnusedRow. ConstructPaymentOptions reads ViewModel.PaymentOptionResponseList and lays out
 * cards three to a row, one per accepted option plus one per extra afopDetails entry. It tags each
 * card's ClassId so OnPaymentOptionCard_Tapped can tell which option was chosen. The saved
 * credentials then drive ViewModel.Login, and the login form comes back only if that login fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
namespace DallaVex.Booking
{

    public partial class TravelBankPage : TravelBankPageXaml
    {

        /// <summary>
        /// Runs when the page appears. Any exception from building the grid, logging in or the view
        /// model is caught and logged here. This is an async void method, so an exception that
        /// escaped would not reach any caller.
        /// </summary>
        async void OnTravelBankPageAppearing()
        {
            try
            {
                base.OnAppearing();

                // The option grid is built only when the page was reached from the payment page;
                // otherwise only the automatic login below runs.
                if (ViewModel.IsFromPaymentPage == true)
                {
                    // The HUD object stays alive across both awaits and is disposed only after
                    // RemoveUnusedRow finishes.
                    using (new HUD())
                    {
                        var paymentStack = await ConstructPaymentOptions();

                        await RemoveUnusedRow(paymentStack);
                    }

                }

                // A non-empty saved user name in Settings triggers the automatic login, but the
                // user name and password themselves are read from credentialsService, not from
                // Settings.
                if (!string.IsNullOrEmpty(Settings.Current.TravelBankUserName))
                {
                    ViewModel.UserName = ViewModel.credentialsService.TravelBankUserName;
                    ViewModel.Password = ViewModel.credentialsService.TravelBankPassword;

                    ViewModel.IsUserAlreadyLoggedIn = true;
                    // The login form is hidden before the await so it is not visible while the
                    // automatic login runs; it is shown again only if IsUserLoggedIn is still
                    // false afterwards.
                    LoginStackLayout.IsVisible = false;
                    await ViewModel.Login();

                    if (!ViewModel.IsUserLoggedIn)
                    {
                        LoginStackLayout.IsVisible = true;
                    }
                }
            }
            catch (Exception xe)
            {

                // The log tag is the type's full name followed by its short name, not the name of
                // this method.
                Utility.ErrorLog(xe, GetType().FullName + "." + GetType().Name);
            }
        }



        /// <summary>
        /// Returns the grid of payment cards. A null or empty response list gives a plain grid with
        /// only a background colour, and an exception while laying out gives a new empty Grid.
        /// Cards are placed only when SelectedFullFlightDetails exists and is not an award booking;
        /// otherwise the empty container from CreateGridContainer is returned.
        /// </summary>
        async Task<Grid> ConstructPaymentOptions()
        {
            // The method reaches an await before any layout work, so it returns to its caller
            // before the grid is built.
            await Task.Delay(10);


            Grid paymentGrid = new Grid();
            paymentGrid.BackgroundColor = Color.FromHex("#EFF2F7");
            // The list is serialised before the layout starts so it can be attached to the error
            // log if the layout fails.
            string Jsonresult = Newtonsoft.Json.JsonConvert.SerializeObject(ViewModel.PaymentOptionResponseList);

            if (ViewModel.PaymentOptionResponseList != null)
            {
                if (ViewModel.PaymentOptionResponseList?.Count > 0)
                {

                    try
                    {
                        var optionGestureRecognizer = new TapGestureRecognizer();

                        // Each column is a third of the main page width, matching the three cards
                        // per row used below.
                        double gridCellWidth = Application.Current.MainPage.Width / 3;

                        int rowCount = 1;

                        int noOfPayCards = 0;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null)
                            if (!BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                            {
                                noOfPayCards = ViewModel.PaymentOptionResponseList
                                                        .Where(p => p.paymentInfo.paymentCode == PaymentCodes.TB.ToString())
                                                        .ToList()
                                                        .Count;
                                if (ViewModel.PaymentOptionResponseList.Count - noOfPayCards > 3)
                                {
                                    // Rows are counted from the options that are not TB-coded.
                                    // With 8 options of which 1 is TB, 7 remain: 7 / 3 = 2 with
                                    // remainder 1, so rowCount becomes 3. With 3 or fewer such
                                    // options it stays 1.
                                    rowCount = (ViewModel.PaymentOptionResponseList.Count - noOfPayCards) / 3;
                                    if ((ViewModel.PaymentOptionResponseList.Count - noOfPayCards) % 3 != 0)
                                        rowCount++;
                                }
                            }

                        // This replaces the grid created above, so the background colour set
                        // earlier only appears on the grid returned for a null or empty list.
                        paymentGrid = ViewModel.CreateGridContainer(rowCount, gridCellWidth);

                        // These two counters mark the next free cell. The column wraps to 0 and
                        // the row advances each time the column reaches 3.
                        int optionRowCount = 0;
                        int optionColumnCount = 0;
                        optionColumnCount = 0;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null)
                            if (!BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                            {
                                foreach (PaymentProduct paymentOption in ViewModel.PaymentOptionResponseList)
                                {


                                    // PT options are skipped unless they carry at least one
                                    // afopDetails entry, and IK options are always skipped.
                                    if (paymentOption?.paymentInfo?.paymentCode?.ToUpper() == PaymentCodes.PT.ToString() && !(paymentOption?.paymentInfo?.afopDetails?.Count > 0))
                                        continue;
                                    if (paymentOption?.paymentInfo?.paymentCode == "IK")
                                        continue;
                                    // Any other code is shown only if its upper-cased form is in
                                    // ValidPaymentOptions or its paymentType is CREDIT_CARD. For
                                    // example, an unlisted code with paymentType CREDIT_CARD is
                                    // still shown.
                                    if (ViewModel.ValidPaymentOptions.Contains(paymentOption?.paymentInfo?.paymentCode?.ToUpper()) == false &&
                                        (paymentOption?.paymentInfo?.paymentType == null || paymentOption?.paymentInfo?.paymentType != "CREDIT_CARD"))
                                        continue;
                                    StackLayout stack = ViewModel.GetPaymentOptionsStack();
                                    stack.Children.Add(ViewModel.GetPaymentOptionsIcon(paymentOption, paymentOption.paymentInfo.paymentCode));
                                    stack.Children.Add(ViewModel.GetPaymentOptionsLabel(paymentOption, paymentOption.paymentInfo.paymentCode));

                                    Grid paymentOptionGrid = ViewModel.GetPaymentOptionsGrid();
                                    // Column 0 of each card holds a hidden label coloured with the
                                    // etColor resource, and the icon-and-label stack goes in
                                    // column 1.
                                    paymentOptionGrid.Children.Add(new Label
                                    {
                                        BackgroundColor = (Color)Application.Current.Resources["etColor"],
                                        IsVisible = false
                                    }, 0, 0);
                                    paymentOptionGrid.Children.Add(stack, 1, 0);
                                    CardView paymentOptionCardView = new CardView
                                    {
                                        Content = paymentOptionGrid,
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        Padding = new Thickness(0, 0, 10, 0)
                                    };

                                    // ClassId is what OnPaymentOptionCard_Tapped receives to
                                    // identify the card. PT and EB cards use the first afopDetails
                                    // fopCode, and FP cards use FP-fopCode-fopSubCode. Any other
                                    // option uses its own paymentCode. An EB or FP card without
                                    // afopDetails gets no ClassId, and its recognizer has no
                                    // Tapped handler.
                                    if (paymentOption.paymentInfo.paymentCode?.ToUpper() == PaymentCodes.PT.ToString() ||
                                        paymentOption.paymentInfo.paymentCode?.ToUpper() == PaymentCodes.EB.ToString() ||
                                        paymentOption.paymentInfo.paymentCode?.ToUpper() == PaymentCodes.FP.ToString())
                                    {
                                        if (paymentOption.paymentInfo.afopDetails != null && paymentOption.paymentInfo.afopDetails.Count > 0)
                                        {
                                            if (paymentOption.paymentInfo.paymentCode?.ToUpper() == PaymentCodes.FP.ToString())
                                            {
                                                paymentOptionGrid.ClassId = $"{PaymentCodes.FP.ToString()}-{paymentOption.paymentInfo.afopDetails[0]?.fopCode}-{paymentOption.paymentInfo.afopDetails[0]?.fopSubCode}";
                                            }
                                            else
                                            {
                                                paymentOptionGrid.ClassId = paymentOption.paymentInfo.afopDetails[0]?.fopCode;
                                            }
                                            optionGestureRecognizer.Tapped += OnPaymentOptionCard_Tapped;
                                        }
                                    }
                                    else
                                    {
                                        paymentOptionGrid.ClassId = paymentOption.paymentInfo.paymentCode;
                                        optionGestureRecognizer.Tapped += OnPaymentOptionCard_Tapped;
                                    }
                                    paymentOptionGrid.GestureRecognizers.Add(optionGestureRecognizer);

                                    // The option's first card always takes the current cell. The
                                    // cursor moves on only after any extra afopDetails cards for
                                    // the option have been placed.
                                    paymentGrid.Children.Add(paymentOptionCardView, optionColumnCount, optionRowCount);

                                    // PT and FP options get one additional card for every
                                    // afopDetails entry after the first.
                                    if (paymentOption.paymentInfo.paymentCode == PaymentCodes.PT.ToString() || paymentOption.paymentInfo.paymentCode == PaymentCodes.FP.ToString())
                                    {
                                        if (paymentOption.paymentInfo.afopDetails != null && paymentOption.paymentInfo.afopDetails.Count > 1)
                                        {
                                            // Each extra entry first advances the cursor. For
                                            // example, an FP option with three entries starting at
                                            // column 0 fills columns 0, 1 and 2, and the increment
                                            // after this loop then wraps the cursor to column 0 of
                                            // the next row.
                                            foreach (var afopOption in paymentOption.paymentInfo.afopDetails)
                                            {
                                                // The first entry is left out because the option's
                                                // first card already shows it.
                                                if (afopOption != paymentOption.paymentInfo.afopDetails.FirstOrDefault())
                                                {
                                                    optionColumnCount++;

                                                    if (optionColumnCount == 3)
                                                    {
                                                        optionColumnCount = 0;
                                                        optionRowCount++;
                                                    }

                                                    stack = ViewModel.GetPaymentOptionsStack();
                                                    // A copy of the option holding only this entry, so
                                                    // its icon and label describe just this afopDetails
                                                    // entry. The copy keeps the parent's paymentCode,
                                                    // paymentType and productType.
                                                    var paymentOptionSingle = new PaymentProduct
                                                    {
                                                        paymentInfo = new PaymentInfo
                                                        {
                                                            afopDetails = new List<AfopDetail>
                                                            {
                                                                afopOption
                                                            },
                                                            paymentCode = paymentOption.paymentInfo.paymentCode,
                                                            paymentType = paymentOption.paymentInfo.paymentType,
                                                        },
                                                        productType = paymentOption.productType,
                                                    };
                                                    stack.Children.Add(ViewModel.GetPaymentOptionsIcon(paymentOptionSingle, paymentOption.paymentInfo.paymentCode?.ToUpper()));
                                                    stack.Children.Add(ViewModel.GetPaymentOptionsLabel(paymentOptionSingle, paymentOptionSingle.paymentInfo.paymentCode));
                                                    paymentOptionGrid = ViewModel.GetPaymentOptionsGrid();
                                                    // Each extra card gets its own recognizer with the
                                                    // handler attached, so a tap reports this card's
                                                    // ClassId.
                                                    optionGestureRecognizer = new TapGestureRecognizer();
                                                    if (paymentOption.paymentInfo.paymentCode == PaymentCodes.PT.ToString())
                                                    {
                                                        // PT extras are tagged with the entry's fopCode
                                                        // alone, and FP extras with FP-fopCode-fopSubCode,
                                                        // the same formats the option's first card uses.
                                                        paymentOptionGrid.ClassId = afopOption.fopCode;
                                                    }
                                                    else
                                                    {
                                                        paymentOptionGrid.ClassId = $"{PaymentCodes.FP.ToString()}-{afopOption?.fopCode}-{afopOption?.fopSubCode}";
                                                    }

                                                    optionGestureRecognizer.Tapped += OnPaymentOptionCard_Tapped;
                                                    paymentOptionGrid.GestureRecognizers.Add(optionGestureRecognizer);

                                                    paymentOptionGrid.Children.Add(new Label
                                                    {
                                                        BackgroundColor = (Color)Application.Current.Resources["etColor"],
                                                        IsVisible = false
                                                    }, 0, 0);
                                                    paymentOptionGrid.Children.Add(stack, 1, 0);
                                                    paymentOptionCardView = new CardView
                                                    {
                                                        Content = paymentOptionGrid,
                                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                                        Padding = new Thickness(0, 0, 10, 0)
                                                    };
                                                    paymentGrid.Children.Add(paymentOptionCardView, optionColumnCount, optionRowCount);
                                                }
                                            }
                                        }
                                    }

                                    optionColumnCount++;
                                    if (optionColumnCount == 3)
                                    {
                                        optionColumnCount = 0;
                                        optionRowCount++;
                                    }
                                    // A fresh recognizer is created for the next option, because
                                    // the current one now belongs to the grid of the card just
                                    // placed.
                                    optionGestureRecognizer = new TapGestureRecognizer();
                                }
                            }
                        return paymentGrid;
                    }
                    catch (Exception xe)
                    {
                        // On failure the exception is logged with the serialised option list, and
                        // an empty grid is returned instead of a partly filled one.
                        Utility.ErrorLog(xe, GetType().FullName + "." + GetType().Name, Jsonresult);
                        return new Grid();
                    }



                }
            }
            return paymentGrid;
        }
    }

    public class TravelBankPageXaml : BaseContentPage<TravelBankPageViewModel> { }
}
