/*
 * Backs a page that shows extras (ancillaries) for a flight booking and lets the user price or buy
 * them. Bindable properties raise change notices through SetPropertyChanged, and two commands
 * drive the two user actions. The terms command opens the terms link either in the device browser
 * or in an in-app web view page. The continue command fetches the latest price breakdown, stores
 * it in the shared booking global state, and adds up the "ancillary" elements for
 * TotalPriceAction. If no action is set, it pops the page instead. PurchaseAncillaryClicked builds
 * an add request from ancillaryOperationList, prunes passengers that match results already held in
 * the global AncillaryOperationResult list, then sends the request and reports by toast and
 * callback.
 */
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Properties with setters that call SetPropertyChanged refresh a bound page. The
    /// auto-properties (TotalPriceAction, IsFromMyReservation, ancillaryOperationList and the rest)
    /// raise nothing, so the caller must set them before the commands run.
    /// </summary>
    public class AncillaryDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Both services are created in the constructor; only PurchaseAncillaryClicked uses
        /// AncillaryService, to send the add request.
        /// </summary>
        IAncillaryService AncillaryService;
        IApiAncillaryService apiAncillaryService;

        /// <summary>
        /// These public fields back Ancillaries and SelectedAncillary; writing a field directly
        /// skips the change notification that the property setter raises.
        /// </summary>
        public List<Models.Ancillary.Ancillary> ancillaries;
        public Models.Ancillary.Ancillary selectedAncillary;

        AncillaryListResponseSabre ancillaryResponse;
        string title;
        bool isArabic;
        string termsAndConditionsText;
        string termsAndConditionsRedirectURL;


        public AncillaryListResponseSabre AncillaryResponse
        {
            get
            {
                return ancillaryResponse;
            }
            set
            {
                ancillaryResponse = value;
                SetPropertyChanged(nameof(AncillaryResponse));
            }
        }

        public Models.Ancillary.Ancillary SelectedAncillary
        {
            get
            {
                return selectedAncillary;
            }
            set
            {
                selectedAncillary = value;
                SetPropertyChanged(nameof(SelectedAncillary));
            }
        }

        public List<Models.Ancillary.Ancillary> Ancillaries
        {
            get
            {
                return ancillaries;
            }
            set
            {
                ancillaries = value;
                SetPropertyChanged(nameof(Ancillaries));
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                SetPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// When set, ContinueButtonClicked hands it the summed ancillary amount and a currency
        /// instead of popping the page.
        /// </summary>
        public Action<double, string> TotalPriceAction { get; set; }

        /// <summary>
        /// Nothing in this class assigns TotalAncillaryPrice; ContinueButtonClicked only reads it
        /// as the analytics amount.
        /// </summary>
        public double TotalAncillaryPrice { get; set; }
        public string TotalAncillaryCurrency { get; set; }

        /// <summary>
        /// When true and the flight is not an exchange, the purchase request uses the AEMR flow and
        /// goes through the reservation pruning branch.
        /// </summary>
        public bool IsFromMyReservation { get; set; }

        /// <summary>
        /// Replaced on each purchase call, so after a call it holds the request that was last sent.
        /// </summary>
        public AddAncillaryRequest addAncillaryRequest { get; set; }

        public bool IsAncillaryPurchased { get; set; }

        /// <summary>
        /// The purchase request takes this same list object, not a copy. Unless the update branch
        /// swaps in a new list, the RemoveAll calls in PurchaseAncillaryClicked also change the
        /// caller's list and its passenger lists.
        /// </summary>
        public List<AncillaryOperation> ancillaryOperationList { get; set; }
        public bool IsArabic
        {
            get
            {
                return isArabic;
            }
            set
            {
                isArabic = value;
                SetPropertyChanged(nameof(IsArabic));
            }
        }

        public string TermsAndConditionsText
        {
            get
            {
                return termsAndConditionsText;
            }
            set
            {
                termsAndConditionsText = value;
                SetPropertyChanged(nameof(TermsAndConditionsText));
            }
        }
        public string TermsAndConditionsRedirectURL
        {
            get
            {
                return termsAndConditionsRedirectURL;
            }
            set
            {
                termsAndConditionsRedirectURL = value;
                SetPropertyChanged(nameof(TermsAndConditionsRedirectURL));
            }
        }

        public ICommand ContinueButtonCommand { get; private set; }
        public ICommand OnTermsAndConditionsCommand { get; private set; }

        /// <summary>
        /// ContinueButtonClicked is async void, so its command fires it without awaiting; the terms
        /// command awaits its task inside the lambda.
        /// </summary>
        public AncillaryDetailViewModel()
        {
            apiAncillaryService = new ApiAncillaryService();
            AncillaryService = new AncillaryService(apiAncillaryService);

            ContinueButtonCommand = new Command(() => ContinueButtonClicked());
            OnTermsAndConditionsCommand = new Command(async () => await OnTermsAndConditions_Tapped());
        }

        /// <summary>
        /// Does nothing when the URL is null or empty. isPDF is a case-sensitive substring test, so
        /// "terms.pdf?lang=en" counts as a PDF but "TERMS.PDF" does not. Only a PDF on Android goes
        /// to the external browser; HTML links, and PDFs on other platforms, go to the in-app web
        /// view.
        /// </summary>
        public async Task OnTermsAndConditions_Tapped()
        {
            try
            {
                if (!string.IsNullOrEmpty(TermsAndConditionsRedirectURL))
                {
                    bool isPDF = TermsAndConditionsRedirectURL.Contains(".pdf");

                    if ((isPDF && (Device.RuntimePlatform == Device.Android)))
                    {
                        // Invoking the web browser on Android to open the PDF URL
                        if (Uri.TryCreate(TermsAndConditionsRedirectURL, UriKind.RelativeOrAbsolute, out Uri uri))
                        {
                            Device.OpenUri(uri: uri ?? new Uri(TermsAndConditionsRedirectURL));
                        }
                        else
                        {
                            // Reached only when the string cannot be parsed as a relative or
                            // absolute URI.
                            Resources.InvalidURI.ToToast();
                        }
                    }
                    else
                    {
                        // Invoking the inAppWebview to open the PDF and HTML URLS
                        AncillaryTermsAndConditionsWebView ancillaryTermsAndConditionsWebView = new AncillaryTermsAndConditionsWebView(redirectURL: TermsAndConditionsRedirectURL, isPDF: isPDF)
                        {
                            BarBackgroundColor = Color.White
                        };

                        // The web view page is pushed on the shared page service's navigation
                        // stack and carries the isPDF flag so it can choose how to show the
                        // content.
                        await PageService.GetPageServiceInstance.OnPushAsync(ancillaryTermsAndConditionsWebView);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failure here leaves the current page in
                // place with no message.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        public async void ContinueButtonClicked()
        {
            try
            {
                // The HUD lives for the whole using block and is disposed when the block exits,
                // including when an exception is thrown.
                using (HUD hud = new HUD())
                {
                    SelectFlightResponse selectFlightResponse = new SelectFlightResponse();
                    // Asks for the current price breakdown with the stored Sabre cookies; exchange
                    // flights use the ADVANCE_EXCHANGE flow and every other flight uses AEMR.
                    selectFlightResponse = await new BookingService(new ApiBookingService())
                               .GetLatestPriceBreakDownAsync(Priority.UserInitiated, new GetCurrentPriceRequest
                               {
                                   CookieSabreDataRequest = new CookieSabreDataRequest
                                   {
                                       SabreCookies = SabreCookieGlobalVariables.SabreCookies
                                   },
                                   Flow = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight ? Flow.ADVANCE_EXCHANGE : Flow.AEMR
                               }, "Bearer OAUTH-TOKEN");
                    // Only a response whose StatusAPI equals the Success name, ignoring case,
                    // overwrites the global product breakdowns and total; otherwise the stored
                    // values stay as they were.
                    if (selectFlightResponse != null && string.Equals(selectFlightResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                    {
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns = selectFlightResponse.productBreakdowns;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice = selectFlightResponse.total;
                    }

                    // Starting from 0 and null means a response without an ancillary breakdown
                    // hands (0, null) to TotalPriceAction.
                    double totalprice = 0;
                    string currency = null;
                    if (selectFlightResponse.productBreakdowns != null && selectFlightResponse.productBreakdowns.Count > 0)
                    {
                        // Takes the first breakdown whose label is exactly "ancillary", compared
                        // case-sensitively; later breakdowns with the same label are ignored.
                        ProductBreakdown productBreakdown = selectFlightResponse.productBreakdowns.Where(d => d.label == "ancillary").FirstOrDefault();

                        if (productBreakdown != null && productBreakdown.breakdownElements != null && productBreakdown.breakdownElements.Count > 0)
                        {
                            // The first alternative of each priced element is added to the total.
                            // For example, elements priced 20 and 35 give 55.
                            foreach (var lstbreakdownElements in productBreakdown.breakdownElements)
                            {
                                // Elements without a price or with an empty first alternative add
                                // nothing and leave the currency unchanged.
                                if (lstbreakdownElements.price != null && lstbreakdownElements.price.alternatives != null && lstbreakdownElements.price.alternatives.Count > 0 && lstbreakdownElements.price.alternatives[0].Count > 0)
                                {
                                    totalprice += lstbreakdownElements.price.alternatives[0][0].amount;
                                    // The currency is overwritten on each priced element, so the
                                    // last one decides it; amounts are added as they come,
                                    // whatever their currency.
                                    currency = lstbreakdownElements.price?.alternatives[0][0].currency;
                                }
                            }
                        }
                    }
                    if (TotalPriceAction != null)
                    {
                        try
                        {
                            // The analytics call has its own try, so a failure there is logged and
                            // does not stop the TotalPriceAction call below.
                            DependencyService.Get<IAnalytics>().Ancillery(new AncillaryAnalytics { Amount = TotalAncillaryPrice.ToString(), AncillaryCode = " " });
                        }
                        catch (Exception ex)
                        {
                            Utility.ErrorLog(ex, GetType().Name + "." + GetType().FullName);
                        }

                        TotalPriceAction(totalprice, currency);
                    }
                    else
                    {
                        // With no action set, the page closes itself after the price refresh.
                        await PageService.GetPageServiceInstance.OnPopAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Sends the chosen extras for the current booking or reservation. Before sending, it drops
        /// passengers and operations that would not change anything. onAncillaryPurchased runs only
        /// when every operation result succeeds.
        /// </summary>
        public async Task PurchaseAncillaryClicked(string addOrUpdateText, Action<bool, List<AncillaryOperationResult>> onAncillaryPurchased)
        {
            try
            {
                // When offline, a network message is shown and the method returns before any HUD
                // or request.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                using (HUD hud = new HUD())
                {
                    // Flow choice: an exchange flight gives ADVANCE_EXCHANGE, otherwise a
                    // reservation gives AEMR, otherwise NORMAL.
                    addAncillaryRequest = new AddAncillaryRequest()
                    {
                        CookieSabreDataRequest = new CookieSabreDataRequest { SabreCookies = SabreCookieGlobalVariables.SabreCookies },
                        Flow = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight ? Flow.ADVANCE_EXCHANGE : (IsFromMyReservation ? Flow.AEMR : Flow.NORMAL),
                        Storefront = Storefront.Any
                    };
                    addAncillaryRequest.ancillaryOperations = ancillaryOperationList;

                    AddAncillaryResponse addAncillaryResponse;

                    // New-booking branch. Add to cart and purchase bundle only drop zero-quantity
                    // passengers; any other button text is treated as an update and prunes against
                    // the stored results.
                    if (!IsFromMyReservation && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        if (string.Equals(addOrUpdateText, Resources.AddToCart, StringComparison.OrdinalIgnoreCase) || string.Equals(addOrUpdateText, Resources.PurchaseBundle, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (AncillaryOperation ancillaryOperation in addAncillaryRequest.ancillaryOperations)
                            {
                                ancillaryOperation.selectedPassengers?.RemoveAll(pax => pax.quantity == 0);
                            }
                        }
                        else
                        {
                            // With no stored results there is nothing to compare against, so the
                            // operations are sent as selected.
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Count > 0)
                            {
                                // Code to Remove unnessesary requests for ancillaries already added and whose selected quantity in the selected passenger hasn't been modified.
                                List<AncillaryOperation> neededAncillaryOperations = new List<AncillaryOperation>();
                                foreach (AncillaryOperation ancillaryOperation in addAncillaryRequest.ancillaryOperations)
                                {
                                    // The copy keeps the operation's code and travel part but
                                    // starts with an empty passenger list, which is filled only
                                    // from matching stored results.
                                    AncillaryOperation neededAncillaryOperation = new AncillaryOperation
                                    {
                                        ancillaryCode = ancillaryOperation.ancillaryCode,
                                        selectedTravelPart = ancillaryOperation.selectedTravelPart,
                                        selectedPassengers = new List<SelectedPassenger>()
                                    };
                                    foreach (var item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult)
                                    {
                                        if (item.ancillaryCode == ancillaryOperation.ancillaryCode)
                                        {
                                            if (item?.selectedTravelPart?.origin == ancillaryOperation.selectedTravelPart.origin)
                                            {
                                                if (item?.selectedTravelPart?.destination == ancillaryOperation.selectedTravelPart.destination)
                                                {
                                                    if (item?.selectedTravelPart?.departure == ancillaryOperation.selectedTravelPart.departure)
                                                    {
                                                        // A passenger is kept once, unless a stored result for
                                                        // this segment holds its index with the same quantity.
                                                        neededAncillaryOperation.selectedPassengers.AddRange(ancillaryOperation.selectedPassengers.Where(pax => !neededAncillaryOperation.selectedPassengers.Contains(pax) && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Any(res => res != null && res.ancillaryCode == ancillaryOperation.ancillaryCode && res.selectedTravelPart?.origin == ancillaryOperation.selectedTravelPart.origin && res.selectedTravelPart?.destination == ancillaryOperation.selectedTravelPart.destination && res.selectedTravelPart?.departure == ancillaryOperation.selectedTravelPart.departure && res.passengerIndex == pax.index && res.assignedQuantity == pax.quantity)).ToList());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Example: the stored results hold passenger 0 with quantity 1
                                    // for this code and segment. Selected passengers 0 (quantity
                                    // 1) and 1 (quantity 2) leave only passenger 1. An operation
                                    // with no matching stored result gets no passengers and is
                                    // dropped here.
                                    if (neededAncillaryOperation.selectedPassengers.Count > 0)
                                    {
                                        neededAncillaryOperations.Add(neededAncillaryOperation);
                                    }
                                }
                                // If every operation was pruned away, the original list is kept
                                // unchanged and is sent in full.
                                if (neededAncillaryOperations.Count > 0)
                                {
                                    addAncillaryRequest.ancillaryOperations = neededAncillaryOperations;
                                }
                            }
                        }
                    }
                    else
                    {
                        // This works for Exchange and Manage my reservation flow
                        // This code is to remove passengers against already added ancillaries whose selected quantity hasn't been modified
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Count > 0)
                        {
                            // For each stored result on the same code and segment, this scans the
                            // selected passengers. A passenger whose index matches and whose
                            // quantity is unchanged is removed; a matching passenger with a
                            // changed quantity is kept. When no index matches, the loop ends with
                            // indexList holding the last passenger's index, and that passenger is
                            // removed only if its quantity equals its original quantity.
                            foreach (AncillaryOperation ancillaryOperation in addAncillaryRequest.ancillaryOperations)
                            {
                                foreach (var item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult)
                                {
                                    if (item.ancillaryCode == ancillaryOperation.ancillaryCode)
                                    {
                                        if (item?.selectedTravelPart?.origin == ancillaryOperation.selectedTravelPart.origin)
                                        {
                                            if (item?.selectedTravelPart?.destination == ancillaryOperation.selectedTravelPart.destination)
                                            {
                                                if (item?.selectedTravelPart?.departure == ancillaryOperation.selectedTravelPart.departure)
                                                {
                                                    // Example: passengers 0 (quantity 1) and 1 (quantity
                                                    // 2) with a stored result for index 1 at quantity 2
                                                    // give isPax true and indexList [1], so passenger 1
                                                    // is removed. The same result at quantity 3 leaves
                                                    // indexList empty and removes nobody.
                                                    bool isPax = false;
                                                    List<int> indexList = new List<int>();
                                                    foreach (SelectedPassenger selectedPassenger in ancillaryOperation.selectedPassengers)
                                                    {
                                                        if (selectedPassenger.index == item.passengerIndex)
                                                        {
                                                            isPax = true;
                                                            indexList = new List<int>();
                                                            if (selectedPassenger.quantity != item.assignedQuantity)
                                                            {
                                                                break;
                                                            }
                                                            indexList.Add(selectedPassenger.index);
                                                            break;
                                                        }
                                                        indexList = new List<int>();
                                                        indexList.Add(selectedPassenger.index);
                                                        isPax = false;
                                                    }
                                                    if (isPax && indexList.Count > 0)
                                                    {
                                                        ancillaryOperation.selectedPassengers?.RemoveAll(pax => pax.index == indexList[0]);
                                                    }
                                                    else if (!isPax && indexList.Count > 0)
                                                    {
                                                        ancillaryOperation.selectedPassengers?.RemoveAll(pax => pax.index == indexList[0] && pax.quantity == pax.originallySelectedQuantity);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // This code is to eliminate the Selected Passengers whose quantity is unchanged from the originally selected quantity.
                        foreach (AncillaryOperation ancillaryOperation in addAncillaryRequest.ancillaryOperations)
                        {
                            // Example: a passenger first given 2 and still at 2 is dropped, while
                            // one raised to 3 or lowered to 0 stays in the request.
                            ancillaryOperation.selectedPassengers?.RemoveAll(pax => pax.quantity == pax.originallySelectedQuantity);
                        }
                    }
                    // Operations left with no passengers are removed. The request is still sent if
                    // this empties the list.
                    addAncillaryRequest.ancillaryOperations.RemoveAll(opr => opr.selectedPassengers == null || opr.selectedPassengers.Count == 0);

                    addAncillaryResponse = await AncillaryService.AddAncillaryAsync(Priority.UserInitiated, addAncillaryRequest, "Bearer OAUTH-TOKEN");

                    string request = JsonConvert.SerializeObject(addAncillaryRequest);
                    string result = JsonConvert.SerializeObject(addAncillaryResponse);

                    // A null response gets the generic message without any API text.
                    if (addAncillaryResponse != null)
                    {
                        // The per-result check below decides success. A response reaches it when
                        // StatusAPI matches the Success name or MessageAPI matches the Error name,
                        // both compared ignoring case; otherwise the API message is shown.
                        if (string.Equals(addAncillaryResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase) || string.Equals(addAncillaryResponse.MessageAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Error), StringComparison.OrdinalIgnoreCase))
                        {
                            // Every operation result must be successful. No results at all counts
                            // as a failure.
                            if (addAncillaryResponse.ancillaryOperationResults?.Count > 0 && addAncillaryResponse.ancillaryOperationResults.All(r => r.successful))
                            {
                                // The button text chooses the toast: add to cart or purchase
                                // bundle shows "added", and any other text shows "updated".
                                if (string.Equals(addOrUpdateText, Resources.AddToCart, StringComparison.OrdinalIgnoreCase) || string.Equals(addOrUpdateText, Resources.PurchaseBundle, StringComparison.OrdinalIgnoreCase))
                                {
                                    Resources.AncillaryAddedSuccessfully.ToToast();
                                }
                                else
                                {
                                    Resources.AncillaryUpdatedSuccessfully.ToToast();
                                }
                                // This is the only call to the callback, so it always receives
                                // true; on every failure path it is not called at all.
                                onAncillaryPurchased?.Invoke(true, addAncillaryResponse.ancillaryOperationResults);
                            }
                            else
                            {
                                (Resources.CanNotAddAncillary + " " + addAncillaryResponse.MessageAPI).ToToast();
                            }
                        }
                        else
                        {
                            (Resources.CanNotAddAncillary + " " + addAncillaryResponse.MessageAPI).ToToast();
                        }
                    }
                    else
                    {
                        Resources.CanNotAddAncillary.ToToast();
                    }
                }
            }
            catch (Exception ex)
            {
                // The HUD is disposed as the using block unwinds before this log runs; the
                // exception is not rethrown, so the caller sees the task complete normally.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
