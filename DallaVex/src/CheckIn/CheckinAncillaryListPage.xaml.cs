/*
 * Builds the check-in page that lists paid ancillaries as expandable cards, with one quantity row
 * per passenger and travel portion, and keeps price totals and a purchase request list in step
 * with the quantity steppers. The constructor fills the view model and a private response field
 * from its arguments, sets the terms title, link and language flag, and then starts PrepareTheUI
 * without waiting for it. PrepareTheUI waits for an airport fetch, then builds every card in code
 * from the offer response and the passengers and itineraries held in CheckInGlobalVariables. The
 * state shared across cards is ViewModel.TotalAncillaryPrice and one list of AncillaryOffer
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;
using Xamanimation;

namespace DallaVex.CheckIn
{
    public partial class CheckinAncillaryListPage : CheckinAncillaryListPageXaml
    {
        /// <summary>
        /// Set only in the constructor, from an ApiService aimed at Keys.MicroServiceUrl. Its one
        /// use is the airport fetch that PrepareTheUI awaits before it builds any card.
        /// </summary>
        private readonly IAirportService _iAirportService;
        /// <summary>
        /// PrepareTheUI reads pricedAncillaries and ancillaryOffers from this field, not from
        /// ViewModel.AncillaryOfferResponse. The constructor sets both from the same argument, so
        /// the two only diverge if one of them is replaced later.
        /// </summary>
        AncillaryOfferResponse AncillaryOfferResponse;
        /// <summary>
        /// Runs synchronously up to the PrepareTheUI call. The terms setup finishes before that
        /// call, but the cards appear only after the airport fetch inside PrepareTheUI completes. A
        /// failure in the terms block does not stop the list from being built.
        /// </summary>
        public CheckinAncillaryListPage(
            AncillaryOfferResponse ancillaryOfferResponse, List<Ancillary> ancillaries)
        {
            // The view model is populated from the constructor arguments before the terms and
            // price logic below reads them.
            ViewModel.Ancillaries = ancillaries;
            // The terms block below reads the constructor argument, not this property. Both hold
            // the same object, so either one gives the same groups.
            ViewModel.AncillaryOfferResponse = ancillaryOfferResponse;
            // Each page builds its own ApiService and AirportService. No service instance is
            // shared with other pages through this code.
            var apiService = new ApiService(Keys.MicroServiceUrl);
            _iAirportService = new AirportService(apiService);
            // The field stays null when the argument is null. The terms block checks for null with
            // ?., but PrepareTheUI dereferences pricedAncillaries and ancillaryOffers without a
            // check, so a null response stops card building and the failure goes to the log.
            AncillaryOfferResponse = ancillaryOfferResponse;

            // Must run before any named XAML element is touched. ContinueToPaymentButton,
            // lblTermsAndCondition, stackTermsAndConditions and AncillaryStack are all assigned
            // here, so moving a line that uses one of them above this call would dereference null.
            InitializeComponent();
            // Starts a Xamanimation fade on the continue button. It is placed after
            // InitializeComponent because the button is created there.
            ContinueToPaymentButton.Animate(new FadeToAnimation());
            // This try covers only the terms region. The PrepareTheUI call below sits outside it
            // and does its own logging, so errors from the two stages are kept apart.
            try
            {
                #region TermsAndConditionsCode

                // The terms title comes from the first ancillary group whose value list contains
                // the first ancillary's SubCode. The group name and the localized suffix are
                // lowercased together.
                if (ancillaryOfferResponse?.ancillaryGroups != null)
                {
                    // When the group list is empty, no title is assigned, and
                    // TermsAndConditionsText keeps whatever value the view model already held.
                    if (ancillaryOfferResponse.ancillaryGroups?.Count > 0)
                        foreach (var group in ancillaryOfferResponse.ancillaryGroups)
                        {
                            // A null group is skipped, and the loop goes on to the next one. A
                            // single bad group therefore does not block a later match.
                            if (group?.value != null)
                            {
                                // The ancillary checks on the next lines do not depend on the
                                // group. They are re-run for each group, and every check must pass
                                // before the SubCode lookup.
                                if (group.value?.Count > 0)
                                    if (ancillaries?.Count > 0)
                                        if (ancillaries.FirstOrDefault()?.SubCode != null)
                                            if (group.value.Contains(ancillaries?.FirstOrDefault()?.SubCode))
                                            {
                                                // A matching group with no Name gives a null title.
                                                // The break below still runs, so a nameless match
                                                // stops the search and the page has no title.
                                                ViewModel.TermsAndConditionsText = group?.Name != null
                                                    ? group?.Name + " " + Shared.Resources.TermsAndConditions
                                                    : null;
                                                // The parameterless ToLower uses the current
                                                // culture, so the lowercased text can differ between
                                                // device cultures for some letters. A group named
                                                // "Extra Bags" yields "extra bags " followed by the
                                                // lowercased resource text.
                                                ViewModel.TermsAndConditionsText =
                                                    ViewModel.TermsAndConditionsText != null
                                                        ? ViewModel?.TermsAndConditionsText?.ToLower()
                                                        : null;
                                                // The first matching group wins, and later groups
                                                // are ignored.
                                                break;
                                            }
                            }
                        }
                }


                // Only the first ancillary's terms link is used for the whole page.
                if (ancillaries?.Count > 0)
                    if (ancillaries.FirstOrDefault()?.TermsAndConditions != null)
                    {
                        // Assigned only when the first ancillary has a link. Otherwise the view
                        // model's earlier value stays, and the visibility check below reads that
                        // value.
                        ViewModel.TermsAndConditionsRedirectURL =
                            ancillaries?.FirstOrDefault()?.TermsAndConditions;
                    }

                // The language match ignores case. Any other code, or a missing one, clears the
                // flag.
                if (Settings.Current?.LanguageCode != null &&
                    Settings.Current.LanguageCode.Equals("AR-EG", StringComparison.OrdinalIgnoreCase))
                {
                    // The match is exact apart from case: "ar-eg" sets the flag, while "ar" or
                    // "ar-SA" leave it false.
                    ViewModel.IsArabic = true;
                }
                else
                {
                    // This also runs when Settings.Current or its LanguageCode is null, so a
                    // missing setting reads as not Arabic.
                    ViewModel.IsArabic = false;
                }

                // The terms label and its container are hidden when there is no link to open.
                if (string.IsNullOrEmpty(ViewModel.TermsAndConditionsRedirectURL))
                {
                    // Both the label and its container are hidden, so no empty row is left. When a
                    // link exists, their visibility is left as the XAML defines it.
                    lblTermsAndCondition.IsVisible = false;
                    stackTermsAndConditions.IsVisible = false;
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Errors in the terms setup are logged and swallowed, so the list is still built
                // below.
                Utility.ErrorLog(ex, (GetType().FullName + "." + GetType().Name));
            }

            // PrepareTheUI is async void. The constructor returns once it reaches its first await,
            // so the page can be shown with an empty list and the HUD visible while the airport
            // call runs.
            PrepareTheUI();
        }


        /// <summary>
        /// Builds the whole ancillary list in code, one card per ancillary. A card appears only
        /// when the ancillary has a MaxQuantityPerPassenger rule, a matching offer in the response,
        /// and a non-zero price. Being async void, exceptions do not reach the constructor, so they
        /// are caught and logged below.
        /// </summary>
        public async void PrepareTheUI()
        {
            // The HUD stays up from the airport fetch until every card is built, and is disposed
            // when the using block ends, including on error.
            using (var hudSearch = new HUD())
            {
                // One catch covers the whole build. An exception at any point skips the final
                // attach to AncillaryStack and the publish to ViewModel.AncillaryOffers, so the
                // page shows no cards at all rather than a partial list.
                try
                {
                    // This is awaited before any card is built, so the list stays empty until the
                    // airport call finishes or throws. If it throws, no cards are built at all,
                    // because the whole method shares one catch.
                    await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated,
                        "Bearer OAUTH-TOKEN");
                    // Starts the page-wide running total at zero. Stepper handlers only add or
                    // subtract from it, so a non-zero start would carry into every later sum.
                    ViewModel.TotalAncillaryPrice = 0;

                    // Holds every finished card in Ancillaries order. It joins the visual tree
                    // only after the loop ends.
                    var flightSummeryStack = new StackLayout();

                    // This one list is shared by every card and every stepper on the page. The
                    // purchase button and the end of this method both hand this same instance to
                    // the view model.
                    var AncillaryOffers = new List<AncillaryOffer>();

                    // Cards follow the order of ViewModel.Ancillaries, which the constructor set
                    // from its argument. A null list throws on entry, and the catch below logs it.
                    foreach (var ancillary in ViewModel.Ancillaries)
                    {
                        // Only a placeholder. Once a matching offer is found it is replaced by the
                        // hidden detail stack, and the tap handler and every portion section use
                        // that replacement.
                        var ancillaryDetail = new StackLayout();
                        // Filled in only when a card is built. The tap handler captures the
                        // variable, not its value at capture time, so it sees the chevron label
                        // assigned further down.
                        Label moreDetailLabel = null;
                        PricedAncillary pricedAncillary = null;
                        // One running total per ancillary card. The ValueChanged handlers of every
                        // passenger stepper in the card capture it, so all rows of the card add
                        // into the same figure.
                        double totalPrice = 0;
                        // Counts the items picked across all steppers of this card. It only moves
                        // by the stepper Increment, which is 1, on each change.
                        var totalNumberOfItemsPurchased = 0;
                        // Assigned before any stepper is created in this iteration. Every
                        // ValueChanged handler of the card writes to it, so none of them can meet
                        // it as null.
                        Label totalPriceLabel = null;
                        // This flag picks which rule enables the add-to-cart button. The shown
                        // code only ever sets it to false.
                        var isAncillaryPreviouslyAdded = false;

                        // MaxQuantityPerPassenger has two jobs: it is the stepper's upper bound
                        // and it appears in the grey price line. Ancillaries without it are
                        // skipped here, before any lookup in the response.
                        if (ancillary.AncillaryRules?.CustomRules?.MaxQuantityPerPassenger != null)
                        {
                            // FirstOrDefault may return null here. Every later price read uses
                            // null-conditional access, so a missing priced entry reads as price 0.
                            pricedAncillary = AncillaryOfferResponse.pricedAncillaries.Where(pa =>
                                pa.AncillaryRef == ancillary.Id).FirstOrDefault();

                            // When several offers share this ancillary's Id, only the first is
                            // used. The others add no portions or rows.
                            var ao = AncillaryOfferResponse.ancillaryOffers.Where(ancillaryOffer =>
                                ancillaryOffer.ancillaryRef == ancillary.Id).FirstOrDefault();

                            // Ancillaries without a matching offer get no card at all.
                            if (ao != null)
                            {
                                // The per-passenger detail is created hidden. A tap on the name
                                // row toggles it open or closed.
                                ancillaryDetail = new StackLayout
                                {
                                    IsVisible = false
                                };

                                // Sits in the name row between the commercial name and the
                                // chevron. It is created hidden and starts hidden.
                                var addedIcon = new Label
                                {
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    TextColor = Color.FromHex("#2E7D32"),
                                    FontFamily = Device.RuntimePlatform == Device.iOS
                                        ? "FontAwesome"
                                        : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                                    Text = FontAwesome.FACheck,
                                    IsVisible = false
                                };

                                // The font family depends on the platform. iOS takes the
                                // registered family name, and other platforms take the font file
                                // plus family in the file#family form.
                                moreDetailLabel = new Label
                                {
                                    Text = FontAwesome.FAChevronCircleDown,
                                    HorizontalOptions = LayoutOptions.End,
                                    TextColor = Color.FromHex("#2E7D32"),
                                    FontFamily = Device.RuntimePlatform == Device.iOS
                                        ? "FontAwesome"
                                        : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                                };

                                var price = pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Value;

                                // Zero-priced or unpriced ancillaries are left out of the list
                                // entirely.
                                if (Convert.ToDouble(price, CultureInfo.InvariantCulture) != 0)
                                {
                                    // Read once here for the row price labels' first text. The
                                    // stepper handlers read the same currency again from
                                    // pricedAncillary each time they run.
                                    var currency = pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency;

                                    totalPrice = 0;

                                    // The unit price is rounded up to a whole number and printed
                                    // with invariant grouping. For example, a value of 1234.5
                                    // prints as "1,235", followed by the currency, the per-item
                                    // text, the maximum-quantity text and the rule value.
                                    var totalPriceText = new Label
                                    {
                                        FontSize = 12,
                                        Text =
                                            $"{string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int) Math.Ceiling(Convert.ToDouble(price, CultureInfo.InvariantCulture)))} {currency}/{Shared.Resources.PerItem}" +
                                            " - " + Shared.Resources.MaxQuantityPerPassenger +
                                            " " + ancillary.AncillaryRules?.CustomRules
                                                ?.MaxQuantityPerPassenger,
                                        TextColor = Color.FromHex("#9E9E9E"),
                                        Margin = new Thickness(10, 0, 10, 0)
                                    };

                                    // An empty or null description keeps its label in the layout
                                    // but hidden, so the card does not show a blank line.
                                    var description = new Label
                                    {
                                        Text = ancillary.Description,
                                        FontSize = 14,
                                        TextColor = Color.FromHex("#666666"),
                                        Margin = new Thickness(10, 0, 10, 0),
                                        IsVisible = !string.IsNullOrEmpty(ancillary.Description)
                                    };

                                    // The name row is horizontal. Its padding has no bottom inset,
                                    // so the description sits close underneath it.
                                    var ancillaryNameLayout = new StackLayout
                                        {Orientation = StackOrientation.Horizontal};
                                    ancillaryNameLayout.Padding = new Thickness(10, 5, 10, 0);
                                    // StartAndExpand lets the name take the spare width, which
                                    // pushes the check icon and chevron to the right edge.
                                    ancillaryNameLayout.Children.Add(
                                        new Label
                                        {
                                            Text = ancillary.CommercialName,
                                            HorizontalOptions = LayoutOptions.StartAndExpand,
                                            TextColor = Color.Black,
                                            FontSize = 16
                                        });
                                    // The check icon comes before the chevron, so the chevron
                                    // stays at the far right.
                                    ancillaryNameLayout.Children.Add(addedIcon);
                                    ancillaryNameLayout.Children.Add(moreDetailLabel);

                                    // Child order decides the layout from top to bottom: name row,
                                    // description, price line, then the hidden detail. The
                                    // description and price line stay visible whether the card is
                                    // open or closed.
                                    var ancillaryDetailsFromTapAnimation = new StackLayout();
                                    ancillaryDetailsFromTapAnimation.Children.Add(ancillaryNameLayout);
                                    ancillaryDetailsFromTapAnimation.Children.Add(description);
                                    ancillaryDetailsFromTapAnimation.Children.Add(totalPriceText);
                                    ancillaryDetailsFromTapAnimation.Children.Add(ancillaryDetail);


                                    // A new recognizer per card. It is bound to this card's own
                                    // detail stack and chevron through the closure.
                                    var ancillaryTapGestureRecognizer = new TapGestureRecognizer();
                                    // Toggles the detail section, and swaps the chevron to match:
                                    // down while closed, up while open.
                                    ancillaryTapGestureRecognizer.Tapped += (s, e) =>
                                    {
                                        if (ancillaryDetail.IsVisible == true)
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

                                    // Only the name row responds to taps. Tapping the description,
                                    // the price line or the detail does not toggle anything.
                                    ancillaryNameLayout.GestureRecognizers.Add(ancillaryTapGestureRecognizer);

                                    // The card total starts at zero. Quantities bought earlier are
                                    // added to it further down, while the rows are being built.
                                    totalPrice = 0;

                                    // The text is built once here, while totalPrice is still 0,
                                    // using default double formatting. Only a stepper handler
                                    // rewrites it, so amounts from earlier purchases show in this
                                    // label after the first stepper change on the card.
                                    totalPriceLabel = new Label
                                    {
                                        Text =
                                            $"{Shared.Resources.Total} : {totalPrice} {pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency}",
                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                        TextColor = Color.FromHex("#2E7D32"),
                                        FontSize = 14,
                                        Margin = new Thickness(10, 5)
                                    };

                                    // The first priced ancillary sets the page currency. Later
                                    // ancillaries never override it, even if their currency
                                    // differs.
                                    if (string.IsNullOrEmpty(ViewModel.AncillaryCurrency))
                                        ViewModel.AncillaryCurrency =
                                            pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency;

                                    totalNumberOfItemsPurchased = 0;
                                    // The button starts disabled with a grey border. The stepper
                                    // handlers are the only code here that turns it on and
                                    // recolours the border green.
                                    var purchaseAncillaryButton = new Button
                                    {
                                        Text = Shared.Resources.AddToCart,
                                        Margin = new Thickness(10, 5),
                                        BackgroundColor = Color.White,
                                        BorderWidth = 1.5,
                                        CornerRadius = 2,
                                        CommandParameter = ancillary.Id,
                                        IsEnabled = false,
                                        BorderColor = Color.FromHex("#9E9E9E"),
                                        TextColor = Color.FromHex("#2E7D32")
                                    };

                                    // Each card gets its own button, but every button hands over
                                    // the same page-wide list. A tap on one card therefore passes
                                    // the entries of all cards to the view model.
                                    purchaseAncillaryButton.Clicked += async (s, e) =>
                                    {
                                        // Hands over the list as it stands at click time,
                                        // including zero-quantity entries for passengers who
                                        // picked nothing.
                                        ViewModel.AncillaryOffers = AncillaryOffers;
                                        // This runs in a click handler long after PrepareTheUI has
                                        // returned. An exception from the purchase call is not
                                        // caught by PrepareTheUI's try block.
                                        await ViewModel.PurchaseAncillaryClicked();
                                    };

                                    isAncillaryPreviouslyAdded = false;

                                    // Each passenger-to-portion entry of the offer is rendered by
                                    // its travel portion type. SEGMENT gives one section for the
                                    // itinerary part holding its segments, "Itinerary" gives one section for the whole
                                    // trip, and "ItineraryPart" gives one section per itinerary
                                    // part. Type matching ignores case.
                                    if (ao != null)
                                        foreach (var offer in ao?.passengerTravelPortionToAncillaryMap)
                                        {
                                            // Only the SEGMENT branch needs SegmentRefs. The
                                            // Itinerary and ItineraryPart branches below sit
                                            // outside this check and run even when the refs are
                                            // null.
                                            if (offer.travelPortion?.SegmentRefs != null)
                                            {
                                                // A portion whose type is not one of the three
                                                // handled values produces no section, rows or
                                                // request entries.
                                                if (string.Equals(offer.travelPortion?.Type, "SEGMENT",
                                                    StringComparison.OrdinalIgnoreCase))
                                                {
                                                    // Flight data comes from the first passenger only,
                                                    // so every passenger is assumed to share one
                                                    // itinerary.
                                                    var allFlightSegments = CheckInGlobalVariables.GetGlobalVariablesInstance
                                                        ?.CheckInInfo?.PassengerInformationList
                                                        ?.FirstOrDefault()?.itinerary.ItineraryPart;

                                                    // Each element is an itinerary part with its own
                                                    // Segment list. The part that holds the portion's
                                                    // first segment ref is the one that gets a section.
                                                    foreach (var eachFlightSegment in allFlightSegments)
                                                    {
                                                        // The departure name comes from the segment matching
                                                        // the first segment ref. An itinerary part holding
                                                        // no such segment yields null and is skipped below.
                                                        var airportDepartureName =
                                                            eachFlightSegment?.Segment
                                                                ?.Where(sg =>
                                                                    sg.Id == offer.travelPortion
                                                                        ?.SegmentRefs?.FirstOrDefault())
                                                                ?.FirstOrDefault()
                                                                ?.FlightDetail?.FirstOrDefault()
                                                                ?.departureAirportName;

                                                        // The arrival name comes from the segment matching
                                                        // the last segment ref. A single-ref portion
                                                        // therefore shows one flight's own departure and
                                                        // arrival.
                                                        var airportArrivalName =
                                                            eachFlightSegment?.Segment
                                                                ?.Where(sg =>
                                                                    sg.Id == offer.travelPortion
                                                                        ?.SegmentRefs?.LastOrDefault())
                                                                ?.LastOrDefault()
                                                                ?.FlightDetail?.LastOrDefault()
                                                                ?.arrivalAirportName;

                                                        // Example: refs [S1, S2] with part A holding S1 and
                                                        // S2 give one section "dep(S1) > arr(S2)". If S2
                                                        // sits in part B instead, only A passes this test,
                                                        // and its arrival name is null.
                                                        if (offer.travelPortion?.SegmentRefs != null &&
                                                            eachFlightSegment?.Segment?.Any(sg =>
                                                                sg.Id == offer.travelPortion.SegmentRefs.FirstOrDefault()) == true)
                                                        {
                                                            // String interpolation prints a null name as empty
                                                            // text, so a missing arrival gives a label like
                                                            // "Origin > ".
                                                            var travelPortionLabel =
                                                                $"{airportDepartureName} > {airportArrivalName}";

                                                            // Each portion section is a divider, a centred route
                                                            // label and the block of passenger rows, in that
                                                            // order.
                                                            var portionStackLayout = new StackLayout();
                                                            portionStackLayout.Children.Add(
                                                                new HeaderDivider());
                                                            portionStackLayout.Children.Add(
                                                                new Label
                                                                {
                                                                    Text = travelPortionLabel,
                                                                    TextColor = Color.Black,
                                                                    FontSize = 16,
                                                                    HorizontalOptions =
                                                                        LayoutOptions.CenterAndExpand,
                                                                    Margin = new Thickness(10, 5)
                                                                });
                                                            // Starts with a divider. Each passenger row added
                                                            // later is followed by its own divider, so rows are
                                                            // fenced top and bottom.
                                                            var subViewProfile = new StackLayout
                                                            {
                                                                Padding = new Thickness(5)
                                                            };
                                                            subViewProfile.Children.Add(new HeaderDivider());

                                                            // Rows follow the order of the pricing entries. A
                                                            // passenger listed twice in one portion's pricing
                                                            // gets two rows and two request entries.
                                                            foreach (var passengerAncillaryPricing in offer
                                                                .passengerAncillaryPricing)
                                                            {
                                                                // Pricing entries are joined to passengers by id. A
                                                                // pricing entry with no matching passenger produces
                                                                // no row.
                                                                foreach (var passengerInfo in CheckInGlobalVariables
                                                                    .GetGlobalVariablesInstance?.CheckInInfo
                                                                    ?.PassengerInformationList)
                                                                {
                                                                    // The full passenger list is scanned for each
                                                                    // pricing entry. Several passengers with the same id
                                                                    // would each get a row for the same pricing entry.
                                                                    if (passengerInfo.passengerID ==
                                                                        passengerAncillaryPricing.PassengerRef)
                                                                    {
                                                                        // Reset for each row, so one passenger's earlier
                                                                        // purchase does not mark the next passenger.
                                                                        var isPassengerAncillaryAdded = false;
                                                                        var ancillaryPreviouslyQuanlity = 0;

                                                                        try
                                                                        {
                                                                            // Quantities bought earlier are read from the saved
                                                                            // check-in state. If several saved entries match,
                                                                            // the last one sets the quantity. Any failure here
                                                                            // is logged and the passenger is treated as having
                                                                            // nothing bought.
                                                                            if (CheckInGlobalVariables
                                                                                .GetGlobalVariablesInstance
                                                                                .CheckInInfo.AncillaryOffers
                                                                                .Count > 0)
                                                                                foreach (var previousAncillary in
                                                                                    CheckInGlobalVariables
                                                                                        .GetGlobalVariablesInstance
                                                                                        .CheckInInfo
                                                                                        .AncillaryOffers)
                                                                                    if (previousAncillary.AncillaryId ==
                                                                                        ancillary.Id &&
                                                                                        previousAncillary.PassengerId ==
                                                                                        passengerAncillaryPricing
                                                                                            .PassengerRef &&
                                                                                        previousAncillary.Quantity > 0)
                                                                                    {
                                                                                        isPassengerAncillaryAdded = true;
                                                                                        ancillaryPreviouslyQuanlity =
                                                                                            previousAncillary
                                                                                                .Quantity;
                                                                                    }
                                                                        }
                                                                        catch (Exception ex)
                                                                        {
                                                                            // Logged under the page type's name. The row is
                                                                            // still built with the defaults set above: nothing
                                                                            // added and quantity 0.
                                                                            Utility.ErrorLog(ex,
                                                                                (GetType().FullName + "." +
                                                                                 GetType().Name));
                                                                        }

                                                                        // Infants get neither a row nor a request entry.
                                                                        if (!string.Equals(
                                                                            passengerInfo.PassengerType, "Infant",
                                                                            StringComparison.OrdinalIgnoreCase))
                                                                        {
                                                                            // Every request entry starts at quantity 0. Its
                                                                            // Quantity is then overwritten by the stepper's
                                                                            // current value on each change.
                                                                            var ancillaryOfferForRequest =
                                                                                new AncillaryOffer
                                                                                {
                                                                                    AncillaryId = ancillary.Id,
                                                                                    PassengerId =
                                                                                        passengerAncillaryPricing
                                                                                            .PassengerRef,
                                                                                    SegmentIds = offer
                                                                                        .travelPortion
                                                                                        ?.SegmentRefs,
                                                                                    Quantity = 0,
                                                                                    Id = "ae2"
                                                                                };

                                                                            // Passengers with nothing bought earlier get their
                                                                            // entry up front. This add is unconditional, so the
                                                                            // same ancillary and passenger can appear once per
                                                                            // portion. The duplicate check in the handler only
                                                                            // guards re-adds.
                                                                            if (!isPassengerAncillaryAdded)
                                                                            {
                                                                                AncillaryOffers.Add(
                                                                                    ancillaryOfferForRequest);
                                                                            }


                                                                            // Left side: a column with the name above the
                                                                            // quantity and price. Right side: the stepper, or a
                                                                            // check mark for an earlier purchase.
                                                                            var quantityPriceStack =
                                                                                new StackLayout
                                                                                {
                                                                                    Orientation =
                                                                                        StackOrientation.Horizontal
                                                                                };
                                                                            quantityPriceStack.HorizontalOptions =
                                                                                LayoutOptions.FillAndExpand;
                                                                            quantityPriceStack.Padding =
                                                                                new Thickness(5, 0);

                                                                            // Shows what was bought earlier. For example, a
                                                                            // quantity of 2 at 25.0 each gives "50 " plus the
                                                                            // currency. A passenger with nothing bought earlier
                                                                            // sees 0.
                                                                            var multiplyBaseValue =
                                                                                ancillaryPreviouslyQuanlity *
                                                                                Convert.ToDouble(pricedAncillary
                                                                                    ?.AncillaryFee
                                                                                    ?.Base?.EquivAmount?.Value, CultureInfo.InvariantCulture);
                                                                            // Interpolation uses the current culture, so 51.5
                                                                            // prints as "51,5" on a device that uses a comma as
                                                                            // the decimal separator.
                                                                            var priceLabel =
                                                                                new Label
                                                                                {
                                                                                    Text =
                                                                                        $"{multiplyBaseValue} {currency}"
                                                                                };

                                                                            priceLabel.VerticalOptions =
                                                                                LayoutOptions.Center;
                                                                            priceLabel.TextColor =
                                                                                Color.FromHex("#2E7D32");
                                                                            priceLabel.HorizontalOptions =
                                                                                LayoutOptions.Start;

                                                                            // The upper bound is the per-passenger maximum from
                                                                            // the ancillary rules. Each row counts separately,
                                                                            // so the same passenger can reach that maximum once
                                                                            // per portion.
                                                                            var stepper = new Stepper
                                                                            {
                                                                                Value = 0,
                                                                                Increment = 1,
                                                                                Maximum =
                                                                                    Convert.ToDouble(ancillary
                                                                                        ?.AncillaryRules
                                                                                        ?.CustomRules
                                                                                        ?.MaxQuantityPerPassenger),
                                                                                HorizontalOptions =
                                                                                    LayoutOptions.EndAndExpand,
                                                                                VerticalOptions =
                                                                                    LayoutOptions.Center
                                                                            };
                                                                            // Quantities bought earlier count toward this card's
                                                                            // total. They are not added to
                                                                            // ViewModel.TotalAncillaryPrice, which only moves
                                                                            // with stepper changes.
                                                                            totalPrice =
                                                                                totalPrice +
                                                                                ancillaryPreviouslyQuanlity *
                                                                                Convert.ToDouble(pricedAncillary
                                                                                    ?.AncillaryFee?.Base
                                                                                    ?.EquivAmount?.Value, CultureInfo.InvariantCulture);

                                                                            // The first text is "0 " plus the item word plus a
                                                                            // trailing space, because the stepper value is 0
                                                                            // when the label is made.
                                                                            var quantityLabel = new Label
                                                                            {
                                                                                Text =
                                                                                    $"{stepper.Value} {Shared.Resources.Item} ",
                                                                                TextColor = Color.Black,
                                                                                FontSize =
                                                                                    Device.GetNamedSize(
                                                                                        NamedSize.Small,
                                                                                        typeof(Label)),
                                                                                HorizontalOptions =
                                                                                    LayoutOptions.Start,
                                                                                VerticalOptions =
                                                                                    LayoutOptions.Center
                                                                            };

                                                                            totalNumberOfItemsPurchased =
                                                                                totalNumberOfItemsPurchased;

                                                                            // On each change the handler runs five steps in
                                                                            // order: it rewrites this row's quantity and price
                                                                            // labels, moves the card and page totals, rewrites
                                                                            // the card total label, sets the add-to-cart button
                                                                            // state, and makes sure the row's entry is in the
                                                                            // shared list.
                                                                            stepper.ValueChanged +=
                                                                                (s, e) =>
                                                                                {
                                                                                    // The text adds a trailing comma that the initial
                                                                                    // text lacks, so the label reads differently after
                                                                                    // the first change.
                                                                                    quantityLabel.Text =
                                                                                        $"{stepper.Value} {Shared.Resources.Item}, ";
                                                                                    // The row price is the stepper value times the unit
                                                                                    // price, formatted with the current culture. A row
                                                                                    // from an earlier purchase shows no stepper, so this
                                                                                    // handler never fires there and its label keeps the
                                                                                    // earlier amount.
                                                                                    priceLabel.Text = string.Format(
                                                                                        "{0} {1}",
                                                                                        stepper.Value *
                                                                                        Convert.ToDouble(
                                                                                            pricedAncillary
                                                                                                ?.AncillaryFee
                                                                                                ?.Base?.EquivAmount
                                                                                                ?.Value, CultureInfo.InvariantCulture),
                                                                                        pricedAncillary
                                                                                            ?.AncillaryFee?.Base
                                                                                            ?.EquivAmount
                                                                                            ?.Currency);

                                                                                    // Because Increment is 1, each change moves by
                                                                                    // exactly one unit price. For example, at 30.0 each,
                                                                                    // going from 0 to 2 adds 60 to both the card total
                                                                                    // and the page total. A decrease subtracts the same
                                                                                    // amount.
                                                                                    if (e.NewValue > e.OldValue)
                                                                                    {
                                                                                        // The card total is shared through the closure with
                                                                                        // every row of this card in every portion, so
                                                                                        // steppers in different sections add into one
                                                                                        // figure.
                                                                                        totalPrice =
                                                                                            totalPrice +
                                                                                            Convert.ToDouble(
                                                                                                pricedAncillary
                                                                                                    ?.AncillaryFee
                                                                                                    ?.Base?.EquivAmount
                                                                                                    ?.Value, CultureInfo.InvariantCulture);
                                                                                        // The page total gathers changes from every card on
                                                                                        // the page. It was reset to 0 before the loop and
                                                                                        // moves only here and in the matching decrease
                                                                                        // lines.
                                                                                        ViewModel
                                                                                                .TotalAncillaryPrice =
                                                                                            ViewModel
                                                                                                .TotalAncillaryPrice +
                                                                                            Convert.ToDouble(
                                                                                                pricedAncillary
                                                                                                    ?.AncillaryFee
                                                                                                    ?.Base?.EquivAmount
                                                                                                    ?.Value, CultureInfo.InvariantCulture);

                                                                                        totalNumberOfItemsPurchased
                                                                                            =
                                                                                            totalNumberOfItemsPurchased
                                                                                            + (int) stepper
                                                                                                .Increment;
                                                                                        // The request entry is the same object that may
                                                                                        // already sit in the shared list, so setting
                                                                                        // Quantity here changes that list entry in place
                                                                                        // without adding it again.
                                                                                        ancillaryOfferForRequest
                                                                                                .Quantity =
                                                                                            (int) stepper.Value;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // The stepper starts at 0 and moves by 1, so a
                                                                                        // decrease always follows an earlier increase on the
                                                                                        // same stepper. This subtraction undoes exactly one
                                                                                        // earlier addition.
                                                                                        totalPrice =
                                                                                            totalPrice -
                                                                                            Convert.ToDouble(
                                                                                                pricedAncillary
                                                                                                    ?.AncillaryFee
                                                                                                    ?.Base?.EquivAmount
                                                                                                    ?.Value, CultureInfo.InvariantCulture);
                                                                                        // The page total mirrors the card total. Lowering a
                                                                                        // stepper from 2 to 1 at 30.0 each takes 30 off
                                                                                        // both.
                                                                                        ViewModel
                                                                                                .TotalAncillaryPrice =
                                                                                            ViewModel
                                                                                                .TotalAncillaryPrice -
                                                                                            Convert.ToDouble(
                                                                                                pricedAncillary
                                                                                                    ?.AncillaryFee
                                                                                                    ?.Base?.EquivAmount
                                                                                                    ?.Value, CultureInfo.InvariantCulture);
                                                                                        totalNumberOfItemsPurchased
                                                                                            =
                                                                                            totalNumberOfItemsPurchased
                                                                                            - (int) stepper
                                                                                                .Increment;
                                                                                        // A stepper brought back to 0 leaves its entry in
                                                                                        // the list with Quantity 0. Entries are added but
                                                                                        // never removed here.
                                                                                        ancillaryOfferForRequest
                                                                                                .Quantity =
                                                                                            (int) stepper.Value;
                                                                                    }

                                                                                    // A negative card total is shown as 0. Only the
                                                                                    // displayed figure is clamped; totalPrice keeps its
                                                                                    // value.
                                                                                    if (totalPrice < 0)
                                                                                        totalPriceLabel.Text =
                                                                                            $"{Shared.Resources.Total} : {string.Format("{0:n0}", 0)} {pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency}";
                                                                                    else
                                                                                        totalPriceLabel.Text =
                                                                                            $"{Shared.Resources.Total} : {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int) Math.Ceiling(totalPrice))} {pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency}";

                                                                                    // With nothing bought earlier, the button follows
                                                                                    // the item count. With items bought earlier, it
                                                                                    // follows the card total instead, which includes
                                                                                    // quantities already bought.
                                                                                    if (!isAncillaryPreviouslyAdded)
                                                                                    {
                                                                                        // The count covers the whole card. For example, one
                                                                                        // row raised to 1 gives a count of 1 and enables the
                                                                                        // button, and bringing it back to 0 disables it and
                                                                                        // turns the border grey again.
                                                                                        if (totalNumberOfItemsPurchased >
                                                                                            0)
                                                                                        {
                                                                                            purchaseAncillaryButton
                                                                                                    .IsEnabled =
                                                                                                true;
                                                                                            purchaseAncillaryButton
                                                                                                    .BorderColor =
                                                                                                Color.FromHex(
                                                                                                    "#2E7D32");
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            purchaseAncillaryButton
                                                                                                    .IsEnabled =
                                                                                                false;
                                                                                            purchaseAncillaryButton
                                                                                                    .BorderColor =
                                                                                                Color.FromHex(
                                                                                                    "#9E9E9E");
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (totalPrice == 0)
                                                                                        {
                                                                                            purchaseAncillaryButton
                                                                                                    .IsEnabled =
                                                                                                false;
                                                                                            purchaseAncillaryButton
                                                                                                    .BorderColor =
                                                                                                Color.FromHex(
                                                                                                    "#9E9E9E");
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            purchaseAncillaryButton
                                                                                                    .IsEnabled =
                                                                                                true;
                                                                                            purchaseAncillaryButton
                                                                                                    .BorderColor =
                                                                                                Color.FromHex(
                                                                                                    "#2E7D32");
                                                                                        }
                                                                                    }

                                                                                    // An empty list means no entry has been added yet on
                                                                                    // any card, so the entry is appended without a
                                                                                    // search.
                                                                                    if (AncillaryOffers
                                                                                            .Count > 0)
                                                                                    {
                                                                                        // The entry is keyed on ancillary and passenger
                                                                                        // only, not on segments. A matching entry already in
                                                                                        // the list stops the re-add, even if it belongs to
                                                                                        // another portion.
                                                                                        var found =
                                                                                            AncillaryOffers
                                                                                                .Where(p => p
                                                                                                                .AncillaryId
                                                                                                            ==
                                                                                                            ancillaryOfferForRequest
                                                                                                                .AncillaryId &&
                                                                                                            p.PassengerId ==
                                                                                                            ancillaryOfferForRequest
                                                                                                                .PassengerId)
                                                                                                .FirstOrDefault();
                                                                                        // Appends only when no entry with this ancillary and
                                                                                        // passenger exists. A row's entry added up front is
                                                                                        // found here by its own id pair, so it is not added
                                                                                        // a second time.
                                                                                        if (found == null)
                                                                                            AncillaryOffers
                                                                                                .Add(
                                                                                                    ancillaryOfferForRequest);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // Reached only while the shared list is empty.
                                                                                        AncillaryOffers
                                                                                            .Add(
                                                                                                ancillaryOfferForRequest);
                                                                                    }
                                                                                };

                                                                            // The name is shown as "Last/First" from the
                                                                            // passport document. Missing parts leave that side
                                                                            // empty.
                                                                            var name =
                                                                                $"{passengerInfo?.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PersonName?.Last}/{passengerInfo?.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PersonName?.First}";
                                                                            // The tight spacing keeps the name and the quantity
                                                                            // line together as one block.
                                                                            var quantityStackLayout = new StackLayout
                                                                            {
                                                                                Spacing = 2
                                                                            };
                                                                            quantityStackLayout.Children.Add(new Label
                                                                            {
                                                                                Text = name,
                                                                                FontSize =
                                                                                    Device.GetNamedSize(NamedSize.Small,
                                                                                        typeof(Label)),
                                                                                TextColor = Color.Black
                                                                            });
                                                                            // Quantity and price share one horizontal line below
                                                                            // the name. Both labels are updated together by the
                                                                            // stepper handler.
                                                                            quantityStackLayout.Children.Add(
                                                                                new StackLayout
                                                                                {
                                                                                    Orientation = StackOrientation.Horizontal,
                                                                                    Spacing = 2,
                                                                                    Children =
                                                                                    {
                                                                                        quantityLabel, priceLabel
                                                                                    }
                                                                                });
                                                                            // The info column is added before the stepper or
                                                                            // check mark, so the control ends up on the right.
                                                                            quantityPriceStack.Children.Add(
                                                                                quantityStackLayout);

                                                                            // Passengers who already bought this ancillary get a
                                                                            // check mark instead of a stepper, so their quantity
                                                                            // cannot be changed here.
                                                                            if (isPassengerAncillaryAdded)
                                                                            {
                                                                                // Replaces the stepper, so no ValueChanged event can
                                                                                // fire for this row. Its entry is not added up
                                                                                // front, and the row starts at quantity 0.
                                                                                quantityPriceStack.Children.Add(
                                                                                    new StackLayout
                                                                                    {
                                                                                        Orientation =
                                                                                            StackOrientation.Horizontal,
                                                                                        Margin = new Thickness(3, 0,
                                                                                            5, 0),
                                                                                        HorizontalOptions =
                                                                                            LayoutOptions
                                                                                                .EndAndExpand,
                                                                                        VerticalOptions =
                                                                                            LayoutOptions.Center,
                                                                                        Spacing = 5,
                                                                                        Children =
                                                                                        {
                                                                                            new Label
                                                                                            {
                                                                                                // Uses the same platform-dependent font family rule
                                                                                                // as the chevron and check icons in the card header.
                                                                                                Text = FontAwesome
                                                                                                    .CheckSquare,
                                                                                                TextColor =
                                                                                                    Color.FromHex(
                                                                                                        "#2E7D32"),
                                                                                                FontFamily =
                                                                                                    Device.RuntimePlatform ==
                                                                                                    Device.iOS
                                                                                                        ? "FontAwesome"
                                                                                                        : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                                                                                FontSize = 18,
                                                                                                HorizontalTextAlignment =
                                                                                                    TextAlignment
                                                                                                        .Center,
                                                                                                VerticalTextAlignment
                                                                                                    = TextAlignment
                                                                                                        .Center,
                                                                                                HorizontalOptions =
                                                                                                    LayoutOptions
                                                                                                        .EndAndExpand,
                                                                                                VerticalOptions =
                                                                                                    LayoutOptions
                                                                                                        .Center
                                                                                            }
                                                                                        }
                                                                                    });
                                                                            }
                                                                            else
                                                                            {
                                                                                // Only rows without an earlier purchase get a live
                                                                                // stepper. This is the one path by which a row can
                                                                                // change the totals.
                                                                                quantityPriceStack.Children.Add(
                                                                                    stepper);
                                                                            }

                                                                            // Each row is followed by an inset divider, so the
                                                                            // last row of a portion also ends with a line.
                                                                            subViewProfile.Children.Add(
                                                                                quantityPriceStack);
                                                                            subViewProfile.Children.Add(
                                                                                new HeaderDivider
                                                                                {
                                                                                    Margin = new Thickness(5, 0)
                                                                                });
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // The passenger block is attached after all rows are
                                                            // built, under the route header.
                                                            portionStackLayout.Children.Add(subViewProfile);

                                                            // Sections pile up in the hidden detail in the order
                                                            // that offer entries and itinerary parts are
                                                            // visited. The card total label goes after all of
                                                            // them.
                                                            ancillaryDetail.Children.Add(portionStackLayout);
                                                        }
                                                    }
                                                }
                                            }

                                            // Whole-trip portions are handled here. This check is
                                            // not nested under the SEGMENT test, so it runs for
                                            // every offer entry.
                                            if (string.Equals(offer.travelPortion?.Type, "Itinerary",
                                                StringComparison.OrdinalIgnoreCase))
                                            {
                                                // The whole-trip label runs from the first flight's
                                                // departure to the last flight's arrival. Both come
                                                // from the first passenger's itinerary.
                                                var airportDepartureName =
                                                    CheckInGlobalVariables.GetGlobalVariablesInstance?.CheckInInfo
                                                        ?.PassengerInformationList?.FirstOrDefault()?.itinerary
                                                        .ItineraryPart?.FirstOrDefault()?.Segment?.FirstOrDefault()
                                                        ?.FlightDetail?.FirstOrDefault()?.departureAirportName;
                                                // Taken from the last flight detail of the last
                                                // segment of the last itinerary part, so a round
                                                // trip shows its final arrival point.
                                                var airportArrivalName = CheckInGlobalVariables
                                                    .GetGlobalVariablesInstance?.CheckInInfo?.PassengerInformationList
                                                    ?.FirstOrDefault()?.itinerary.ItineraryPart?.LastOrDefault()
                                                    ?.Segment?.LastOrDefault()
                                                    ?.FlightDetail?.LastOrDefault()?.arrivalAirportName;

                                                // With an empty itinerary, both names are null and
                                                // the label is just " > ".
                                                var travelPortionLabel =
                                                    $"{airportDepartureName} > {airportArrivalName}";

                                                // Same section layout as the segment branch:
                                                // divider, centred route label, then passenger rows.
                                                var portionStackLayout = new StackLayout();
                                                portionStackLayout.Children.Add(new HeaderDivider());
                                                portionStackLayout.Children.Add(new Label
                                                {
                                                    Text = travelPortionLabel,
                                                    TextColor = Color.Black,
                                                    FontSize = 16,
                                                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                                                    Margin = new Thickness(10, 5)
                                                });

                                                // The padding and the opening divider match the
                                                // segment sections, so all portion types look alike.
                                                var subViewProfile = new StackLayout {Padding = new Thickness(5)};
                                                subViewProfile.Children.Add(new HeaderDivider());

                                                // One row per pricing entry that has a matching
                                                // passenger, in pricing order.
                                                foreach (var passengerAncillaryPricing in offer
                                                    .passengerAncillaryPricing)
                                                {
                                                    foreach (var passengerInfo in CheckInGlobalVariables
                                                        .GetGlobalVariablesInstance?.CheckInInfo
                                                        ?.PassengerInformationList)
                                                    {
                                                        // Passengers are joined to pricing by id, the same
                                                        // way as in the segment branch.
                                                        if (passengerInfo.passengerID ==
                                                            passengerAncillaryPricing.PassengerRef)
                                                        {
                                                            // Each passenger row gets fresh flags. The
                                                            // earlier-purchase scan below is the only code that
                                                            // sets them.
                                                            var isPassengerAncillaryAdded = false;
                                                            var ancillaryPreviouslyQuanlity = 0;
                                                            // The saved check-in state is read fresh for every
                                                            // row. A failure while reading it only affects this
                                                            // row.
                                                            try
                                                            {
                                                                if (CheckInGlobalVariables.GetGlobalVariablesInstance
                                                                    .CheckInInfo.AncillaryOffers.Count > 0)
                                                                    foreach (var previousAncillary in
                                                                        CheckInGlobalVariables
                                                                            .GetGlobalVariablesInstance.CheckInInfo
                                                                            .AncillaryOffers)
                                                                        if (previousAncillary.AncillaryId ==
                                                                            ancillary.Id &&
                                                                            previousAncillary.PassengerId ==
                                                                            passengerAncillaryPricing.PassengerRef &&
                                                                            previousAncillary.Quantity > 0)
                                                                        {
                                                                            isPassengerAncillaryAdded = true;
                                                                            ancillaryPreviouslyQuanlity =
                                                                                previousAncillary.Quantity;
                                                                        }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                // Same logging as the segment branch. The row is
                                                                // then built as if nothing had been bought earlier.
                                                                Utility.ErrorLog(ex,
                                                                    (GetType().FullName + "." +
                                                                     GetType().Name));
                                                            }

                                                            // The type check ignores case, so "INFANT" and
                                                            // "infant" are both skipped.
                                                            if (!string.Equals(passengerInfo.PassengerType,
                                                                "Infant",
                                                                StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                // Same rules as the segment rows: entries start at
                                                                // quantity 0, and infants are skipped.
                                                                var ancillaryOfferForRequest = new AncillaryOffer
                                                                {
                                                                    AncillaryId = ancillary.Id,
                                                                    PassengerId =
                                                                        passengerAncillaryPricing.PassengerRef,
                                                                    SegmentIds = offer.travelPortion?.SegmentRefs,
                                                                    Quantity = 0,
                                                                    Id = "ae2"
                                                                };

                                                                // SegmentIds here comes straight from the portion
                                                                // and can be null for whole-trip portions, since no
                                                                // SegmentRefs check guards this branch.
                                                                if (!isPassengerAncillaryAdded)
                                                                {
                                                                    AncillaryOffers.Add(
                                                                        ancillaryOfferForRequest);
                                                                }

                                                                // Same two-part row as the segment branch: the info
                                                                // column on the left, the stepper or check mark on
                                                                // the right.
                                                                var quantityPriceStack = new StackLayout
                                                                {
                                                                    Orientation = StackOrientation.Horizontal
                                                                };
                                                                quantityPriceStack.HorizontalOptions =
                                                                    LayoutOptions.FillAndExpand;
                                                                quantityPriceStack.Padding = new Thickness(5, 0);

                                                                // Example: an earlier quantity of 3 at 12.5 each
                                                                // gives 37.5, shown with the culture's decimal
                                                                // separator before the currency.
                                                                var multiplyBaseValue =
                                                                    ancillaryPreviouslyQuanlity *
                                                                    Convert.ToDouble(pricedAncillary
                                                                        ?.AncillaryFee?.Base?.EquivAmount?.Value, CultureInfo.InvariantCulture);
                                                                var priceLabel =
                                                                    new Label {Text = $"{multiplyBaseValue} {currency}"};

                                                                priceLabel.VerticalOptions =
                                                                    LayoutOptions.Center;
                                                                priceLabel.TextColor = Color.FromHex("#2E7D32");
                                                                priceLabel.HorizontalOptions =
                                                                    LayoutOptions.Start;

                                                                // The upper bound is the same per-passenger maximum
                                                                // as in the segment rows, and it applies to each row
                                                                // on its own.
                                                                var stepper = new Stepper
                                                                {
                                                                    Value = 0,
                                                                    Increment = 1,
                                                                    Maximum =
                                                                        Convert.ToDouble(ancillary?.AncillaryRules
                                                                            ?.CustomRules?.MaxQuantityPerPassenger),
                                                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                                                    VerticalOptions = LayoutOptions.Center
                                                                };

                                                                // Quantities bought earlier seed the card total, as
                                                                // in the segment branch.
                                                                totalPrice = totalPrice + ancillaryPreviouslyQuanlity *
                                                                    Convert.ToDouble(pricedAncillary?.AncillaryFee
                                                                        ?.Base?.EquivAmount?.Value, CultureInfo.InvariantCulture);

                                                                // Starts at "0 " plus the item word, and is
                                                                // rewritten with a trailing comma after the first
                                                                // change.
                                                                var quantityLabel = new Label
                                                                {
                                                                    Text =
                                                                        $"{stepper.Value} {Shared.Resources.Item} ",
                                                                    TextColor = Color.Black,
                                                                    FontSize =
                                                                        Device.GetNamedSize(NamedSize.Small,
                                                                            typeof(Label)),
                                                                    HorizontalOptions = LayoutOptions.Start,
                                                                    VerticalOptions = LayoutOptions.Center
                                                                };

                                                                totalNumberOfItemsPurchased =
                                                                    totalNumberOfItemsPurchased;

                                                                // Same handler rules as the segment branch. Each
                                                                // change moves both totals by one unit price, and
                                                                // the entry quantity follows the stepper.
                                                                stepper.ValueChanged += (s, e) =>
                                                                {
                                                                    // Same label updates as the segment handler. The
                                                                    // quantity label takes its number from the stepper's
                                                                    // new value.
                                                                    quantityLabel.Text =
                                                                        $"{stepper.Value} {Shared.Resources.Item}, ";
                                                                    priceLabel.Text = string.Format("{0} {1}",
                                                                        stepper.Value * Convert.ToDouble(
                                                                            pricedAncillary?.AncillaryFee?.Base
                                                                                ?.EquivAmount?.Value, CultureInfo.InvariantCulture),
                                                                        pricedAncillary?.AncillaryFee?.Base
                                                                            ?.EquivAmount?.Currency);

                                                                    // Picks between adding and subtracting one unit
                                                                    // price. With Increment 1 each event is exactly one
                                                                    // step.
                                                                    if (e.NewValue > e.OldValue)
                                                                    {
                                                                        totalPrice = totalPrice + Convert.ToDouble(
                                                                            pricedAncillary?.AncillaryFee?.Base
                                                                                ?.EquivAmount?.Value, CultureInfo.InvariantCulture);
                                                                        ViewModel.TotalAncillaryPrice =
                                                                            ViewModel.TotalAncillaryPrice +
                                                                            Convert.ToDouble(pricedAncillary
                                                                                ?.AncillaryFee?.Base?.EquivAmount
                                                                                ?.Value, CultureInfo.InvariantCulture);

                                                                        // The item count changes by one on each change and
                                                                        // is shared with every other stepper of this card.
                                                                        totalNumberOfItemsPurchased =
                                                                            totalNumberOfItemsPurchased +
                                                                            (int) stepper.Increment;
                                                                        // The quantity is written into the same entry object
                                                                        // whether it was added up front or is added later in
                                                                        // this handler.
                                                                        ancillaryOfferForRequest.Quantity =
                                                                            (int) stepper.Value;
                                                                    }
                                                                    else
                                                                    {
                                                                        totalPrice = totalPrice -
                                                                            Convert.ToDouble(pricedAncillary
                                                                                ?.AncillaryFee?.Base?.EquivAmount
                                                                                ?.Value, CultureInfo.InvariantCulture);
                                                                        ViewModel.TotalAncillaryPrice =
                                                                            ViewModel.TotalAncillaryPrice -
                                                                            Convert.ToDouble(pricedAncillary
                                                                                ?.AncillaryFee?.Base?.EquivAmount
                                                                                ?.Value, CultureInfo.InvariantCulture);
                                                                        totalNumberOfItemsPurchased =
                                                                            totalNumberOfItemsPurchased -
                                                                            (int) stepper.Increment;
                                                                        ancillaryOfferForRequest.Quantity =
                                                                            (int) stepper.Value;
                                                                    }

                                                                    // Positive totals are rounded up to whole units with
                                                                    // invariant grouping. For example, 1500.2 becomes
                                                                    // "1,501". Totals below zero print as 0 using the
                                                                    // current culture.
                                                                    if (totalPrice < 0)
                                                                        totalPriceLabel.Text =
                                                                            $"{Shared.Resources.Total} : {string.Format("{0:n0}", 0)} {pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency}";
                                                                    else
                                                                        totalPriceLabel.Text =
                                                                            $"{Shared.Resources.Total} : {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int) Math.Ceiling(totalPrice))} {pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency}";

                                                                    // Same button rule as the segment rows. The button
                                                                    // state reflects the last change on any row of the
                                                                    // card.
                                                                    if (!isAncillaryPreviouslyAdded)
                                                                    {
                                                                        if (totalNumberOfItemsPurchased > 0)
                                                                        {
                                                                            purchaseAncillaryButton.IsEnabled =
                                                                                true;
                                                                            purchaseAncillaryButton.BorderColor =
                                                                                Color.FromHex("#2E7D32");
                                                                        }
                                                                        else
                                                                        {
                                                                            purchaseAncillaryButton.IsEnabled =
                                                                                false;
                                                                            purchaseAncillaryButton.BorderColor =
                                                                                Color.FromHex("#9E9E9E");
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (totalPrice == 0)
                                                                        {
                                                                            purchaseAncillaryButton.IsEnabled =
                                                                                false;
                                                                            purchaseAncillaryButton.BorderColor =
                                                                                Color.FromHex("#9E9E9E");
                                                                        }
                                                                        else
                                                                        {
                                                                            purchaseAncillaryButton.IsEnabled =
                                                                                true;
                                                                            purchaseAncillaryButton.BorderColor =
                                                                                Color.FromHex("#2E7D32");
                                                                        }
                                                                    }

                                                                    // The lookup matches on ancillary and passenger
                                                                    // only, so an entry from a segment section of the
                                                                    // same card also counts as found.
                                                                    if (AncillaryOffers.Count > 0)
                                                                    {
                                                                        var found = AncillaryOffers.Where(
                                                                                p => p.AncillaryId ==
                                                                                     ancillaryOfferForRequest
                                                                                         .AncillaryId &&
                                                                                     p.PassengerId ==
                                                                                     ancillaryOfferForRequest
                                                                                         .PassengerId)
                                                                            .FirstOrDefault();
                                                                        if (found == null)
                                                                            AncillaryOffers.Add(
                                                                                ancillaryOfferForRequest);
                                                                    }
                                                                    else
                                                                    {
                                                                        AncillaryOffers.Add(
                                                                            ancillaryOfferForRequest);
                                                                    }
                                                                };

                                                                // Built from the passport document's person name.
                                                                // With both parts missing, the label reads just "/".
                                                                var name =
                                                                    $"{passengerInfo?.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PersonName?.Last}/{passengerInfo?.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PersonName?.First}";
                                                                var quantityStackLayout = new StackLayout {Spacing = 2};
                                                                quantityStackLayout.Children.Add(new Label
                                                                {
                                                                    Text = name,
                                                                    FontSize = Device.GetNamedSize(NamedSize.Small,
                                                                        typeof(Label)),
                                                                    TextColor = Color.Black
                                                                });
                                                                quantityStackLayout.Children.Add(new StackLayout
                                                                {
                                                                    Orientation = StackOrientation.Horizontal,
                                                                    Spacing = 2,
                                                                    Children = {quantityLabel, priceLabel}
                                                                });
                                                                quantityPriceStack.Children.Add(quantityStackLayout);

                                                                // The same earlier-purchase test decides between a
                                                                // check mark and a live stepper for this row.
                                                                if (isPassengerAncillaryAdded)
                                                                {
                                                                    quantityPriceStack.Children.Add(new StackLayout
                                                                    {
                                                                        Orientation = StackOrientation.Horizontal,
                                                                        Margin = new Thickness(3, 0, 5, 0),
                                                                        HorizontalOptions =
                                                                            LayoutOptions.EndAndExpand,
                                                                        VerticalOptions = LayoutOptions.Center,
                                                                        Spacing = 5,
                                                                        Children =
                                                                        {
                                                                            new Label
                                                                            {
                                                                                Text = FontAwesome.CheckSquare,
                                                                                TextColor =
                                                                                    Color.FromHex("#2E7D32"),
                                                                                FontFamily =
                                                                                    Device.RuntimePlatform ==
                                                                                    Device.iOS
                                                                                        ? "FontAwesome"
                                                                                        : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                                                                FontSize = 18,
                                                                                HorizontalTextAlignment = TextAlignment
                                                                                    .Center,
                                                                                VerticalTextAlignment =
                                                                                    TextAlignment.Center,
                                                                                HorizontalOptions = LayoutOptions
                                                                                    .EndAndExpand,
                                                                                VerticalOptions = LayoutOptions.Center
                                                                            }
                                                                        }
                                                                    });
                                                                }
                                                                else
                                                                {
                                                                    // A live stepper here can raise this passenger's
                                                                    // quantity up to the per-passenger maximum.
                                                                    quantityPriceStack.Children.Add(stepper);
                                                                }

                                                                // The row is followed by a divider, as in the
                                                                // segment sections.
                                                                subViewProfile.Children.Add(quantityPriceStack);
                                                                subViewProfile.Children.Add(new HeaderDivider
                                                                    {Margin = new Thickness(5, 0)});
                                                            }
                                                        }
                                                    }
                                                }

                                                // The passenger block joins the whole-trip section
                                                // after all rows are built.
                                                portionStackLayout.Children.Add(subViewProfile);

                                                // Added after any segment sections already built for
                                                // earlier offer entries of this card.
                                                ancillaryDetail.Children.Add(portionStackLayout);
                                            }

                                            // Matches the type ignoring case. Unlike SEGMENT, the
                                            // sections are driven by the first passenger's
                                            // itinerary parts, not by segment refs.
                                            if (string.Equals(offer.travelPortion?.Type, "ItineraryPart",
                                                StringComparison.OrdinalIgnoreCase))
                                            {
                                                // One section is built per itinerary part, each with
                                                // the same pricing rows from this one offer entry.
                                                // One passenger can therefore get several steppers
                                                // for one offer.
                                                foreach (var itineraryPart in CheckInGlobalVariables
                                                    .GetGlobalVariablesInstance?.CheckInInfo
                                                    ?.PassengerInformationList?.FirstOrDefault().itinerary
                                                    .ItineraryPart)
                                                {
                                                    // The part's start: the departure of the first
                                                    // flight detail of its first segment.
                                                    var airportDepartureName = itineraryPart?.Segment
                                                        ?.FirstOrDefault()
                                                        ?.FlightDetail?.FirstOrDefault()?.departureAirportName;
                                                    // The separator is the same " > " text that the
                                                    // other branches build inline.
                                                    var airportsSeparator = " > ";
                                                    var airportArrivalName = itineraryPart
                                                        ?.Segment?.LastOrDefault()
                                                        ?.FlightDetail?.LastOrDefault()?.arrivalAirportName;

                                                    // Example: a part with segments A to B and B to C
                                                    // gives "A > C". Concatenation with + turns a null
                                                    // name into empty text.
                                                    var travelPortionLabel =
                                                        airportDepartureName + airportsSeparator +
                                                        airportArrivalName;

                                                    // One section per itinerary part, so a two-part trip
                                                    // shows two sections for a single offer entry.
                                                    var portionStackLayout = new StackLayout();
                                                    portionStackLayout.Children.Add(new HeaderDivider());
                                                    portionStackLayout.Children.Add(new Label
                                                    {
                                                        Text = travelPortionLabel,
                                                        TextColor = Color.Black,
                                                        FontSize = 16,
                                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                                        Margin = new Thickness(10, 5)
                                                    });

                                                    // Same padding and opening divider as the other
                                                    // portion types.
                                                    var subViewProfile = new StackLayout {Padding = new Thickness(5)};
                                                    subViewProfile.Children.Add(new HeaderDivider());

                                                    // The same pricing entries are walked again for each
                                                    // itinerary part, so each part repeats the same
                                                    // passenger rows.
                                                    foreach (var passengerAncillaryPricing in offer
                                                        .passengerAncillaryPricing)
                                                    {
                                                        foreach (var passengerInfo in CheckInGlobalVariables
                                                            .GetGlobalVariablesInstance?.CheckInInfo
                                                            ?.PassengerInformationList)
                                                        {
                                                            // Matching is by passenger id, exactly as in the
                                                            // other two branches.
                                                            if (passengerInfo.passengerID ==
                                                                passengerAncillaryPricing.PassengerRef)
                                                            {
                                                                var isPassengerAncillaryAdded = false;
                                                                var ancillaryPreviouslyQuanlity = 0;
                                                                // The earlier-purchase scan is repeated for each
                                                                // itinerary part, with the same result each time for
                                                                // a given passenger.
                                                                try
                                                                {
                                                                    if (CheckInGlobalVariables
                                                                        .GetGlobalVariablesInstance.CheckInInfo
                                                                        .AncillaryOffers.Count > 0)
                                                                        foreach (var previousAncillary in
                                                                            CheckInGlobalVariables
                                                                                .GetGlobalVariablesInstance
                                                                                .CheckInInfo.AncillaryOffers)
                                                                            if (previousAncillary.AncillaryId ==
                                                                                ancillary.Id &&
                                                                                previousAncillary.PassengerId ==
                                                                                passengerAncillaryPricing
                                                                                    .PassengerRef &&
                                                                                previousAncillary.Quantity > 0)
                                                                            {
                                                                                isPassengerAncillaryAdded = true;
                                                                                ancillaryPreviouslyQuanlity =
                                                                                    previousAncillary.Quantity;
                                                                            }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    // Logged like the other branches. That row then
                                                                    // shows a live stepper starting at 0.
                                                                    Utility.ErrorLog(ex,
                                                                        (GetType().FullName + "." +
                                                                         GetType().Name));
                                                                }

                                                                // Infants are left out here as well, so they get no
                                                                // row under any itinerary part.
                                                                if (!string.Equals(passengerInfo.PassengerType,
                                                                    "Infant",
                                                                    StringComparison.OrdinalIgnoreCase))
                                                                {
                                                                    // These entries carry the offer's segment refs, not
                                                                    // the refs of the itinerary part they are shown
                                                                    // under.
                                                                    var ancillaryOfferForRequest = new AncillaryOffer
                                                                    {
                                                                        AncillaryId = ancillary.Id,
                                                                        PassengerId =
                                                                            passengerAncillaryPricing.PassengerRef,
                                                                        SegmentIds = offer.travelPortion?.SegmentRefs,
                                                                        Quantity = 0,
                                                                        Id = "ae2"
                                                                    };

                                                                    // Example: two itinerary parts and one adult with
                                                                    // nothing bought earlier give two up-front entries
                                                                    // with the same ancillary, passenger and segment
                                                                    // ids.
                                                                    if (!isPassengerAncillaryAdded)
                                                                    {
                                                                        AncillaryOffers.Add(
                                                                            ancillaryOfferForRequest);
                                                                    }

                                                                    // Same row layout as the other branches.
                                                                    var quantityPriceStack = new StackLayout
                                                                    {
                                                                        Orientation = StackOrientation.Horizontal
                                                                    };
                                                                    quantityPriceStack.HorizontalOptions =
                                                                        LayoutOptions.FillAndExpand;
                                                                    quantityPriceStack.Padding = new Thickness(5, 0);

                                                                    // The earlier amount shown uses the same unit price
                                                                    // for every itinerary part's copy of the row.
                                                                    var multiplyBaseValue =
                                                                        ancillaryPreviouslyQuanlity *
                                                                        Convert.ToDouble(pricedAncillary
                                                                            ?.AncillaryFee?.Base?.EquivAmount
                                                                            ?.Value, CultureInfo.InvariantCulture);
                                                                    // The starting text shows the earlier amount and the
                                                                    // currency read when the card was built.
                                                                    var priceLabel =
                                                                        new Label
                                                                        {
                                                                            Text = $"{multiplyBaseValue} {currency}"
                                                                        };

                                                                    priceLabel.VerticalOptions =
                                                                        LayoutOptions.Center;
                                                                    priceLabel.TextColor =
                                                                        Color.FromHex("#2E7D32");
                                                                    priceLabel.HorizontalOptions =
                                                                        LayoutOptions.Start;

                                                                    // Each itinerary part's stepper is independent, so
                                                                    // one passenger can pick the maximum under every
                                                                    // part.
                                                                    var stepper = new Stepper
                                                                    {
                                                                        Value = 0,
                                                                        Increment = 1,
                                                                        Maximum =
                                                                            Convert.ToDouble(ancillary
                                                                                ?.AncillaryRules?.CustomRules
                                                                                ?.MaxQuantityPerPassenger),
                                                                        HorizontalOptions = LayoutOptions.EndAndExpand,
                                                                        VerticalOptions = LayoutOptions.Center
                                                                    };

                                                                    // Quantities bought earlier are added once per
                                                                    // rendered section, so they count once for each
                                                                    // itinerary part.
                                                                    totalPrice = totalPrice +
                                                                                 ancillaryPreviouslyQuanlity *
                                                                                 Convert.ToDouble(pricedAncillary
                                                                                     ?.AncillaryFee?.Base
                                                                                     ?.EquivAmount?.Value, CultureInfo.InvariantCulture);

                                                                    // The same starting text as the other branches: the
                                                                    // stepper value, the item word and a trailing space.
                                                                    var quantityLabel = new Label
                                                                    {
                                                                        Text =
                                                                            $"{stepper.Value} {Shared.Resources.Item} ",
                                                                        TextColor = Color.Black,
                                                                        FontSize =
                                                                            Device.GetNamedSize(NamedSize.Small,
                                                                                typeof(Label)),
                                                                        HorizontalOptions = LayoutOptions.Start,
                                                                        VerticalOptions = LayoutOptions.Center
                                                                    };

                                                                    totalNumberOfItemsPurchased =
                                                                        totalNumberOfItemsPurchased;

                                                                    // Same handler as the other branches. It writes to
                                                                    // this row's own entry, labels and stepper, and to
                                                                    // the card-wide totals.
                                                                    stepper.ValueChanged += (s, e) =>
                                                                    {
                                                                        quantityLabel.Text =
                                                                            $"{stepper.Value} {Shared.Resources.Item}, ";
                                                                        priceLabel.Text = string.Format("{0} {1}",
                                                                            stepper.Value * Convert.ToDouble(
                                                                                pricedAncillary?.AncillaryFee?.Base
                                                                                    ?.EquivAmount?.Value, CultureInfo.InvariantCulture),
                                                                            pricedAncillary?.AncillaryFee?.Base
                                                                                ?.EquivAmount?.Currency);

                                                                        // Rising means add one unit price, and anything else
                                                                        // means subtract one. The stepper's range keeps the
                                                                        // quantity from going below 0.
                                                                        if (e.NewValue > e.OldValue)
                                                                        {
                                                                            totalPrice = totalPrice + Convert.ToDouble(
                                                                                pricedAncillary?.AncillaryFee?.Base
                                                                                    ?.EquivAmount?.Value, CultureInfo.InvariantCulture);
                                                                            // A change under any itinerary part moves the page
                                                                            // total, whichever section the stepper sits in.
                                                                            ViewModel.TotalAncillaryPrice =
                                                                                ViewModel.TotalAncillaryPrice +
                                                                                Convert.ToDouble(pricedAncillary
                                                                                    ?.AncillaryFee?.Base
                                                                                    ?.EquivAmount?.Value, CultureInfo.InvariantCulture);

                                                                            totalNumberOfItemsPurchased =
                                                                                totalNumberOfItemsPurchased +
                                                                                (int) stepper.Increment;
                                                                            ancillaryOfferForRequest.Quantity =
                                                                                (int) stepper.Value;
                                                                        }
                                                                        else
                                                                        {
                                                                            // Removes exactly the amount the matching increase
                                                                            // added earlier.
                                                                            totalPrice = totalPrice -
                                                                                Convert.ToDouble(pricedAncillary
                                                                                    ?.AncillaryFee?.Base
                                                                                    ?.EquivAmount?.Value, CultureInfo.InvariantCulture);
                                                                            ViewModel.TotalAncillaryPrice =
                                                                                ViewModel.TotalAncillaryPrice -
                                                                                Convert.ToDouble(pricedAncillary
                                                                                    ?.AncillaryFee?.Base
                                                                                    ?.EquivAmount?.Value, CultureInfo.InvariantCulture);
                                                                            totalNumberOfItemsPurchased =
                                                                                totalNumberOfItemsPurchased -
                                                                                (int) stepper.Increment;
                                                                            // The entry quantity follows the stepper down to 0,
                                                                            // and the entry stays in the list.
                                                                            ancillaryOfferForRequest.Quantity =
                                                                                (int) stepper.Value;
                                                                        }

                                                                        // The card total label is rewritten on every change
                                                                        // from any section, so it always shows the card-wide
                                                                        // figure.
                                                                        if (totalPrice < 0)
                                                                            totalPriceLabel.Text =
                                                                                $"{Shared.Resources.Total} : {string.Format("{0:n0}", 0)} {pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency}";
                                                                        else
                                                                            totalPriceLabel.Text =
                                                                                $"{Shared.Resources.Total} : {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int) Math.Ceiling(totalPrice))} {pricedAncillary?.AncillaryFee?.Base?.EquivAmount?.Currency}";

                                                                        // The card-wide item count decides the button state,
                                                                        // so a pick under any itinerary part enables it.
                                                                        if (!isAncillaryPreviouslyAdded)
                                                                        {
                                                                            if (totalNumberOfItemsPurchased > 0)
                                                                            {
                                                                                purchaseAncillaryButton.IsEnabled =
                                                                                    true;
                                                                                purchaseAncillaryButton.BorderColor =
                                                                                    Color.FromHex("#2E7D32");
                                                                            }
                                                                            else
                                                                            {
                                                                                purchaseAncillaryButton.IsEnabled =
                                                                                    false;
                                                                                purchaseAncillaryButton.BorderColor =
                                                                                    Color.FromHex("#9E9E9E");
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (totalPrice == 0)
                                                                            {
                                                                                purchaseAncillaryButton.IsEnabled =
                                                                                    false;
                                                                                purchaseAncillaryButton.BorderColor =
                                                                                    Color.FromHex("#9E9E9E");
                                                                            }
                                                                            else
                                                                            {
                                                                                purchaseAncillaryButton.IsEnabled =
                                                                                    true;
                                                                                purchaseAncillaryButton.BorderColor =
                                                                                    Color.FromHex("#2E7D32");
                                                                            }
                                                                        }

                                                                        // Entries from different itinerary parts of the same
                                                                        // passenger share one id pair, so any earlier entry
                                                                        // with that pair counts as found here.
                                                                        if (AncillaryOffers.Count > 0)
                                                                        {
                                                                            var found = AncillaryOffers
                                                                                .Where(p =>
                                                                                    p.AncillaryId ==
                                                                                    ancillaryOfferForRequest
                                                                                        .AncillaryId &&
                                                                                    p.PassengerId ==
                                                                                    ancillaryOfferForRequest
                                                                                        .PassengerId)
                                                                                .FirstOrDefault();
                                                                            if (found == null)
                                                                                AncillaryOffers.Add(
                                                                                    ancillaryOfferForRequest);
                                                                        }
                                                                        else
                                                                        {
                                                                            AncillaryOffers.Add(
                                                                                ancillaryOfferForRequest);
                                                                        }
                                                                    };

                                                                    // The same "Last/First" name is repeated under every
                                                                    // itinerary part.
                                                                    var name =
                                                                        $"{passengerInfo?.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PersonName?.Last}/{passengerInfo?.documentUpdateRQ?.documentsPassportRequest?.passengerDocument?.PersonName?.First}";
                                                                    var quantityStackLayout = new StackLayout {Spacing = 2};
                                                                    quantityStackLayout.Children.Add(new Label
                                                                    {
                                                                        Text = name,
                                                                        FontSize = Device.GetNamedSize(NamedSize.Small,
                                                                            typeof(Label)),
                                                                        TextColor = Color.Black
                                                                    });
                                                                    quantityStackLayout.Children.Add(new StackLayout
                                                                    {
                                                                        Orientation = StackOrientation.Horizontal,
                                                                        Spacing = 2,
                                                                        Children = {quantityLabel, priceLabel}
                                                                    });
                                                                    quantityPriceStack.Children.Add(quantityStackLayout);

                                                                    // Rows with an earlier purchase show the check mark
                                                                    // under every itinerary part.
                                                                    if (isPassengerAncillaryAdded)
                                                                    {
                                                                        quantityPriceStack.Children.Add(new StackLayout
                                                                        {
                                                                            Orientation = StackOrientation.Horizontal,
                                                                            Margin = new Thickness(3, 0, 5, 0),
                                                                            HorizontalOptions =
                                                                                LayoutOptions.EndAndExpand,
                                                                            VerticalOptions = LayoutOptions.Center,
                                                                            Spacing = 5,
                                                                            Children =
                                                                            {
                                                                                new Label
                                                                                {
                                                                                    Text = FontAwesome.CheckSquare,
                                                                                    TextColor =
                                                                                        Color.FromHex("#2E7D32"),
                                                                                    FontFamily =
                                                                                        Device.RuntimePlatform ==
                                                                                        Device.iOS
                                                                                            ? "FontAwesome"
                                                                                            : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                                                                    FontSize = 18,
                                                                                    HorizontalTextAlignment =
                                                                                        TextAlignment.Center,
                                                                                    VerticalTextAlignment =
                                                                                        TextAlignment.Center,
                                                                                    HorizontalOptions =
                                                                                        LayoutOptions.EndAndExpand,
                                                                                    VerticalOptions =
                                                                                        LayoutOptions.Center
                                                                                }
                                                                            }
                                                                        });
                                                                    }
                                                                    else
                                                                    {
                                                                        // The live stepper is attached only for passengers
                                                                        // without an earlier purchase.
                                                                        quantityPriceStack.Children.Add(
                                                                            stepper);
                                                                    }

                                                                    // The row and its divider are added to this part's
                                                                    // section.
                                                                    subViewProfile.Children.Add(quantityPriceStack);
                                                                    subViewProfile.Children.Add(
                                                                        new HeaderDivider {Margin = new Thickness(5, 0)});
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The passenger block is attached after this
                                                    // itinerary part's rows are built.
                                                    portionStackLayout.Children.Add(subViewProfile);

                                                    // Each itinerary part's section is appended in
                                                    // itinerary order, after any sections already in the
                                                    // detail.
                                                    ancillaryDetail.Children.Add(portionStackLayout);
                                                }
                                            }
                                        }

                                    // The total label goes last, so it sits below every portion
                                    // section inside the hidden detail.
                                    ancillaryDetail.Children.Add(totalPriceLabel);

                                    // The card wraps the whole stack from name row to detail, so
                                    // expanding the detail makes the card taller.
                                    var animationStackLayoutView = new CardView
                                    {
                                        BorderColor = Color.White,
                                        Content = ancillaryDetailsFromTapAnimation
                                    };

                                    // Filling both ways lets the card stretch to the page width
                                    // inside the outer stack.
                                    animationStackLayoutView.VerticalOptions = LayoutOptions.FillAndExpand;
                                    animationStackLayoutView.HorizontalOptions = LayoutOptions.FillAndExpand;
                                    animationStackLayoutView.Padding = new Thickness(0, 5);

                                    // Cards are added only for ancillaries that passed every gate:
                                    // the quantity rule, a matching offer and a non-zero price.
                                    flightSummeryStack.Children.Add(animationStackLayoutView);
                                }
                            }
                        }
                    }

                    // All cards are attached in one step after the loop, so nothing shows until
                    // building finishes.
                    AncillaryStack.Children.Add(flightSummeryStack);
                    // Publishes the request list even if the purchase button is never tapped.
                    ViewModel.AncillaryOffers = AncillaryOffers;
                }
                catch (Exception ex)
                {
                    // The log context joins the type's full name and short name, for example
                    // "DallaVex.CheckIn.CheckinAncillaryListPage.CheckinAncillaryListPage". After
                    // this the HUD is disposed and the page stays empty.
                    Utility.ErrorLog(ex, (GetType().FullName + "." + GetType().Name));
                }
            }
        }
    }
}
