/*
 * A home screen that keeps its state in a view model and in the Settings.Current store. The
 * constructor starts timers that auto-advance the image and advisory carousels. It then builds a
 * horizontal strip of fare cards from the first usable of three sources: live cheapest fares,
 * cached top destinations for an origin, or a fixed list of four destinations. Each card opens a
 * search page when tapped. OnAppearing blocks emulators and rooted Android devices, and does some
 * work only on the first appearance: the privacy popup, the notification page and storing the
 * version code. On every appearance it reloads the strip after a default airport change and acts
 * on pending dynamic links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaVex.FlightStatus;
using DallaVex.Booking;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Task = System.Threading.Tasks.Task;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Akavache;
using Xamarin.Essentials;
using DallaVex.Shared;
using Rg.Plugins.Popup.Services;
using Fusillade;

namespace DallaVex
{
    public partial class Home : ContentPage
    {
        /// <summary>
        /// Uses `as`, so it is null whenever BindingContext is not a HomeViewModel. Every member
        /// below reads the view model through this property, so it only works after the constructor
        /// has set BindingContext.
        /// </summary>
        public HomeViewModel ViewModel => BindingContext as HomeViewModel;
        /// <summary>
        /// Holds the last short airport name that was looked up. A cheapest-fare card's tap handler
        /// and the title code in CheapestFareForHome both write it, so whichever ran last leaves
        /// its value here.
        /// </summary>
        string AirportShortName;
         /// <summary>
         /// Set on the first OnAppearing, so the work that must run once per page instance (privacy
         /// check, notification page, version store) is skipped on later appearances.
         /// </summary>
         bool isInitialized;
        public Home ()
		{
            try
            {
                InitializeComponent();
                
                // The view model gets the carousel control, and all later ViewModel calls depend
                // on this assignment. Everything in the constructor runs inside one try, so any
                // exception skips every later step and is only logged by the catch at the end.
                BindingContext = new HomeViewModel(CarouselView_Home);
                Shell.SetNavBarHasShadow(this, false);
              
                // Upper-cases the localized code so the AR-EG comparison below matches regardless
                // of case. If the code comes back null, Language stays null and the Equals call
                // below throws. The outer catch then logs it and the timers and fare strip are
                // never set up.
                ViewModel.Language = Utility.GetLocalizedLanguageCode()?.ToUpper();
                if (Device.RuntimePlatform == "Android")
                {
                   notificationMenuItem.IconImageSource = "notification_icon";
                }
                // Sizes the main stack to the full screen from App.ScreenWidth and
                // App.ScreenHeight. With the All flags the bounds are read as proportions, not as
                // device units.
                AbsoluteLayout.SetLayoutBounds(mainStack, new Rectangle(0, 0, App.ScreenWidth, App.ScreenHeight));
                AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);
             
                // Reduces the Egyptian Arabic code to the plain AR code, so the view model sees
                // only the two-letter form for Arabic.
                if (ViewModel.Language.Equals("AR-EG"))
                {
                    ViewModel.Language = "AR";
                }
                // On iOS the tab gets a fixed icon and the navigation bar gets a custom bold title
                // label. The label text comes from the resource for the current culture and falls
                // back to the default Home resource when the lookup gives null.
                if (Device.RuntimePlatform == "iOS")
                {
                    IconImageSource = "home.png";
                    Label navTitle = new Label()
                    {
                        Text = Shared.Resources.ResourceManager.GetString("Home", DependencyService.Get<ILocalize>().GetCurrentCultureInfo()) ?? Shared.Resources.Home,
                        TextColor = Color.Black,
                        FontFamily = "RobotoBold",
                        Margin = new Thickness(20, 0),
                        HorizontalOptions = LayoutOptions.StartAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label))
                    };
                    // Replaces the default title view with the label built above. Margin 20 on
                    // both sides keeps it off the bar edges.
                    NavigationPage.SetTitleView(this, navTitle);
                }
                // Starts loading the carousel image list in the background. The constructor does
                // not wait for the load, so the list may still be empty when the carousel timer
                // first ticks.
                Task.Factory.StartNew(async () =>
                {
                    await ViewModel.GetCarouselImagesList();

                });
                Task.WaitAll();
                // Both counters are captured by the timer lambdas below and keep their values
                // between ticks, which lets the carousels advance one step at a time.
                int SlidePosition = 0;
                int advisorySliderPosition = 0;
                // Device.StartTimer repeats while the callback returns true and stops for good
                // once it returns false. Nothing in this page restarts it, so auto-scrolling ends
                // the first time a tick finds fewer than two images or hits an exception.
                Device.StartTimer(TimeSpan.FromSeconds(5), () =>
                               {
                                   try
                                   {

                                       // A single image is never rotated, so a list of 0 or 1
                                       // items stops the timer.
                                       if (ViewModel.CarouselImagesList != null && ViewModel.CarouselImagesList.Count > 1)
                                       {
                                           // Advances one slide and wraps to the start. With 3
                                           // images the position goes 0→1→2→0→1 on successive
                                           // ticks, one every 5 seconds.
                                           SlidePosition = SlidePosition + 1;
                                           if (SlidePosition == ViewModel.CarouselImagesList.Count)
                                           {
                                               SlidePosition = 0;
                                           }
                                           CarouselView_Home.Position = SlidePosition;
                                           return true;
                                       }
                                       // Reached when the list is null or has at most one image.
                                       // The timer stops and the carousel stays where the user
                                       // left it.
                                       return false;
                                   }
                                   catch (Exception ex)
                                   {
                                       // Logs the failure, resets the slide counter and returns
                                       // false, which stops the timer.
                                       Utility.ErrorLog(ex, this.GetType().FullName + "Home - CarouselImagesList - Timer");
                                       SlidePosition = 0;
                                       return false;
                                   }
                               });

                // Same rotation for the advisory carousel, but every 8 seconds and with its own
                // counter. Returning false stops this timer permanently, just like the image
                // timer.
                Device.StartTimer(TimeSpan.FromSeconds(8), () =>
                {
                    try
                    {
                        // With 4 advisories the position cycles 0→1→2→3→0. Fewer than two
                        // advisories, or a list still null on a tick, stops the timer.
                        if (ViewModel.AdvisoryList != null && ViewModel.AdvisoryList.Count > 1)
                        {
                            advisorySliderPosition = advisorySliderPosition + 1;
                            if (advisorySliderPosition == ViewModel.AdvisoryList.Count)
                            {
                                advisorySliderPosition = 0;
                            }
                            CarouselView_Advisory.Position = advisorySliderPosition;
                            return true;
                        }
                        return false;
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "Home - AdvisoryList - Timer");
                        SlidePosition = 0;
                        return false;
                    }
                });
                // Starts building the fare strip. Its real work is queued to the main thread, so
                // the constructor goes on to the steps below straight away.
                CheapestFareForHome();

                new UpdateUsersCurrentLocation()?.UpdateCurrentLocation();
                // Prepares the checked-in flight data in the view model, after the location update
                // has been requested.
                ViewModel.PrepareCheckedInFlightsInformation();

                // Compares the stored language with the name of the AR enum member. Arabic lays
                // the page out right to left, and every other language left to right.
                if (Settings.Current?.Language == (Enum.GetName(typeof(Language), Language.AR)))
                {
                    FlowDirection = FlowDirection.RightToLeft;
                    // Rotating 180 degrees around Y mirrors the arrow so it points the right way
                    // in a right-to-left layout. The else branch resets it to 0.
                    right_arrow.RotationY = 180;
                }
                else
                {
                    FlowDirection = FlowDirection.LeftToRight;
                    right_arrow.RotationY = 0;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

        }


        /// <summary>
        /// Add to handle Dynamic Link on Postiive and negative cases
        /// </summary>
        /// <returns></returns>
        private async Task DynamicLinkHundle()
        {
            try
            {
                // The web payment path goes first. It reprices the booking held in the stored
                // booking-system cookies and, on success, resumes at passenger details.
                // DynamicPaymentFromWeb is not reset in this method, so this path runs again on
                // every appearance while the setting stays true.
                if (Settings.Current.DynamicPaymentFromWeb)
                {
                    // The HUD object is disposed at the end of the using block, so it covers only
                    // the pricing call and any navigation that follows.
                    using (new HUD())
                    {
                       
                        var breakdownPriceResponse = new SelectFlightResponse();
                        // Requests the current price breakdown, sending the booking-system cookies
                        // held in the global store with the default Flow value. The empty instance
                        // created on the line above is always replaced by this result.
                        breakdownPriceResponse = await new BookingService(new ApiBookingService()).GetLatestPriceBreakDownAsync(Priority.UserInitiated, new GetCurrentPriceRequest
                        {
                            CookieSabreDataRequest = new CookieSabreDataRequest
                            {
                                SabreCookies = SabreCookieGlobalVariables.SabreCookies
                            },
                            Flow = default(Flow)
                        }, "Bearer OAUTH-TOKEN");

                        
                        // Success means a non-null response whose StatusAPI matches the SUCCESS
                        // enum name, ignoring case, so "success" and "SUCCESS" both pass.
                        if (breakdownPriceResponse != null
                            && string.Equals(
                                    breakdownPriceResponse.StatusAPI,
                                    Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS),
                                    StringComparison.OrdinalIgnoreCase))
                        {
                            // The passenger page is opened only when itinerary passengers are
                            // present. A successful response without them does nothing, and it
                            // leaves the payment flag as it is.
                            if (breakdownPriceResponse.itineraryInformation != null
                                && breakdownPriceResponse.itineraryInformation?.passengers != null)
                            {
                                await PageService.GetPageServiceInstance.OnPushAsync(new PassengerDetailPage(null, false, true, breakdownPriceResponse));
                            }
                        }
                        else
                        {
                            // A failed or null pricing response clears the payment flag, so the
                            // PNR payment branch below is skipped in this same call.
                            Settings.Current.IsDynamicLinkForPayment = false;
                        }
                    }
                }
                // Two link kinds are handled, in order of priority. A pending PNR payment link
                // wins. Otherwise a route link is used once, provided it has both an origin and a
                // destination.
                var dynamiLinkModel = Settings.Current.DynamicLinkModel;
                // Needs both the flag and a non-empty PNR. The last name is passed along with the
                // PNR to the payment helper.
                if (Settings.Current.IsDynamicLinkForPayment &&
                    !string.IsNullOrEmpty(Settings.Current.DynamicLinkPNR))
                {
                    // The flag is cleared before the awaited navigation. That way an OnAppearing
                    // during the navigation cannot start the same payment a second time.
                    Settings.Current.IsDynamicLinkForPayment = false;
                    await new DynamicLinkToPaymentPage().DynamicLinkPayment(Settings.Current.DynamicLinkPNR, Settings.Current.DynamicLinkLastName);
                }
                else if (dynamiLinkModel != null
                         && dynamiLinkModel?.Origin != null
                         && dynamiLinkModel?.Destination != null
                         && !Settings.Current.IsDynamicLinkUsed)
                {

                    // Marks the route link as used before pushing the page, so later appearances
                    // do not open the booking page again for the same link.
                    Settings.Current.IsDynamicLinkUsed = true;
                    FlightBookingPage pageToNavigate =
                                              new FlightBookingPage(dynamiLinkModel)
                                              { BarBackgroundColor = Color.White };

                    await PageService.GetPageServiceInstance.OnPushAsync(pageToNavigate);

                }
                

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }


        /// <summary>
        /// To prepare custom event on dynamic link.
        /// </summary>
        /// <returns></returns>
        public async Task PrepareCustomEvent()
        {
            try
            {
                // Reads the stored custom events. A null or empty result returns at once with no
                // navigation.
                var customEvents = await new SaveCustomEventNotification().GetCustomEventAsync();
                if (customEvents == null || customEvents.Count <= 0)
                    return;

                // Only the first stored event is used. It also needs both departure and arrival
                // airport codes, or nothing happens.
                var customEvent = customEvents?.FirstOrDefault();
                if (customEvent != null
                   && customEvent?.DepartureAirportCode != null
                   && customEvent?.ArrivalAirportCode != null)
                {
                    // Both custom-event flags are set to false right before the prefilled booking
                    // page for the event's route is pushed.
                    Settings.Current.IsCustomEventUsed = false;
                    Settings.Current.IsCustomEventNotificationDeliverd = false;
                    FlightBookingPage pageToNavigate =
                                             new FlightBookingPage(customEvent)
                                             { BarBackgroundColor = Color.White };

                    await PageService.GetPageServiceInstance.OnPushAsync(pageToNavigate);

                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name + "PrepareCustomEvent");
            }
        }



        /// <summary>
        /// Builds the fare card strip. The method has no await of its own, so the returned Task
        /// completes once the UI work is queued, not when the strip is built. The three branches
        /// give precedence to live cheapest fares, then cached top destinations, then the fixed
        /// fallback list, and each sets the flags that pick the title text.
        /// </summary>
        private async Task CheapestFareForHome()
        {
            try
            {
                // Runs on the main thread because it replaces ScrollView content and changes
                // visibility, which must happen on the UI thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        {

                            // The airport list is fetched before the spinner appears. It is used
                            // later to turn airport codes into short names for the title and for
                            // the cheapest-fare tap navigation.
                            var airportListResponse = await new AirportService(new ApiService(Keys.MicroServiceUrl))
                              .GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH - TOKEN");

                            // Shows the spinner and clears the old strip. The spinner is hidden
                            // only after the new content is in place, so on an exception the
                            // spinner stays visible over an empty area.
                            ActivityIndicator.IsVisible = true;
                            CheapestFareListScrollView.Content = null;
                            // InitializeViewModel fills ViewModel.Response, which holds the
                            // cheapest-fare data read next. Changing the call order would read
                            // stale or null data.
                            await ViewModel.InitializeViewModel();
                            var CheapestFares = ViewModel?.Response;
                            // The cached top destinations are loaded every time, but they are used
                            // only when there are no live cheapest fares.
                            var cachedTopDestinations = await new HomePageInitializeResponse().GetCachedTopDestinations();

                            try
                            {

                                Grid cheapestFareGrids;
                                bool isCheapestList = true;
                                bool restOfTopDestinationsOrigin = false;
                                // Branch 1 uses the live cheapest fares, and needs at least one
                                // lowestFareSearches entry. Each fare with an OriginDestination
                                // becomes one card in its own column of a single-row grid.
                                if (CheapestFares != null && CheapestFares.lowestFareSearches != null && CheapestFares.lowestFareSearches.Count > 0)
                                {
                                    cheapestFareGrids = new Grid();
                                    cheapestFareGrids.ColumnSpacing = 10;

                                    // Mirrors the card order when the stored flow direction equals
                                    // the RTL enum name. Each card's image and city label still
                                    // force LeftToRight inside the card.
                                    if (Settings.Current?.LanguageFlowDirection == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RTL))
                                        cheapestFareGrids.FlowDirection = FlowDirection.RightToLeft;
                                    else
                                        cheapestFareGrids.FlowDirection = FlowDirection.LeftToRight;

                                    int column = CheapestFares.lowestFareSearches.Count();

                                    int i = 0;
                                    // `i` counts only the cards actually added. A fare whose
                                    // OriginDestination is null is skipped and does not advance
                                    // the column.
                                    foreach (var lowestFare in CheapestFares.lowestFareSearches)
                                    {
                                        if (lowestFare.OriginDestination != null)
                                        {
                                            // A new equal-width column is added for each card, so
                                            // N valid fares give N columns laid out side by side
                                            // in row 0.
                                            cheapestFareGrids.ColumnDefinitions.Add(new ColumnDefinition());
                                            Grid CheapestFareContentGrid = new Grid
                                            {
                                                RowSpacing = 0,
                                            };

                                            var img_CheapestFareImage = new Image
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                Aspect = Aspect.AspectFill,
                                                FlowDirection = FlowDirection.LeftToRight,
                                                HeightRequest = 150,
                                                WidthRequest = 160,
                                            };

                                            // The mini destination image is loaded from its URI
                                            // and cached for 5 days (TimeSpan of 5 days, 0 hours,
                                            // 0 minutes, 0 seconds). With no URI the image has no
                                            // source, so only the overlay shows.
                                            if (lowestFare?.OriginDestination?.DestinationImage_Mini != null)
                                                img_CheapestFareImage.Source = new UriImageSource { Uri = new Uri(lowestFare?.OriginDestination?.DestinationImage_Mini), CachingEnabled = true, CacheValidity = new TimeSpan(5, 0, 0, 0) };

                                            StackLayout lbl_CheapestFareCityStackLayout = new StackLayout()
                                            {
                                                Spacing = 0,
                                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                                VerticalOptions = LayoutOptions.Start,
                                                FlowDirection = FlowDirection.LeftToRight,
                                                Children =
                                                {
                                                    new Label()
                                                    {
                                                        Text = lowestFare?.OriginDestination?.ArrivalAirportName,
                                                        HorizontalTextAlignment = TextAlignment.Start,
                                                        VerticalTextAlignment = TextAlignment.Center,
                                                        TextColor = Color.White,
                                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                                                    }
                                                }
                                            };

                                            // The price is rounded up to a whole unit and
                                            // formatted with group separators for the current
                                            // culture, followed by the currency. For example
                                            // 1234.2 becomes 1235 and is shown as "1,235" plus the
                                            // currency code in en-US. VerticalOptions End pins
                                            // this block to the bottom of the card.
                                            StackLayout stackLayout = new StackLayout()
                                            {
                                                Spacing = 0,
                                                BackgroundColor = Color.Transparent,
                                                HeightRequest = 40,
                                                VerticalOptions = LayoutOptions.End,
                                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                                Children =
                                                {
                                                    new Label(){
                                                        // The "from" caption sits above the price, so the
                                                        // price reads as a starting fare.
                                                        Text = Shared.Resources.froms,
                                                        FontSize = 12,
                                                        TextColor=Color.White,
                                                        HorizontalOptions= LayoutOptions.Start
                                                     },
                                                    new Label()
                                                    {
                                                        Text = $"{string.Format("{0:n0}", (int)Math.Ceiling(lowestFare.Total))} {lowestFare?.Currency}",
                                                        HorizontalOptions = LayoutOptions.Start,
                                                        FontSize = 16,
                                                        TextColor=Color.White,
                                                        HorizontalTextAlignment= TextAlignment.Start,
                                                        FontFamily="RobotoBold"
                                                    }
                                                }

                                            };
                                            // This overlay grid holds the city name at the top and
                                            // the price block at the bottom, and it is layered
                                            // over the image in the content grid below.
                                            var layoutLableSummaryGrid = new Grid { Padding = 10, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.FromHex("#51000000") };
                                            layoutLableSummaryGrid.Children.Add(lbl_CheapestFareCityStackLayout);
                                            layoutLableSummaryGrid.Children.Add(stackLayout);

                                            CheapestFareContentGrid.Children.Add(img_CheapestFareImage);
                                            CheapestFareContentGrid.Children.Add(layoutLableSummaryGrid);

                                            // The tap parameter is the summary at position i of
                                            // CheapestFareSummeryList. Because `i` counts only the
                                            // cards added so far, summaries pair with cards by
                                            // card order and not by the index of the fare in
                                            // lowestFareSearches.
                                            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer()
                                            {
                                                CommandParameter = ViewModel.CheapestFareSummeryList?.ElementAt(i)
                                            };
                                            CheapestFareContentGrid.GestureRecognizers.Add(tapGestureRecognizer);
                                            tapGestureRecognizer.Tapped += async (s, e) =>
                                            {
                                                // The handler reads the summary back from the
                                                // recognizer rather than capturing `i`. `i` has
                                                // already been incremented by the time any tap
                                                // happens.
                                                var _cheapestFareMonthData = (CheapestFareSummary)tapGestureRecognizer?.CommandParameter;

                                                // Navigation needs the airport list. If the fetch
                                                // above gave no list, tapping a card does nothing.
                                                if (airportListResponse?.AirportList != null)
                                                {
                                                    // Finds the origin's short name by comparing
                                                    // upper-cased codes, so a lower-case code in
                                                    // Response.Origin still matches. The result also
                                                    // goes into the shared AirportShortName field.
                                                    AirportShortName = airportListResponse?.AirportList
                                                        ?.Where(a => a.AirportCode?.ToUpper() == CheapestFares.Origin?.ToUpper())
                                                        ?.FirstOrDefault()?.AirportShortName;
                                                    await PageService.GetPageServiceInstance.OnPushAsync(new CheapestFaresInMonthPage(_cheapestFareMonthData?.CheapestFareMonthlyList, lowestFare.OriginDestination.ArrivalAirportName, AirportShortName, CheapestFares.Origin));
                                                }
                                            };

                                            //result overlayd grid.
                                            CardView _cardViewx = new CardView
                                            {
                                                Content = CheapestFareContentGrid,
                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                Padding = new Thickness(0, 0, 0, 0)
                                            };
                                            // The card is placed in column `i`, row 0, and then
                                            // `i` is incremented for the next card.
                                            cheapestFareGrids.Children.Add(_cardViewx, i++, 0);

                                            Label label = new Label
                                            {
                                                Text = FontAwesome.FACircle,
                                                TextColor = Color.White,
                                                FontFamily = Device.RuntimePlatform == Device.iOS ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                                HorizontalTextAlignment = TextAlignment.Start,
                                                VerticalTextAlignment = TextAlignment.Center
                                            };
                                        }
                                    }
                                    // Marks that the live list was used, so the title later uses
                                    // the best-fares-from-X text.
                                    isCheapestList = true;
                                }
                                else
                                {
                                    // Branch 2 uses the cached top destinations when there are no
                                    // live fares and the cache is not empty.
                                    if (cachedTopDestinations != null && cachedTopDestinations.Count > 0)
                                    {
                                        cheapestFareGrids = new Grid();
                                        cheapestFareGrids.ColumnSpacing = 10;

                                        if (Settings.Current?.LanguageFlowDirection == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RTL))
                                            cheapestFareGrids.FlowDirection = FlowDirection.RightToLeft;
                                        else
                                            cheapestFareGrids.FlowDirection = FlowDirection.LeftToRight;

                                        int i = 0;
                                        // The origin is chosen in this order:
                                        // TopDestinationAirportCode if not empty, else
                                        // DefaultAirportCode if not null, else "ADD". Only the
                                        // first cached entry with that Origin is used.
                                        var _topDestinationsList = cachedTopDestinations.Where(d => d.Origin == (!string.IsNullOrEmpty(Settings.Current.TopDestinationAirportCode) ? Settings.Current.TopDestinationAirportCode : (Settings.Current.DefaultAirportCode != null ? Settings.Current.DefaultAirportCode : "ADD"))).FirstOrDefault();
                                        // With no cached entry for the chosen origin, the "ADD"
                                        // entry is used. A non-null TopDestinationAirportCode is
                                        // then rewritten to "ADD". For example, a stored code
                                        // "XYZ" with no cache entry becomes "ADD", and the title
                                        // then names that airport.
                                        if (_topDestinationsList == null)
                                        {
                                            _topDestinationsList = cachedTopDestinations.Where(d => d.Origin == "ADD").FirstOrDefault();
                                            if (Settings.Current.TopDestinationAirportCode != null)
                                            {
                                                Settings.Current.TopDestinationAirportCode = "ADD";
                                            }
                                        }
                                        // One card for each destination of the chosen origin.
                                        // These cards show only the city name with no price, and
                                        // the name is anchored at the bottom of the card.
                                        foreach (var add in _topDestinationsList.OriginDestination)
                                        {
                                            cheapestFareGrids.ColumnDefinitions.Add(new ColumnDefinition());
                                            Grid CheapestFareContentGrid = new Grid
                                            {
                                                RowSpacing = 0,
                                            };

                                            var img_CheapestFareImage = new Image
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                Aspect = Aspect.AspectFill,
                                                FlowDirection = FlowDirection.LeftToRight,
                                                HeightRequest = 150,
                                                WidthRequest = 160,
                                            };

                                            // The same 5-day URI image cache as in branch 1. A
                                            // null entry or image URI leaves the card without a
                                            // picture.
                                            if (add != null && add.DestinationImage_Mini != null)
                                                img_CheapestFareImage.Source = new UriImageSource { Uri = new Uri(add?.DestinationImage_Mini), CachingEnabled = true, CacheValidity = new TimeSpan(5, 0, 0, 0) };

                                            StackLayout lbl_CheapestFareCityStackLayout = new StackLayout()
                                            {
                                                Spacing = 0,
                                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                                VerticalOptions = LayoutOptions.End,
                                                FlowDirection = FlowDirection.LeftToRight,
                                                Children =
                                                {
                                                    new Label()
                                                    {
                                                        Text = add?.ArrivalAirportName,
                                                        HorizontalTextAlignment = TextAlignment.Start,
                                                        VerticalTextAlignment = TextAlignment.Center,
                                                        TextColor = Color.White,
                                                        FontSize = 16,
                                                        FontFamily="RobotoBold"
                                                    }
                                                }
                                            };
                                            var layoutLableSummaryGrid = new Grid { Padding = 10, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.FromHex("#51000000") };
                                            layoutLableSummaryGrid.Children.Add(lbl_CheapestFareCityStackLayout);

                                            CheapestFareContentGrid.Children.Add(img_CheapestFareImage);
                                            CheapestFareContentGrid.Children.Add(layoutLableSummaryGrid);

                                            // The parameter is the destination's airport code,
                                            // read back as a string when the card is tapped.
                                            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer()
                                            {
                                                CommandParameter = add?.ArrivalAirport
                                            };
                                            CheapestFareContentGrid.GestureRecognizers.Add(tapGestureRecognizer);
                                            tapGestureRecognizer.Tapped += async (s, e) =>
                                             {
                                                 var arrivalAirport = (string)tapGestureRecognizer?.CommandParameter;
                                                 // If the tapped destination is the current
                                                 // top-destination origin and a different default
                                                 // airport exists, the origin switches to the default
                                                 // so the search is not from an airport to itself.
                                                 // For example, with top code "DXB", default "ADD"
                                                 // and a tap on DXB, the search goes from ADD to DXB.
                                                 if (Settings.Current.TopDestinationAirportCode != null && Settings.Current.TopDestinationAirportCode == arrivalAirport && Settings.Current.DefaultAirportCode != null && Settings.Current.DefaultAirportCode != arrivalAirport)
                                                 {
                                                     Settings.Current.TopDestinationAirportCode = Settings.Current.DefaultAirportCode;
                                                 }
                                                 var _TopDestinationOrigin = Settings.Current.TopDestinationAirportCode;
                                                 // Opens a search from the stored origin to the
                                                 // tapped airport, departing tomorrow and returning
                                                 // eight days from now, a 7-day stay.
                                                 await PageService.GetPageServiceInstance.OnPushAsync(new FlightBookingPage(arrivalAirport, _TopDestinationOrigin, DateTime.Now.AddDays(1), DateTime.Now.AddDays(8)));
                                             };

                                            //result overlayd grid.
                                            CardView _cardViewx = new CardView
                                            {
                                                Content = CheapestFareContentGrid,
                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                Padding = new Thickness(0, 0, 0, 0)
                                            };
                                             cheapestFareGrids.Children.Add(_cardViewx, i++, 0);

                                             Label label = new Label
                                             {
                                                 Text = FontAwesome.FACircle,
                                                 TextColor = Color.White,
                                                 FontFamily = Device.RuntimePlatform == Device.iOS ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                                 FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                                 HorizontalTextAlignment = TextAlignment.Start,
                                                 VerticalTextAlignment = TextAlignment.Center
                                             };
                                            
                                        }
                                        // The cached list was used, so the title may name the
                                        // origin airport.
                                        restOfTopDestinationsOrigin = false;
                                        isCheapestList = false;
                                    }
                                    else
                                    {
                                        // Branch 3 is used when there are no live fares and no
                                        // cached destinations. It shows four fixed destinations
                                        // with images bundled in the app.
                                        cheapestFareGrids = new Grid();
                                        cheapestFareGrids.ColumnSpacing = 10;
                                        List<OriginDestination> _restOfTopDestinationsList = new List<OriginDestination>();

                                        // These entries carry only an arrival code, a name and a
                                        // local image file name. They have no URI and no price.
                                        _restOfTopDestinationsList.Add(new OriginDestination() { ArrivalAirport = "DXB", ArrivalAirportName = "Dubai", DestinationImage = "dubai.jpg" });
                                        _restOfTopDestinationsList.Add(new OriginDestination() { ArrivalAirport = "BKK", ArrivalAirportName = "Bangkok Suvarnabhumi", DestinationImage = "bangkok.jpg" });
                                        _restOfTopDestinationsList.Add(new OriginDestination() { ArrivalAirport = "NBO", ArrivalAirportName = "Nairobi", DestinationImage = "nairobi.jpg" });
                                        _restOfTopDestinationsList.Add(new OriginDestination() { ArrivalAirport = "PVG", ArrivalAirportName = "Shanghai", DestinationImage = "shanghai.jpg" });

                                        if (Settings.Current?.LanguageFlowDirection == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RTL))
                                            cheapestFareGrids.FlowDirection = FlowDirection.RightToLeft;
                                        else
                                            cheapestFareGrids.FlowDirection = FlowDirection.LeftToRight;


                                        int i = 0;
                                        // Builds the cards the same way as branch 2, except the
                                        // image source is the bundled file name and the city label
                                        // sits at the top.
                                        foreach (var add in _restOfTopDestinationsList)
                                        {
                                            cheapestFareGrids.ColumnDefinitions.Add(new ColumnDefinition());
                                            Grid CheapestFareContentGrid = new Grid
                                            {
                                                RowSpacing = 0,
                                            };

                                            var img_CheapestFareImage = new Image
                                            {
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                Aspect = Aspect.AspectFill,
                                                FlowDirection = FlowDirection.LeftToRight,
                                                HeightRequest = 150,
                                                WidthRequest = 160,
                                                Source = add.DestinationImage
                                            };

                                            StackLayout lbl_CheapestFareCityStackLayout = new StackLayout()
                                            {
                                                Spacing = 0,
                                                HorizontalOptions = LayoutOptions.StartAndExpand,
                                                VerticalOptions = LayoutOptions.Start,
                                                FlowDirection = FlowDirection.LeftToRight,
                                                Children =
                                                {
                                                    new Label()
                                                    {
                                                        Text = add.ArrivalAirportName,
                                                        HorizontalTextAlignment = TextAlignment.Start,
                                                        VerticalTextAlignment = TextAlignment.Center,
                                                        TextColor = Color.White,
                                                        FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                                                    }
                                                }
                                            };
                                            var layoutLableSummaryGrid = new Grid { Padding = 10, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.FromHex("#51000000") };
                                            layoutLableSummaryGrid.Children.Add(lbl_CheapestFareCityStackLayout);

                                            CheapestFareContentGrid.Children.Add(img_CheapestFareImage);
                                            CheapestFareContentGrid.Children.Add(layoutLableSummaryGrid);

                                            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer()
                                            {
                                                CommandParameter = add.ArrivalAirport
                                            };

                                            CheapestFareContentGrid.GestureRecognizers.Add(tapGestureRecognizer);
                                            // The origin for these cards is always "ADD", whatever
                                            // airports the user has stored. The dates are tomorrow
                                            // to eight days from now, as in branch 2.
                                            tapGestureRecognizer.Tapped += async (s, e) =>
                                            {

                                                var _travelCode = "ADD";
                                                var arrivalAirport = (string)tapGestureRecognizer?.CommandParameter;
                                                await PageService.GetPageServiceInstance.OnPushAsync(new FlightBookingPage(arrivalAirport, _travelCode, DateTime.Now.AddDays(1), DateTime.Now.AddDays(8)));

                                            };

                                            //result overlayd grid.
                                            CardView _cardViewx = new CardView
                                            {
                                                Content = CheapestFareContentGrid,
                                                VerticalOptions = LayoutOptions.FillAndExpand,
                                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                                Padding = new Thickness(0, 0, 0, 0)
                                            };
                                            cheapestFareGrids.Children.Add(_cardViewx, i++, 0);

                                            Label label = new Label
                                            {
                                                Text = FontAwesome.FACircle,
                                                TextColor = Color.White,
                                                FontFamily = Device.RuntimePlatform == Device.iOS ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                                                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                                                HorizontalTextAlignment = TextAlignment.Start,
                                                VerticalTextAlignment = TextAlignment.Center
                                            };
                                            
                                        }

                                        // The generic title is used because these cards do not
                                        // come from the user's origin.
                                        isCheapestList = false;
                                        restOfTopDestinationsOrigin = true;

                                    }
                                }

                                // The strip is swapped in and the spinner hidden only after one of
                                // the three branches has built a grid.
                                CheapestFareListScrollView.Content = cheapestFareGrids;
                                CheapestFareListScrollView.IsVisible = true;
                                ActivityIndicator.IsVisible = false;

                                // The first time, when no top-destination airport name is stored
                                // yet, the short and full names are seeded from the "ADD" entry of
                                // the airport list.
                                if (Settings.Current.TopDestinationAirportName == null)
                                {
                                    AirportShortName = airportListResponse?.AirportList?.Where(a => a.AirportCode?.ToUpper() == "ADD")?.FirstOrDefault()?.AirportShortName;
                                    Settings.Current.TopDestinationAirportShortName = AirportShortName;
                                    Settings.Current.TopDestinationAirportName = airportListResponse?.AirportList?.Where(a => a.AirportCode?.ToUpper() == "ADD")?.FirstOrDefault()?.AirportName;
                                }

                                // The short name is always recomputed from the current
                                // TopDestinationAirportCode. Only the list side is upper-cased, so
                                // a stored code in lower case finds no match and the short name
                                // becomes null.
                                Settings.Current.TopDestinationAirportShortName = airportListResponse?.AirportList?.Where(a => a.AirportCode?.ToUpper() == Settings.Current?.TopDestinationAirportCode)?.FirstOrDefault()?.AirportShortName;

                                // The title uses best-fares-from-X for live fares,
                                // top-destinations-from-X for cached ones, and plain
                                // top-destinations for the fixed list. The "{0}" placeholder is
                                // replaced with the short name. An empty short name keeps the
                                // previous title in the live-fare case and gives the generic title
                                // otherwise.
                                if (isCheapestList)
                                {
                                    if (!string.IsNullOrEmpty(Settings.Current.TopDestinationAirportShortName))
                                        BestFareTitle.Text = Shared.Resources.BestFaresFromX.Replace("{0}", Settings.Current?.TopDestinationAirportShortName);
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(Settings.Current.TopDestinationAirportShortName) && !restOfTopDestinationsOrigin)
                                        BestFareTitle.Text = Shared.Resources.TopDestinationsFromX.Replace("{0}", Settings.Current?.TopDestinationAirportShortName);
                                    else
                                        BestFareTitle.Text = Shared.Resources.TopDestinations;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Logs the fare response with the error so the data that failed to
                                // render can be inspected. This catch covers only the building
                                // step, so the spinner stays on.
                                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, CheapestFares);
                            }

                        }

                    }
                    catch (Exception e)
                    {
                        Utility.ErrorLog(e, this.GetType().FullName + "." + this.GetType().Name);
                    }
                });

            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, this.GetType().FullName + "." + this.GetType().Name);
            }

        }
        protected override async void OnAppearing()
        {
            try
            {
                //emlator detection
                if (DeviceInfo.DeviceType == Xamarin.Essentials.DeviceType.Virtual)
                {
                    // On an emulator the user sees an alert and the app exits. The exit is queued
                    // to the main thread after the alert has been dismissed.
                    await DisplayAlert("Unsupported Device", "You are using emulator which is not supported", "OK");
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DependencyService.Get<IAppVersionProvider>().ExitApplication();
                    });
                }
                //rooted device detection
                if ("Android" == Device.RuntimePlatform && DependencyService.Get<IAppVersionProvider>().CheckIfRooted())
                {
                    await DisplayAlert("Unsupported Device", "You are using rooted device which is not supported", "OK");
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DependencyService.Get<IAppVersionProvider>().ExitApplication();
                    });
                }

                // The login state is refreshed on every appearance, before the once-only block.
                ViewModel.CheckIfUserLoggedIn();
                // This block runs only on the first appearance of this page instance. The flag is
                // set inside the block, so any later appearance skips it.
                if (!isInitialized)
                {
                    CheckPrivacyPolicy();
                    base.OnAppearing();
                    isInitialized = true;

                    // Logs a request for the landing page URL, built from the microservice base
                    // URL, through the platform beacon service, if one is registered.
                    DependencyService.Get<IRiskifiedBeacon>()?.LogRequest($"{Keys.MicroServiceUrl}/{"LandingPage"}");

                    // On a first appearance with at least one stored notification, the
                    // notification page opens. Android also requires at least one toolbar item.
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        //first time install launch push notification
                        if ((ToolbarItems.Count > 0) &&
                            (Settings.Current.NumberOfNotifications > 0))
                        {
                            // If a notification page is already on top, a new one is pushed and
                            // the old one removed, leaving a single instance. For example, the
                            // stack [..., Home, Notif] becomes [..., Home, Notif, Notif2], and
                            // removing index count−2 gives [..., Home, Notif2].
                            if (((App.Instance.MainPage).Navigation.NavigationStack?.LastOrDefault())?.GetType() == typeof(PushNotificationPage))
                            {
                                await PageService.GetPageServiceInstance.OnPushAsync(new PushNotificationPage());
                                var cnt = (App.Instance.MainPage).Navigation.NavigationStack.Count;
                                (App.Instance.MainPage).Navigation.RemovePage((App.Instance.MainPage).Navigation.NavigationStack[cnt - 2]);
                            }
                            else
                            {
                                await PageService.GetPageServiceInstance.OnPushAsync(new PushNotificationPage());
                            }
                        }

                    }
                    else if (Device.RuntimePlatform == Device.iOS)
                    {
                        // iOS pushes the notification page whenever the stored count is positive
                        // and does not check the stack or the toolbar.
                        if (Settings.Current.NumberOfNotifications > 0)
                        {
                            await PageService.GetPageServiceInstance.OnPushAsync(new PushNotificationPage());
                        }
                    }

                    // Runs after CheckPrivacyPolicy, which compares against the version code this
                    // call stores. So on a launch where the version changed, that check sees the
                    // old code.
                    checkAppFirstRun();

                }
                // After the default airport changes, the cached cheapest fares for the current
                // language key are dropped so the strip reloads for the new origin. The flag is
                // then cleared so this happens only once per change.
                if (Settings.Current.IsDefaultAirportUpdated)
                {
                    BlobCache.LocalMachine.Invalidate(Utility.GetLocalizedKey(Keys.CheapestFares));
                    CheapestFareForHome();
                    Settings.Current.IsDefaultAirportUpdated = false;
                }

                // Dynamic links are checked on every appearance, after all the other work. So a
                // link that arrives while the app is running is acted on the next time the page
                // shows.
                await DynamicLinkHundle();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }


        }
        /// <summary>
        /// On Android the back button closes the app from this page. Returning true tells the
        /// framework the press was handled.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == "Android")
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DependencyService.Get<IAppVersionProvider>().ExitApplication();

                });
                // true stops the default back navigation while the queued exit runs.
                return true;
            }
            else {
                // On other platforms false lets the default back behavior happen.
                return false;
            }
            
        }

        /// <summary>
        /// Reloads the fare strip on demand. Offline, it shows a toast and leaves the current strip
        /// and cache as they are.
        /// </summary>
        private void Refresh_Tapped(object sender, EventArgs e)
        {
            if (!CrossConnectivity.Current.IsConnected)
            {

                Shared.Resources.ConnectToTheInternetToLoadCheapestFares.ToToast();
                return;
            }
            // Removes the cached cheapest fares first, so the reload fetches fresh data rather
            // than showing the cached copy.
            BlobCache.LocalMachine.Invalidate(Utility.GetLocalizedKey(Keys.CheapestFares));
            _ = CheapestFareForHome();
        }

        /// <summary>
        /// Keeps Settings.Current.AppVersionCode equal to the running app version.
        /// CheckPrivacyPolicy reads this value.
        /// </summary>
        private async void checkAppFirstRun()
        {
            try
            {
                var versionCode = DependencyService.Get<IAppVersionProvider>()?.AppVersion;
                // The stored value changes only when the versions differ. A null version from a
                // missing provider is stored as null.
                if (versionCode != Settings.Current.AppVersionCode)
                {
                    Settings.Current.AppVersionCode = versionCode;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

        }


        /// <summary>
        /// Shows the privacy policy popup when three things hold: the first-start marker equals 1,
        /// the policy has not been agreed, and the running version matches the stored version code.
        /// </summary>
        private async void CheckPrivacyPolicy()
        {
            var appVersion = DependencyService.Get<IAppVersionProvider>()?.AppVersion;
            // Because OnAppearing calls this before checkAppFirstRun stores the version, a launch
            // whose version differs from the stored code skips the popup. It can appear on a later
            // first appearance once the codes match.
            if (Settings.Current.IsAppStartsForFirstTime.Equals(1) && !Settings.Current.IsPrivacyPolicyAgreed && appVersion == Settings.Current.AppVersionCode)
            {
                // If any popup is already showing, nothing happens, so the policy popup is never
                // stacked on top of another popup.
                if (PopupNavigation.Instance.PopupStack?.Count > 0)
                {
                    return;
                }

                // Pushed with animation and not awaited, so OnAppearing carries on while the popup
                // is open.
                _ = PopupNavigation.Instance.PushAsync(new PrivacyPolicyPopupPage(), true);
            }
        }
    }
}
