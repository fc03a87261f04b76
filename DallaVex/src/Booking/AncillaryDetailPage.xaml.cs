/*
 * Builds a page that lists the ancillary items of one group and lets the user pick quantities per
 * passenger and travel part, then send them to the cart. The constructor fills an
 * AncillaryDetailViewModel, sets up the terms-and-conditions link and layout direction, and starts
 * PrepareTheUI. PrepareTheUI loads the airport list and builds one card per ancillary in code,
 * with a stepper or checkbox per passenger. It also keeps a running price total and
 * AncillaryOperation lists that the purchase button hands to the view model. After a purchase
 * succeeds, results are merged into the shared BookingGlobalVariables cart. A bundle containing
 * code 0B5 then leads to a seat map, through RedirectToSeatMap and, from a reservation,
 * ChangeSeat_MyTrip.
 */
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Shared;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class AncillaryDetailPage : ContentPage
    {

        /// <summary>
        /// Title is the page heading given to the view model; action is passed to the view model as
        /// TotalPriceAction. initializeSeatsMTOResponse and isTicketed are only used later by
        /// ChangeSeat_MyTrip, and pnr is just stored on PNR. selectedAncillaryGroup is dereferenced
        /// at once to read its ancillaries, so it must not be null even though later lines use
        /// null-conditional access on it.
        /// </summary>
        public AncillaryDetailPage(AncillaryListResponseSabre ancillaryResponse, AncillaryGroup selectedAncillaryGroup, string Title, bool isFromMyReservation = false, bool isTicketed = false, InitializeSeatsMTOResponse initializeSeatsMTOResponse = null, string pnr = null, Action<double, string> action = null)
        {
            // The view model is created and bound before InitializeComponent so the XAML bindings
            // find their source when the controls are built.
            BindingContext = ViewModel = new AncillaryDetailViewModel();
            ViewModel.Ancillaries = selectedAncillaryGroup.ancillaries;
            ViewModel.AncillaryResponse = ancillaryResponse;
            AncillaryResponse = ancillaryResponse;
            SelectedAncillaryGroup = selectedAncillaryGroup;
            ViewModel.IsFromMyReservation = isFromMyReservation;
            ViewModel.TotalPriceAction = action;
            // Named XAML elements such as lblTermsAndCondition and stackTermsAndConditions only
            // exist after this call, which is why hiding them happens further down.
            InitializeComponent();


            try
            {
                ViewModel.TermsAndConditionsText = selectedAncillaryGroup?.Name != null ? selectedAncillaryGroup?.Name + " " + DallaVex.Shared.Resources.TermsAndConditions : null;
                ViewModel.TermsAndConditionsText = ViewModel.TermsAndConditionsText != null ? ViewModel?.TermsAndConditionsText?.ToLower() : null;
                // The group's own terms URL wins; otherwise the first ancillary's URL is used, and
                // with neither the URL is null, which hides the terms section below.
                if (selectedAncillaryGroup?.TermsAndConditions != null && !string.IsNullOrEmpty(selectedAncillaryGroup?.TermsAndConditions))
                {
                    ViewModel.TermsAndConditionsRedirectURL = selectedAncillaryGroup?.TermsAndConditions != null ? selectedAncillaryGroup?.TermsAndConditions : null;
                }
                else
                {
                    if (selectedAncillaryGroup?.ancillaries != null && selectedAncillaryGroup != null && selectedAncillaryGroup.ancillaries?.Count > 0 && selectedAncillaryGroup != null && selectedAncillaryGroup.ancillaries?.FirstOrDefault()?.TermsAndConditions != null)
                    {
                        ViewModel.TermsAndConditionsRedirectURL = selectedAncillaryGroup != null && selectedAncillaryGroup.ancillaries?.FirstOrDefault()?.TermsAndConditions != null ? selectedAncillaryGroup.ancillaries?.FirstOrDefault()?.TermsAndConditions : null;
                    }
                    else
                    {
                        ViewModel.TermsAndConditionsRedirectURL = null;
                    }
                }

                PNR = pnr;
                // IsArabic is driven by LanguageCode matching AR-EG, while the flow direction
                // further down is driven by the separate Settings.Current.Language value.
                if (Settings.Current.LanguageCode != null && Settings.Current.LanguageCode.Equals("AR-EG", StringComparison.OrdinalIgnoreCase))
                {
                    ViewModel.IsArabic = true;
                }
                else
                {
                    ViewModel.IsArabic = false;
                }
                // An empty or null URL hides both the label and its container, so no dead link is
                // shown.
                if (string.IsNullOrEmpty(ViewModel.TermsAndConditionsRedirectURL))
                {
                    lblTermsAndCondition.IsVisible = false;
                    stackTermsAndConditions.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                // Errors in the terms and language setup are only logged, so the rest of the
                // constructor still runs and the page is still built.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
            InitializeSeatsMTOResponse = initializeSeatsMTOResponse;
            IsTicketed = isTicketed;
            // The airport service is created here because PrepareTheUI, called right after, needs
            // it to turn airport codes into display names.
            var apiService = new ApiService(Keys.MicroServiceUrl);
            _iAirportService = new AirportService(apiService);
            ViewModel.Title = Title;
            // PrepareTheUI is async void, so the constructor returns once it reaches its first
            // await; the cards are added to the page later, when the airport list arrives.
            PrepareTheUI();
            // Right-to-left layout is applied when the Language setting equals the name of
            // Language.AR; every other value gives left-to-right.
            if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.AR))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }
        }
        /// <summary>
        /// Passed on to the change-seat page in ChangeSeat_MyTrip.
        /// </summary>
        public bool IsTicketed { get; set; }
        public string PNR { get; set; }
        /// <summary>
        /// Seat initialization result for the reservation flow; ChangeSeat_MyTrip checks its status
        /// and past-reservation flag before opening the change-seat page.
        /// </summary>
        public InitializeSeatsMTOResponse InitializeSeatsMTOResponse { get; set; }
        /// <summary>
        /// Same instance as BindingContext; both references are used in this class.
        /// </summary>
        AncillaryDetailViewModel ViewModel;
        /// <summary>
        /// Holds the itinerary and passenger data that PrepareTheUI uses to resolve travel-part
        /// references and passenger names.
        /// </summary>
        AncillaryListResponseSabre AncillaryResponse;
        /// <summary>
        /// The group whose ancillaries PrepareTheUI turns into cards.
        /// </summary>
        AncillaryGroup SelectedAncillaryGroup;
        readonly IAirportService _iAirportService;

        /// <summary>
        /// Builds the whole list in code. The outer loop makes one card per ancillary, the middle
        /// loop one section per travel-part offer, and the inner loop one row per passenger offer.
        /// Each row's handlers update the local totals and lists captured from the enclosing loops,
        /// and the card's purchase button later sends those lists to the view model. Any exception,
        /// including a failed airport lookup, is logged, and the page then shows whatever was added
        /// before the failure.
        /// </summary>
        public async void PrepareTheUI()
        {
            try
            {
                // The HUD is disposed when this block ends, which is after the awaited airport
                // call and the whole build, so the indicator covers both.
                using (new HUD())
                {
                    var allAirportsResponse = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    // The page-level total starts at zero; only successful purchases below add to
                    // it.
                    ViewModel.TotalAncillaryPrice = 0.0;
                    StackLayout stackLayout = new StackLayout();
                    foreach (Models.Ancillary.Ancillary ancillary in SelectedAncillaryGroup.ancillaries)
                    {
                        StackLayout ancillaryDetail = new StackLayout();

                        // With several ancillaries every detail section starts collapsed so the
                        // list stays short; a single ancillary is shown expanded.
                        if (SelectedAncillaryGroup.ancillaries.Count > 1)
                            ancillaryDetail.IsVisible = false;
                        else
                            ancillaryDetail.IsVisible = true;

                        // This check mark is hidden at first and shown when any passenger already
                        // has a quantity or when a purchase succeeds.
                        Label isAncillaryAddedIcon = new Label()
                        {
                            HorizontalOptions = LayoutOptions.EndAndExpand,
                            TextColor = Color.FromHex("#2E7D32"),
                            FontFamily = Device.RuntimePlatform == "iOS" ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                            Text = FontAwesome.FACheck,
                            IsVisible = false
                        };

                        // An ancillary counts as a bundle when it has at least one bundle item.
                        // Bundles use a per-passenger checkbox and the bundle button texts, and
                        // other items use a quantity stepper.
                        var IsBundle = ancillary.bundleItems != null && ancillary.bundleItems.Count > 0 ? true : false;
                        // The chevron starts as up for bundles and down otherwise; the tap handler
                        // below flips it by the detail section's real visibility, not by this
                        // starting icon.
                        Label moreDetailLabel = new Label()
                        {
                            Text = IsBundle ? FontAwesome.FAChevronCircleUp : FontAwesome.FAChevronCircleDown,
                            HorizontalOptions = LayoutOptions.End,
                            TextColor = Color.FromHex("#2E7D32"),
                            FontFamily = Device.RuntimePlatform == "iOS" ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),

                        };

                        // The unit price shown on the card is taken from the first passenger offer
                        // of the first travel part, with 0 when that chain yields null; the
                        // currency comes from the same place.
                        var price = ancillary.travelPartOffers?.FirstOrDefault()?.passengerOffers?.FirstOrDefault()?.ancillaryPrice?.totalPrice?.alternatives[0][0]?.amount ?? 0;
                        var currency = ancillary.travelPartOffers?.FirstOrDefault()?.passengerOffers?.FirstOrDefault()?.ancillaryPrice?.totalPrice?.alternatives[0][0]?.currency;
                        // The price is rounded up and grouped with invariant culture, so 1234.2 is
                        // shown as 1,235. The maximum per passenger comes from the ancillary's
                        // configuration.
                        Label priceLabel = new Label()
                        {
                            Text = $"{string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(price))} {currency}/{DallaVex.Shared.Resources.PerItem} - {DallaVex.Shared.Resources.MaxQuantityPerPassenger} {ancillary.ancillaryConfiguration.maxQuantityPerPax}",
                            TextColor = Color.FromHex("#9E9E9E"),
                            Margin = new Thickness(10, 0),
                        };

                        Label description = new Label()
                        {
                            Text = ancillary.Description,
                            FontSize = 14,
                            TextColor = Color.FromHex("#666666"),
                            Margin = new Thickness(10, 0),
                            IsVisible = !string.IsNullOrEmpty(ancillary.Description)
                        };

                        StackLayout ancillaryTitleStackLayout = new StackLayout()
                        {
                            Orientation = StackOrientation.Horizontal,
                            Padding = new Thickness(10, 5)
                        };
                        ancillaryTitleStackLayout.Children.Add(new Label()
                        {
                            Text = ancillary.Name,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            TextColor = Color.Black,
                            FontSize = 16
                        });

                        ancillaryTitleStackLayout.Children.Add(isAncillaryAddedIcon);

                        ancillaryTitleStackLayout.Children.Add(moreDetailLabel);

                        StackLayout ancillaryHeaderStackLayout = new StackLayout();
                        ancillaryHeaderStackLayout.Children.Add(ancillaryTitleStackLayout);
                        ancillaryHeaderStackLayout.Children.Add(description);
                        ancillaryHeaderStackLayout.Children.Add(priceLabel);
                        ancillaryHeaderStackLayout.Children.Add(ancillaryDetail);

                        // Tapping the title row toggles the detail section and keeps the chevron
                        // in step: visible shows the up icon, hidden shows the down icon.
                        var tapGestureRecognizer = new TapGestureRecognizer();
                        tapGestureRecognizer.Tapped += (s, e) =>
                        {
                            if (ancillaryDetail.IsVisible)
                            {
                                ancillaryDetail.IsVisible = false;
                                moreDetailLabel.Text = FontAwesome.FAChevronCircleDown;
                            }
                            else
                            {
                                ancillaryDetail.IsVisible = true;
                                moreDetailLabel.Text = FontAwesome.FAChevronCircleUp;
                            }

                        };
                        ancillaryTitleStackLayout.GestureRecognizers.Add(tapGestureRecognizer);


                        // Route text such as "origin > destination", set for each travel part from
                        // the airport short names and shown as that part's heading.
                        string ancillaryForItem = string.Empty;
                        // Running total for this ancillary. It starts with the price of the
                        // quantities already in the cart and is changed by every stepper or
                        // checkbox event in this card.
                        double totalPrice = 0.0;
                        // Placeholder only; the variable is reassigned further down. The handlers
                        // capture the variable rather than this object, so they update the label
                        // that is actually added to the card.
                        Label totalPriceLabel = new Label();

                        // One AncillaryOperation per travel part of this ancillary, handed to the
                        // view model when the purchase button is clicked.
                        List<AncillaryOperation> ancillaryOperationLists = new List<AncillaryOperation>();
                        // Net count of items the user added or removed in this card since it was
                        // built, so it can go below zero when existing cart items are removed.
                        int totalNumberOfItemsPurchased = 0;

                        // Starts disabled and grey, and is enabled only by the selection handlers
                        // or left as is; its text changes to the update variants when items are
                        // already in the cart.
                        Button purchaseAncillaryButton = new Button()
                        {
                            Text = IsBundle ? DallaVex.Shared.Resources.PurchaseBundle : DallaVex.Shared.Resources.AddToCart,
                            Margin = new Thickness(10, 5),
                            BackgroundColor = Color.White,
                            BorderWidth = 1.5,
                            CornerRadius = 2,
                            IsEnabled = false,
                            BorderColor = Color.FromHex("#9E9E9E"),
                            TextColor = Color.FromHex("#2E7D32")
                        };
                        // Set when any passenger already has a current cart quantity. It changes
                        // the enable rule so that reducing items to a lower or zero quantity can
                        // still be submitted.
                        bool isAncillaryPreviouslyAdded = false;
                        List<AncillaryOperationResult> ancillaryOperationResults = new List<AncillaryOperationResult>();
                        foreach (TravelPartOffer travelPart in ancillary.travelPartOffers)
                        {
                            SelectedTravelPart selectedTravelPart = new SelectedTravelPart();
                            AncillaryOperation ancillaryOperation = new AncillaryOperation() { ancillaryCode = ancillary.code };
                            // The offer's reference is matched against the itinerary id first,
                            // then against each itinerary part id, then against segment ids. This
                            // decides whether the operation targets the whole trip (ITINERARY),
                            // one part (ITINERARY_PART) or one segment (SEGMENT).
                            string @ref = travelPart.travelPart.@ref;
                            if (AncillaryResponse.itinerary.id == @ref)
                            {
                                // For a whole-trip offer, origin is the first segment of the first
                                // part and destination the last segment of the last part. Airport
                                // codes are compared in upper case against the loaded airport
                                // list.
                                var origin = allAirportsResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == AncillaryResponse.itinerary.itineraryParts?.FirstOrDefault().segments?.FirstOrDefault()?.origin?.ToUpper()).FirstOrDefault();
                                var destination = allAirportsResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == AncillaryResponse.itinerary.itineraryParts?.LastOrDefault()?.segments?.LastOrDefault()?.destination?.ToUpper()).LastOrDefault();
                                ancillaryForItem = $"{origin.AirportShortName} > {destination.AirportShortName}";
                                // A missing departure falls back to default(DateTime). The
                                // departure, origin and destination set here are the keys later
                                // used to match cart entries.
                                selectedTravelPart = new SelectedTravelPart { departure = AncillaryResponse?.itinerary?.itineraryParts?.FirstOrDefault()?.segments?.FirstOrDefault()?.departure ?? new DateTime(), destination = destination.AirportCode, origin = origin.AirportCode, id = @ref, type = "ITINERARY" };
                            }
                            else
                            {
                                // Every itinerary part is checked. If more than one matches, the
                                // last match decides the route text and the travel part.
                                foreach (var itparts in AncillaryResponse.itinerary?.itineraryParts)
                                {
                                    if (itparts.id == @ref)
                                    {
                                        var origin = allAirportsResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == itparts.segments?.FirstOrDefault().origin?.ToUpper()).FirstOrDefault();
                                        var destination = allAirportsResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == itparts.segments?.LastOrDefault().destination?.ToUpper()).FirstOrDefault();
                                        ancillaryForItem = $"{origin.AirportShortName} > {destination.AirportShortName}";
                                        selectedTravelPart = new SelectedTravelPart { departure = itparts.segments?.FirstOrDefault()?.departure ?? new DateTime(), destination = destination.AirportCode, origin = origin.AirportCode, id = @ref, type = "ITINERARY_PART" };
                                    }
                                    else if (itparts.segments.Where(segment => segment.id == @ref).FirstOrDefault() != null)
                                    {
                                        var origin = allAirportsResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == itparts.segments.Where(segment => segment.id == @ref).FirstOrDefault().origin?.ToUpper()).FirstOrDefault();
                                        var destination = allAirportsResponse.AirportList.Where(a => a.AirportCode?.ToUpper() == itparts.segments.Where(segment => segment.id == @ref).FirstOrDefault().destination?.ToUpper()).FirstOrDefault();
                                        ancillaryForItem = $"{origin.AirportShortName} > {destination.AirportShortName}";
                                        selectedTravelPart = new SelectedTravelPart { departure = itparts.segments.Where(segment => segment.id == @ref).FirstOrDefault()?.departure ?? new DateTime(), destination = destination.AirportCode, origin = origin.AirportCode, id = @ref, type = "SEGMENT" };
                                    }
                                }

                            }
                            // The operation keeps the resolved travel part so cart results can
                            // later be matched by code, route and departure.
                            ancillaryOperation.selectedTravelPart = selectedTravelPart;

                            StackLayout travelPartHeaderStackLayout = new StackLayout();
                            travelPartHeaderStackLayout.Children.Add(new HeaderDivider());

                            travelPartHeaderStackLayout.Children.Add(new Label()
                            {
                                Text = ancillaryForItem,
                                TextColor = Color.Black,
                                FontSize = 16,
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                Margin = new Thickness(10, 5)
                            });

                            StackLayout headerDividerStackLayout = new StackLayout()
                            {
                                Padding = new Thickness(5)
                            };
                            headerDividerStackLayout.Children.Add(new HeaderDivider());

                            //this list will keep updated according to the ui that the user take action on
                            List<SelectedPassenger> SelectedPassengersList = new List<SelectedPassenger>();
                            // Each passenger offer becomes one row. The stored pax object is
                            // changed here when an earlier cart entry exists, so its
                            // currentlyAssignedQuantity reflects the cart rather than the server
                            // value.
                            foreach (Booking.Models.Ancillary.PassengerOffer pax in travelPart.passengerOffers)
                            {

                                #region setting previously selected items
                                try
                                {
                                    // Cart entries are matched by ancillary code, origin,
                                    // destination, exact departure and passenger index. The
                                    // passenger reference must parse as an integer, or the
                                    // exception is logged and the row uses the server quantities.
                                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Count > 0)
                                    {
                                        foreach (var item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult)
                                        {
                                            if (item.ancillaryCode == ancillaryOperation.ancillaryCode && item?.selectedTravelPart?.origin == selectedTravelPart.origin && item?.selectedTravelPart?.destination == selectedTravelPart.destination && item?.selectedTravelPart?.departure == selectedTravelPart.departure && item.passengerIndex == Int32.Parse(pax.ancillaryPassenger.@ref))
                                            {
                                                // The cart stores the total for the passenger, so
                                                // the part already bought is subtracted. For
                                                // example, a cart quantity of 3 with 1 originally
                                                // bought leaves 2 currently assigned.
                                                pax.currentlyAssignedQuantity = item.assignedQuantity - pax.originalAssignedQuantity;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                                }
                                #endregion

                                //this line ressitiue the items that has been instered into the ancillary cart.
                                var selectedPassenger = new SelectedPassenger() { index = Int32.Parse(pax.ancillaryPassenger.@ref), quantity = pax.originalAssignedQuantity, originallySelectedQuantity = pax.originalAssignedQuantity, currentlySelectedQuantity = pax.currentlyAssignedQuantity };

                                // Outside the reservation and exchange flows the quantity sent is
                                // just the cart quantity; in those flows it starts from the
                                // originally bought quantity.
                                if (!ViewModel.IsFromMyReservation && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                    selectedPassenger.quantity = pax.currentlyAssignedQuantity;

                                // Any existing or already bought quantity shows the check mark.
                                // Only a current cart quantity switches the button to its update
                                // text and the update enable rule.
                                if (pax.originalAssignedQuantity > 0 || pax.currentlyAssignedQuantity > 0)
                                {
                                    isAncillaryAddedIcon.IsVisible = true;
                                    if (pax.currentlyAssignedQuantity > 0)
                                    {
                                        isAncillaryPreviouslyAdded = true;
                                        if (!IsBundle)
                                            purchaseAncillaryButton.Text = DallaVex.Shared.Resources.UpdateCart;
                                        else
                                            purchaseAncillaryButton.Text = DallaVex.Shared.Resources.UpdateBundle;

                                    }
                                }
                                // Per-row price is the current cart quantity times the card's unit
                                // price, for example 2 × 50 gives "100 USD".
                                var priceLabelCel = new Label()
                                {
                                    Text = pax.currentlyAssignedQuantity * price + " " + currency,
                                    VerticalOptions = LayoutOptions.Center,
                                    TextColor = Color.FromHex("#2E7D32"),
                                    HorizontalOptions = LayoutOptions.Start
                                };

                                totalPrice += pax.currentlyAssignedQuantity * price;

                                var alreadyPurchasedItemNumber = new Label
                                {
                                    TextColor = Color.FromHex("#9E9E9E"),
                                    FontSize = 10,
                                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                                    VerticalOptions = LayoutOptions.Center,
                                    IsVisible = false
                                };
                                // The already-purchased note is shown only in the reservation or
                                // exchange flows and only when something was already bought.
                                alreadyPurchasedItemNumber.Text = pax.originalAssignedQuantity + " " + DallaVex.Shared.Resources.ItemsAlreadyPurchased;
                                if(pax.originalAssignedQuantity > 0)
                                {
                                    if (ViewModel.IsFromMyReservation || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                        alreadyPurchasedItemNumber.IsVisible = true;
                                }

                                // Both controls are created up front so the row layout below can
                                // reference quantityLabel, selector and stepper whichever kind of
                                // row this is; the unused ones stay empty.
                                var quantityLabel = new Label();
                                var selector = new Label();
                                var stepper = new Stepper();
                                var tapGestureRecognizerForIteamSelection = new TapGestureRecognizer();

                                if (IsBundle)
                                {
                                    // The checkbox starts checked when the passenger already has
                                    // the bundle in the cart; the icon sizes 25 and 23 go with the
                                    // empty and checked glyphs.
                                    selector = new Label
                                    {
                                        Text = pax.currentlyAssignedQuantity == 0 ? FontAwesome.FASquareO : FontAwesome.CheckSquare,
                                        TextColor = Color.FromHex("#2E7D32"),
                                        FontFamily = Device.RuntimePlatform == "iOS" ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                        FontSize = pax.currentlyAssignedQuantity == 0 ? 25 : 23,
                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center,
                                    };

                                    // Toggling is decided by the glyph currently shown. Checking
                                    // sets quantity 1 and adds one unit price, and unchecking sets
                                    // 0 and subtracts it. The price here comes from this
                                    // passenger's own offer, not the card's unit price.
                                    tapGestureRecognizerForIteamSelection.Tapped += (s, e) =>
                                    {
                                        if (selector.Text == FontAwesome.FASquareO)
                                        {
                                            selector.Text = FontAwesome.CheckSquare;
                                            selector.FontSize = 23;
                                            priceLabelCel.Text = $"{pax.ancillaryPrice.totalPrice.alternatives[0][0].amount} {pax.ancillaryPrice.totalPrice.alternatives[0][0].currency}";
                                            totalPrice += pax.ancillaryPrice.totalPrice.alternatives[0][0].amount;
                                            totalNumberOfItemsPurchased += 1;
                                            selectedPassenger.quantity = 1;
                                        }
                                        else
                                        {
                                            selector.Text = FontAwesome.FASquareO;
                                            selector.FontSize = 25;
                                            priceLabelCel.Text = $"{0} {pax.ancillaryPrice.totalPrice.alternatives[0][0].currency}";
                                            totalPrice -= pax.ancillaryPrice.totalPrice.alternatives[0][0].amount;
                                            totalNumberOfItemsPurchased -= 1;
                                            selectedPassenger.quantity = 0;
                                        }

                                        // A negative total is shown as 0; otherwise the total is
                                        // rounded up with invariant formatting.
                                        if (totalPrice < 0)
                                        {
                                            totalPriceLabel.Text = $"{DallaVex.Shared.Resources.Total} : {String.Format("{0:n0}", 0)} {pax.ancillaryPrice.totalPrice.alternatives[0][0].currency}";
                                        }
                                        else
                                        {
                                            totalPriceLabel.Text = $"{DallaVex.Shared.Resources.Total} : {String.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(totalPrice))} {pax.ancillaryPrice.totalPrice.alternatives[0][0].currency}";

                                        }
                                        // With nothing in the cart before, the button needs a
                                        // positive net item count. With items already in the cart
                                        // it stays enabled unless both the count and the total are
                                        // zero. For example, with 2 items at 50 in the cart,
                                        // removing one gives count −1 and total 50, so the update
                                        // stays possible.
                                        if (!isAncillaryPreviouslyAdded)
                                        {
                                            if (totalNumberOfItemsPurchased > 0)
                                            {
                                                purchaseAncillaryButton.IsEnabled = true;
                                                purchaseAncillaryButton.BorderColor = Color.FromHex("#2E7D32");
                                            }
                                            else
                                            {
                                                purchaseAncillaryButton.IsEnabled = false;
                                                purchaseAncillaryButton.BorderColor = Color.FromHex("#9E9E9E");
                                            }

                                        }
                                        else
                                        {
                                            if (totalNumberOfItemsPurchased == 0 && totalPrice == 0)
                                            {
                                                purchaseAncillaryButton.IsEnabled = false;
                                                purchaseAncillaryButton.BorderColor = Color.FromHex("#9E9E9E");
                                            }
                                            else
                                            {
                                                purchaseAncillaryButton.IsEnabled = true;
                                                purchaseAncillaryButton.BorderColor = Color.FromHex("#2E7D32");
                                            }
                                        }


                                        // The passenger is added only if no entry with the same
                                        // index exists. The row's own entry was already added when
                                        // the row was built, so this normally finds it.
                                        if (SelectedPassengersList.Count > 0)
                                        {
                                            var isPassengerAdded = SelectedPassengersList.Where(p => p.index == selectedPassenger.index)?.FirstOrDefault();
                                            if (isPassengerAdded == null)
                                                SelectedPassengersList.Add(selectedPassenger);
                                        }

                                        else
                                            SelectedPassengersList.Add(selectedPassenger);

                                        if (ancillaryOperation != null)
                                        {
                                            // Operations are matched by ancillary code and route.
                                            // If none matches, this travel part's operation is
                                            // added; either way it points at the shared passenger
                                            // list.
                                            var ancillaryOp = ancillaryOperationLists.Where(op => op.ancillaryCode == ancillaryOperation.ancillaryCode && op.selectedTravelPart.destination == ancillaryOperation.selectedTravelPart.destination && op.selectedTravelPart.origin == ancillaryOperation.selectedTravelPart.origin && op.selectedTravelPart.departure == ancillaryOperation.selectedTravelPart.departure).FirstOrDefault();
                                            if (ancillaryOp == null)
                                            {
                                                ancillaryOperation.selectedPassengers = SelectedPassengersList;
                                                ancillaryOperationLists.Add(ancillaryOperation);
                                            }
                                            else
                                            {
                                                ancillaryOperation.selectedPassengers = SelectedPassengersList;
                                            }
                                        }
                                        else
                                            ancillaryOperation.selectedPassengers = SelectedPassengersList;


                                    };
                                    selector.GestureRecognizers.Add(tapGestureRecognizerForIteamSelection);

                                }
                                else
                                {


                                    // The stepper starts at the current cart quantity and is
                                    // capped at the configured maximum per passenger.
                                    stepper = new Stepper()
                                    {
                                        Value = pax.currentlyAssignedQuantity,
                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                        VerticalOptions = LayoutOptions.Center,
                                        Increment = 1,
                                        Maximum = ancillary.ancillaryConfiguration.maxQuantityPerPax
                                    };

                                    quantityLabel = new Label()
                                    {
                                        Text = $"{stepper.Value} {DallaVex.Shared.Resources.Item} ",
                                        TextColor = Color.Black,
                                        HorizontalOptions = LayoutOptions.Start,
                                        VerticalOptions = LayoutOptions.Center,
                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                    };
                                    // In the reservation and exchange flows the stepper counts
                                    // only new items, so its cap is lowered by what was already
                                    // bought. For example, maximum 3 with 1 bought gives a cap of
                                    // 2, and if nothing is left to add the stepper is disabled.
                                    if (ViewModel.IsFromMyReservation || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                    {
                                        if (ancillary.ancillaryConfiguration.maxQuantityPerPax - pax.originalAssignedQuantity > 0)
                                            stepper.Maximum = ancillary.ancillaryConfiguration.maxQuantityPerPax - pax.originalAssignedQuantity;
                                        else
                                            stepper.IsEnabled = false;
                                    }
                                    // Each step moves the total by one unit price of this
                                    // passenger's offer and the net count by the increment of 1.
                                    stepper.ValueChanged += (s, e) =>
                                    {
                                        quantityLabel.Text = (stepper.Value).ToString() + " " + DallaVex.Shared.Resources.Item + ", ";
                                        priceLabelCel.Text = $"{stepper.Value * pax.ancillaryPrice.totalPrice.alternatives[0][0].amount} {pax.ancillaryPrice.totalPrice.alternatives[0][0].currency}";
                                        if (e.NewValue > e.OldValue)
                                        {
                                            totalPrice += pax.ancillaryPrice.totalPrice.alternatives[0][0].amount;
                                            totalNumberOfItemsPurchased += (int)stepper.Increment;
                                            // The quantity sent is the full quantity for the
                                            // passenger. In the reservation or exchange flows that
                                            // is already-bought plus stepper, for example 1 + 2 =
                                            // 3; otherwise it is the stepper value alone.
                                            if (ViewModel.IsFromMyReservation || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                                selectedPassenger.quantity = selectedPassenger.originallySelectedQuantity + (int)stepper.Value;
                                            else
                                                selectedPassenger.quantity = (int)stepper.Value;
                                        }
                                        else
                                        {
                                            totalPrice -= pax.ancillaryPrice.totalPrice.alternatives[0][0].amount;
                                            totalNumberOfItemsPurchased -= (int)stepper.Increment;
                                            if (ViewModel.IsFromMyReservation || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                                selectedPassenger.quantity = selectedPassenger.originallySelectedQuantity + (int)stepper.Value;
                                            else
                                                selectedPassenger.quantity = (int)stepper.Value;
                                        }
                                        if (totalPrice < 0)
                                        {
                                            totalPriceLabel.Text = $"{DallaVex.Shared.Resources.Total} : {String.Format("{0:n0}", 0)} {pax.ancillaryPrice.totalPrice.alternatives[0][0].currency}";
                                        }
                                        else
                                        {
                                            totalPriceLabel.Text = $"{DallaVex.Shared.Resources.Total} : {String.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(totalPrice))} {pax.ancillaryPrice.totalPrice.alternatives[0][0].currency}";
                                        }
                                        // Same enable rule as the bundle checkbox: a positive net
                                        // count when nothing was in the cart, otherwise enabled
                                        // unless both the net count and the total are zero.
                                        if (!isAncillaryPreviouslyAdded)
                                        {
                                            if (totalNumberOfItemsPurchased > 0)
                                            {
                                                purchaseAncillaryButton.IsEnabled = true;
                                                purchaseAncillaryButton.BorderColor = Color.FromHex("#2E7D32");
                                            }
                                            else
                                            {
                                                purchaseAncillaryButton.IsEnabled = false;
                                                purchaseAncillaryButton.BorderColor = Color.FromHex("#9E9E9E");
                                            }

                                        }
                                        else
                                        {
                                            if (totalNumberOfItemsPurchased == 0 && totalPrice == 0)
                                            {
                                                purchaseAncillaryButton.IsEnabled = false;
                                                purchaseAncillaryButton.BorderColor = Color.FromHex("#9E9E9E");
                                            }
                                            else
                                            {
                                                purchaseAncillaryButton.IsEnabled = true;
                                                purchaseAncillaryButton.BorderColor = Color.FromHex("#2E7D32");
                                            }
                                        }

                                        if (SelectedPassengersList.Count > 0)
                                        {
                                            var isPassengerAdded = SelectedPassengersList.Where(p => p.index == selectedPassenger.index)?.FirstOrDefault();
                                            if (isPassengerAdded == null)
                                                SelectedPassengersList.Add(selectedPassenger);
                                        }
                                        else
                                            SelectedPassengersList.Add(selectedPassenger);


                                        if (ancillaryOperation != null)
                                        {
                                            var ancillaryOp = ancillaryOperationLists.Where(op => op.ancillaryCode == ancillaryOperation.ancillaryCode && op.selectedTravelPart.destination == ancillaryOperation.selectedTravelPart.destination && op.selectedTravelPart.origin == ancillaryOperation.selectedTravelPart.origin && op.selectedTravelPart.departure == ancillaryOperation.selectedTravelPart.departure).FirstOrDefault();
                                            if (ancillaryOp == null)
                                            {
                                                ancillaryOperation.selectedPassengers = SelectedPassengersList;
                                                ancillaryOperationLists.Add(ancillaryOperation);
                                            }
                                            else
                                            {
                                                ancillaryOperation.selectedPassengers = SelectedPassengersList;
                                            }
                                        }
                                        else
                                            ancillaryOperation.selectedPassengers = SelectedPassengersList;

                                    };
                                }


                                // The passenger's name is looked up by the offer's reference among
                                // the response's passengers. A missing match makes the name line
                                // below throw, which is logged and stops the build.
                                var ancillaryPassenger = AncillaryResponse.ancillaryPassengers.Where(p => p.id == pax.ancillaryPassenger.@ref)?.FirstOrDefault();
                                StackLayout travelerStackLayout = new StackLayout()
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Orientation = StackOrientation.Horizontal,
                                    Padding = new Thickness(15, 0, 20, 0)
                                };

                                travelerStackLayout.Children.Add(new StackLayout()
                                {
                                    Spacing = 2,
                                    Children =
                                    {
                                        new Label()
                                        {
                                            Text = $"{ancillaryPassenger.lastName}/{ancillaryPassenger.firstName} ",
                                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                            TextColor = Color.Black
                                        },
                                        new StackLayout()
                                        {
                                            Orientation = StackOrientation.Horizontal,
                                            Spacing = 2,
                                            Children =
                                            {
                                                quantityLabel,
                                                priceLabelCel
                                            }
                                        },
                                        alreadyPurchasedItemNumber,
                                    }
                                });

                                if (IsBundle)
                                {
                                    travelerStackLayout.Children.Add(selector);
                                }
                                else
                                {
                                    travelerStackLayout.Children.Add(stepper);
                                }

                                // The checkbox tap recognizer is also attached to the whole row so
                                // tapping anywhere toggles a bundle. For stepper rows it is an
                                // empty recognizer with no handler.
                                travelerStackLayout.GestureRecognizers.Add(tapGestureRecognizerForIteamSelection);
                                headerDividerStackLayout.Children.Add(travelerStackLayout);

                                headerDividerStackLayout.Children.Add(new HeaderDivider() { Margin = new Thickness(5, 0) });
                                // Every passenger of the travel part is added up front with its
                                // starting quantity, so an untouched passenger is still sent with
                                // its existing quantity.
                                SelectedPassengersList.Add(selectedPassenger);

                            }
                            // The operation is stored per travel part even when the user changes
                            // nothing, so clicking update resends the current quantities.
                            ancillaryOperation.selectedPassengers = SelectedPassengersList;
                            ancillaryOperationLists.Add(ancillaryOperation);
                            travelPartHeaderStackLayout.Children.Add(headerDividerStackLayout);

                            ancillaryDetail.Children.Add(travelPartHeaderStackLayout);
                        }

                        // The initial total uses the current culture and no rounding up, whereas
                        // handler updates use invariant culture and round up. The currency comes
                        // from the card's first passenger offer.
                        totalPriceLabel = new Label()
                        {
                            Text = DallaVex.Shared.Resources.Total + " : " + string.Format("{0:n0}", totalPrice) + " " + ancillary.travelPartOffers?.FirstOrDefault()?.passengerOffers?.FirstOrDefault()?.ancillaryPrice?.totalPrice?.alternatives[0][0]?.currency,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            TextColor = Color.FromHex("#2E7D32"),
                            FontSize = 14,
                            Margin = new Thickness(10, 5)
                        };
                        ancillaryDetail.Children.Add(totalPriceLabel);

                        // The click handler captures this card's operations and button, so each
                        // card submits only its own ancillary.
                        purchaseAncillaryButton.Clicked += async (s, e) =>
                        {
                            ((AncillaryDetailViewModel)BindingContext).ancillaryOperationList = ancillaryOperationLists;
                            // The button text tells the view model which action is requested, such
                            // as add, update or purchase bundle; the callback gets whether it
                            // succeeded and the resulting operation results.
                            await ViewModel.PurchaseAncillaryClicked(purchaseAncillaryButton.Text,
                                async (IsAncillaryPurchased, AncillaryOperationResult) =>
                            {
                           if (IsAncillaryPurchased)
                           {
                               // A successful purchase greys out and disables the button until the
                               // user changes a quantity again, and shows the check mark.
                               purchaseAncillaryButton.IsEnabled = false;
                               purchaseAncillaryButton.BorderColor = Color.FromHex("#e0e0e0");
                               isAncillaryAddedIcon.IsVisible = true;

                               ancillaryOperationResults = AncillaryOperationResult;
                               try
                               {
                                   // Results are merged into the shared cart by ancillary code,
                                   // origin, destination, departure date and passenger index. A
                                   // match gets its assigned quantity replaced and anything new is
                                   // appended; an empty cart just takes all results.
                                   if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Count > 0)
                                   {
                                       foreach (var item in AncillaryOperationResult)
                                       {
                                           var previouslyAddedItem = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.AncillaryOperationResult?.Where(i => item?.ancillaryCode == i?.ancillaryCode && item?.selectedTravelPart?.origin == i?.selectedTravelPart?.origin && item?.selectedTravelPart?.destination == i?.selectedTravelPart?.destination && item.selectedTravelPart.departure.Date == i.selectedTravelPart.departure.Date && item?.passengerIndex == i?.passengerIndex)?.FirstOrDefault();
                                           if (previouslyAddedItem != null)
                                           {
                                               BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Where(i => item.ancillaryCode == i.ancillaryCode && item?.selectedTravelPart?.origin == i?.selectedTravelPart?.origin && item?.selectedTravelPart?.destination == i?.selectedTravelPart?.destination && item.selectedTravelPart.departure.Date == i.selectedTravelPart.departure.Date && item.passengerIndex == i.passengerIndex).FirstOrDefault().assignedQuantity = item.assignedQuantity;
                                           }
                                           else
                                           {
                                               BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.Add(item);
                                           }
                                       }
                                   }
                                   else
                                       BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AncillaryOperationResult.AddRange(AncillaryOperationResult);

                                   if (IsBundle)
                                       purchaseAncillaryButton.Text = DallaVex.Shared.Resources.UpdateBundle;
                                   else
                                       purchaseAncillaryButton.Text = DallaVex.Shared.Resources.UpdateCart;
                               }
                               catch (Exception ex)
                               {
                                   Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                               }
                               // The card's running total is added to the page total, so repeated
                               // purchases from the same card add its total again each time.
                               ViewModel.TotalAncillaryPrice += totalPrice;
                               ViewModel.TotalAncillaryCurrency = currency;
                               // After a bundle purchase the page either moves to seat selection
                               // or closes. Seat selection needs a bundle item whose code matches
                               // 0B5 and at least one result with a positive quantity.
                               if (IsBundle)
                               {
                                   var isSelected = AncillaryOperationResult?.Where(ac => ac.assignedQuantity > 0)?.FirstOrDefault();
                                   var isBundleAncillary = ancillary.bundleItems.Where(bun => string.Equals(bun.code, "0B5", StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();
                                   if (isBundleAncillary != null && isSelected != null)
                                       await RedirectToSeatMap();
                                   else
                                       await PageService.GetPageServiceInstance.OnPopAsync();
                               }
                           }
                                }); // Invoke a method to update the UI
                        };
                        // The button is the last child of the detail section, below the total
                        // label.
                        ancillaryDetail.Children.Add(purchaseAncillaryButton);


                        // The card's content is the header, which holds the title row,
                        // description, price line and the collapsible detail section.
                        CardView ancillaryItem = new CardView()
                        {
                            Content = ancillaryHeaderStackLayout,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 5)
                        };

                        stackLayout.Children.Add(ancillaryItem);
                    }
                    // The finished list is added to the page's AncillaryStack in one step at the
                    // end of the build.
                    AncillaryStack.Children.Add(stackLayout);

                }
            }
            catch (Exception ex)
            {

                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        /// <summary>
        /// Opens seat selection after a bundle purchase. Without a connection it shows the network
        /// message and stops. In booking flow it loads the seat map with the stored Sabre cookies,
        /// from the exchange service for exchange flights and from the booking service otherwise.
        /// From a reservation it defers to ChangeSeat_MyTrip.
        /// </summary>
        private async Task RedirectToSeatMap()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                using (new HUD())
                {
                    if (ViewModel.IsFromMyReservation == false)
                    {
                        SeatMapResponse seatMapResponse;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                        {
                            IExchangeService exchangeService = new ExchangeService(new ApiExchangeService());
                            seatMapResponse = await exchangeService.GetSeatMapAsync(Fusillade.Priority.UserInitiated,new CookieSabreDataRequest() { SabreCookies = SabreCookieGlobalVariables.SabreCookies }, "Bearer OAUTH-TOKEN");
                        }
                        else
                        {
                            IBookingService bookingService = new BookingService(new ApiBookingService());
                            seatMapResponse = await bookingService.GetSeatMapAsync(Fusillade.Priority.UserInitiated, new CookieSabreDataRequest() { SabreCookies = SabreCookieGlobalVariables.SabreCookies }, "Bearer OAUTH-TOKEN");
                        }

                        // The passenger seat page opens only when segment seat maps exist and the
                        // status equals the OK name, ignoring case.
                        if (seatMapResponse != null && seatMapResponse.segmentSeatMaps != null && seatMapResponse.segmentSeatMaps.Count > 0
                            && String.Equals(seatMapResponse?.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                        {
                            await PageService.GetPageServiceInstance.OnPushAsync(new PassengerListForSeatMap(seatMapResponse, true));
                        }
                        else
                        {
                            // Errors are shown in this order: the joined error list, then the API
                            // message, then a generic localized message.
                            if (seatMapResponse.ErrorList != null && seatMapResponse.ErrorList.Count > 0)
                                String.Join(",", seatMapResponse.ErrorList).ToToast(ToastNotificationType.Error);
                            else if (seatMapResponse.MessageAPI != null)
                                seatMapResponse.MessageAPI.ToToast(ToastNotificationType.Error);
                            else
                                DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                        }
                    }
                    else
                    {
                        await ChangeSeat_MyTrip();
                    }

                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Opens the change-seat page for a reservation, using the seat initialization passed to
        /// the constructor rather than making a new request. A null response shows a
        /// flight-initialization error, a null status a null-value message, and a non-OK status the
        /// API message with any errors.
        /// </summary>
        public async Task ChangeSeat_MyTrip()
        {
            if(!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            using (new HUD())
            {
                MyReservationService myReservationService = new MyReservationService(new ApiMyReservationService());
                try
                {
                    if (InitializeSeatsMTOResponse != null)
                    {
                        if (InitializeSeatsMTOResponse.StatusAPI != null)
                        {
                            if (!StringComparer.OrdinalIgnoreCase.Equals(InitializeSeatsMTOResponse.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.OK)))
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", InitializeSeatsMTOResponse?.MessageAPI, InitializeSeatsMTOResponse.ErrorList?.Count > 0 ? string.Join(",", InitializeSeatsMTOResponse.ErrorList) : ""));
                            }
                            else
                            {
                                // Past reservations cannot change seats, so only a toast is shown.
                                if (InitializeSeatsMTOResponse.pnr.IsPastReservation)
                                {
                                    DallaVex.Shared.Resources.YouCantChangeSeatForThePastReservation.ToToast(ToastNotificationType.Error);
                                }
                                else
                                {
                                    // The reservation's Sabre cookies are stored globally before
                                    // pushing the page, so the seat pages use this session.
                                    SabreCookieGlobalVariables.SabreCookies = InitializeSeatsMTOResponse?.cookieSabreDataRequest?.SabreCookies;
                                    // The callback runs the view model's ContinueButtonClicked
                                    // when the change-seat page reports completion.
                                    await PageService.GetPageServiceInstance.OnPushAsync(new PassengerListForChangeSeatMap(InitializeSeatsMTOResponse, IsTicketed, false, true, action: () =>
                                    {
                                        ViewModel.ContinueButtonClicked();
                                    }));
                                }
                            }
                        }
                        else
                            AppUserFreindlyMessage.NullValueMessage();
                    }
                    else
                    {
                        DallaVex.Shared.Resources.FailedToInitalizingFlight.ToToast(ToastNotificationType.Error);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while opening the page is only logged; the HUD is still disposed
                    // by the enclosing using block.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                }
            }

        }
    }
}
