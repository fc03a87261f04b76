/*
 * Runs the flight search from the booking form. SearchAvailableFlightAsync checks connectivity and
 * the form, fills in English airport names from the airport service, and sends search and
 * promo-code events to the analytics and DMP trackers. It then checks travel restrictions before
 * handing off to SearchAvilableFlight. SearchAvilableFlight may first show a discounted-fare or
 * train-segment prompt, then caches the form into the shared BookingGlobalVariables instance and
 * pushes the availability or multi-city page. TravelRestrictions fills TravelSegmentInfo for the
 * restriction page. InitializeFlightScheduleValues sets the airport objects and the name fields
 * that the train prompt later restores from, and failures throughout are logged through
 * Utility.ErrorLog instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DallaVex.Booking
{
    public partial class FlightBookingPageViewModel : BaseViewModel
    {
        #region Methods
        /// <summary>
        /// Returns once the restriction page is pushed or SearchAvilableFlight has been started.
        /// SearchAvilableFlight is async void and runs unawaited, so this task can complete, and
        /// the Busy scope close, before its navigation finishes. Its exceptions are logged inside
        /// it and never reach the catch at the bottom of this method.
        /// </summary>
        public async Task SearchAvailableFlightAsync()
        {
            // A call made while a search is already running returns at once, so repeated taps
            // don't start parallel searches.
            if (IsBusy)
                return;

            try
            {
                // The Busy object is disposed on every exit from this block, including the early
                // returns for no network or invalid input.
                using (new BaseViewModel.Busy(this))
                {

                    // When offline, shows the network message and stops before any service call is
                    // made.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }

                    // When ValidateBookingBasicInfo returns false the search stops here, and
                    // nothing is tracked for that attempt.
                    if (!ValidateBookingBasicInfo())
                        return;
                    // The airport list is fetched on each search. If it is null or empty,
                    // ArrivalAirportNameEN and DepartureAirportNameEN keep their earlier values.
                    var airports = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    if (airports != null && airports.AirportList != null && airports.AirportList?.Count > 0)
                    {
                        // Both codes are lower-cased before comparing, so "abc" matches "ABC".
                        // With no match the English name is left as it was, not cleared.
                        var LocalArrivalAirport = airports?.AirportList.Where(a => a.AirportCode?.ToLower() == ArrivalAirportCode?.ToLower()).Select(a => a?.AirportNameEN)?.FirstOrDefault();
                        if (LocalArrivalAirport != null)
                        {
                            ArrivalAirportNameEN = LocalArrivalAirport;

                        }
                        var LocalDepartureAirport = airports?.AirportList.Where(a => a.AirportCode?.ToLower() == DepartureAirportCode?.ToLower()).Select(a => a?.AirportNameEN)?.FirstOrDefault();
                        if (LocalDepartureAirport != null)
                        {
                            DepartureAirportNameEN = LocalDepartureAirport;

                        }
                    }



                    try
                    {

                        // searchFlightAnalticsModel is not created here, so a name that is still
                        // null leaves whatever the model held from an earlier search.
                        if (ArrivalAirportNameEN != null)
                        {
                            searchFlightAnalticsModel.Destination = ArrivalAirportNameEN;
                        }
                        if (DepartureAirportNameEN != null)
                        {
                            searchFlightAnalticsModel.Origin = DepartureAirportNameEN;
                        }

                        // A plain sum with no cap, e.g. 2 adults, 1 child and 1 infant give 4. The
                        // DMP counts below are capped instead.
                        searchFlightAnalticsModel.PassngerNumber = this.NumberOfAdult + this.NumberOfChildren + this.NumberOfInfant;
                        searchFlightAnalticsModel.PromoCode = PromoCode;
                        searchFlightAnalticsModel.TripType = TripType.ToString();


                        // The DMP model uses its own lower-case trip words, and any other TripType
                        // value sends null.
                        if (TripType == TripType.MultiCity)
                        {
                            searchFlightDMPModel.TripType = "multicity";

                        }
                        else if (TripType == TripType.Return)
                        {
                            searchFlightDMPModel.TripType = "roundtrip";
                        }
                        else if (TripType == TripType.OneWay)
                        {
                            searchFlightDMPModel.TripType = "oneway";
                        }
                        else
                        {
                            searchFlightDMPModel.TripType = null;
                        }
                        // Multi-city searches set no origin, destination or dates here, so those
                        // DMP fields keep any values from an earlier search.
                        if (TripType != TripType.MultiCity)
                        {
                            searchFlightDMPModel.Origin = new List<string> { DepartureAirportCode?.ToLower() };
                            searchFlightDMPModel.Destination = new List<string> { ArrivalAirportCode?.ToLower() };
                            // default(DateTime) has Year 1, so an unset departure or return date
                            // is skipped. A set date is sent in "yyyy-MM-dd" form as a one-element
                            // list.
                            if (DepartureDate.Year != 1)
                            {
                                searchFlightDMPModel.DepartureDate = new List<string> { DepartureDate.ToString("yyyy-MM-dd") };
                            }

                            if (ReturnDate.Year != 1)
                            {
                                searchFlightDMPModel.RetrunDate = new List<string> { ReturnDate.ToString("yyyy-MM-dd") };
                            }
                        }
                        if (BookingClass != null)
                        {
                            // BookingClass is used as a resource key and looked up with the
                            // English culture, so the DMP gets the English cabin name whatever the
                            // UI language. ResourceManager.GetString returns null for an unknown
                            // key.
                            searchFlightDMPModel.CabinClass = Resources.ResourceManager.GetString(BookingClass, new CultureInfo("en"));
                        }

                        // Counts are sent as strings with caps. For example, 7 adults are sent as
                        // "5" and 3 adults as "3". Children cap at "4" and infants at "2" below.
                        if (NumberOfAdult >= 5)
                        {
                            searchFlightDMPModel.NumberOfAdult = "5";

                        }
                        else
                        {
                            searchFlightDMPModel.NumberOfAdult = NumberOfAdult.ToString();

                        }

                        if (NumberOfChild >= 4)
                        {
                            searchFlightDMPModel.NumberOfChild = "4";

                        }
                        else
                        {
                            searchFlightDMPModel.NumberOfChild = NumberOfChild.ToString();

                        }


                        // Infants here come from NumberOfInfantForPassengerSelection, while the
                        // analytics sum above uses NumberOfInfant.
                        if (NumberOfInfantForPassengerSelection >= 2)
                        {
                            searchFlightDMPModel.NumberOfInfant = "2";

                        }
                        else
                        {
                            searchFlightDMPModel.NumberOfInfant = NumberOfInfantForPassengerSelection.ToString();

                        }


                        searchFlightDMPModel.PromoCode = PromoCode;

                        // The null check covers only the next statement, the SearchFlight call,
                        // even though a blank line sits between them.
                        if (oraclceDMP !=null)

                        oraclceDMP.SearchFlight(searchFlightDMPModel);
                        if (firebaseAnalytics != null)
                        {
                            firebaseAnalytics.SearchFlight(searchFlightAnalticsModel);
                        }
                        // Any non-null promo code sends both the analytics and the DMP promo
                        // events. Only null skips them.
                        if (PromoCode != null)
                        {
                            if (firebaseAnalytics != null)
                            {
                                firebaseAnalytics.PromoCodeApplied(PromoCode);
                            }
                            PromoCodeAppliedDMPModel promoCodeAppliedDMPModel = new PromoCodeAppliedDMPModel { PromoCode = PromoCode };
                            if (oraclceDMP != null)


                            oraclceDMP.ApplyPromoCode(promoCodeAppliedDMPModel);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Tracking failures are logged and swallowed here so they never stop the
                        // search itself.
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name + "Firebase searchFlight", searchFlightAnalticsModel);
                    }


                    // The nested check runs only when the airport list is non-empty. A
                    // DepartureAirport holding just a code, with no short or English name, is
                    // replaced by the list entry with exactly that code (case-sensitive), or by
                    // null when none matches.
                    if (airports !=null && airports.AirportList != null && airports.AirportList?.Count >0)

                    if (DepartureAirport != null && DepartureAirport?.AirportCode != null && DepartureAirport?.AirportShortName == null && DepartureAirport?.AirportNameEN == null)
                        DepartureAirport = airports?.AirportList.Where(x => x.AirportCode == DepartureAirport?.AirportCode).FirstOrDefault();


                    // Travel restrictions are checked only for one-way and return trips.
                    // Multi-city goes straight to SearchAvilableFlight.
                    if (TripType != TripType.MultiCity)
                    {
                        // Restrictions are fetched for the Pickup flow. A null or empty result
                        // skips the restriction page and continues the search.
                        var travelRestrictionResponses = await new GetTravelRestrictions().GetTravelRestriction(TravelRestrictionFlow.Pickup);
                        if (travelRestrictionResponses != null && travelRestrictionResponses.Count > 0)
                        {
                            // TravelRestrictions also rebuilds TravelSegmentInfo, which is handed
                            // to the restriction page below, so it must run before that page is
                            // built.
                            bool HasTravelRestriction = TravelRestrictions(travelRestrictionResponses);
                            if (HasTravelRestriction)
                            {
                                // The callback continues the search only when the user agrees.
                                // Declining does nothing further here.
                                TravelRestrictionPage travelRestrictionPage = new TravelRestrictionPage(delegate (bool HasTravelRestrictionAgreed)
                                {

                                    if (HasTravelRestrictionAgreed)
                                        SearchAvilableFlight();
                                    return;
                                }, TravelSegmentInfo);
                                travelRestrictionPage.BarBackgroundColor = Color.White;
                                await PageService.GetPageServiceInstance.OnPushAsync(travelRestrictionPage);
                            }
                            else
                            {
                                SearchAvilableFlight();
                            }
                        }
                        else
                        {
                            SearchAvilableFlight();
                        }
                    }
                    else
                    {
                        SearchAvilableFlight();
                    }

                }


            }
            catch (Exception ex) //Crashlog
            {
                // Logs with the shared selected-flight list as context. The exception is not
                // rethrown, so the returned task completes normally.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList);
            }

        }
        /// <summary>
        /// Async void, so callers can't await it, and every failure is caught and logged at the
        /// end. Before each availability push, CacheBasicBookingInfo runs and SelectedFlightList is
        /// given a non-null value, since those pages work from BookingGlobalVariables.
        /// </summary>
        public async void SearchAvilableFlight()
        {
            try
            {
                // The custom event is sent only when the flight is not an exchange and the trip is
                // not multi-city.
                if (!BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight && TripType != TripType.MultiCity)
                {

                    var CustomEventTracking = new CustomEventTracking();
                    var customEventRequest = CustomEvent();

                    // CustomEvent returns an empty request instead of null when building fails, so
                    // even a failed build is passed to tracking.
                    if (customEventRequest != null)
                        CustomEventTracking?.CustomEventTraking(customEventRequest, Resources.BookFlight, UrbanshipCustomEventName.BookFlight);
                    else
                        Resources.CustomEventRequestHasNoValue.ToToast(ToastNotificationType.Success);
                }

                // When both airports are domestic, the trip is not multi-city, and it is neither
                // an award booking nor an exchange, the document question comes first.
                // DepartureAirport and ArrivalAirport are read without null checks, so a null
                // airport throws and is logged by the catch.
                if ((DepartureAirport.IsDomestic && ArrivalAirport.IsDomestic) && TripType != TripType.MultiCity && !AwardBooking && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {
                    var specialDiscountedFarePage = new SpecialDiscountedFarePage(async delegate (DocumentSelection HasPassengerDocument)
                    {
                        // The document choice picks the promo code, which is stored on both
                        // selectedFullFlightDetails and the view model. Any other choice clears a
                        // code entered earlier.
                        if (HasPassengerDocument.Equals(DocumentSelection.HoldDocument))
                        {

                            selectedFullFlightDetails.PromoCode = "DOM71";
                            PromoCode = "DOM71";
                        }
                        else if (HasPassengerDocument.Equals(DocumentSelection.InternationalFlightByRaldaVel))
                        {
                            selectedFullFlightDetails.PromoCode = "DOM81";
                            PromoCode = "DOM81";
                        }
                        else
                        {
                            selectedFullFlightDetails.PromoCode = null;
                            PromoCode = null;
                        }
                        // Caching runs after the promo code is set, so the cached booking info
                        // carries the chosen code.
                        CacheBasicBookingInfo();
                        // Keeps an existing list and creates an empty one only when it is null, so
                        // the next page never receives a null list.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList : new List<BrandedResultsItineraryPart>();
                        SaveRecentFlightCommand.Execute(null);


                        // This branch is entered only when IsExchangeFlight is false, so the
                        // exchange page is pushed only if the flag is set by the time the user
                        // answers.
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                            await PageService.GetPageServiceInstance.OnPushAsync(new ExchangeFlightAvailabilityPage(1, null, -1, PNR));
                        else
                        {
                            FlightAvailabilityPage flightAvailabilityPage = new FlightAvailabilityPage(1, null, PNR);
                            flightAvailabilityPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushAsync(flightAvailabilityPage);
                        }

                        return;
                    });
                    specialDiscountedFarePage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(specialDiscountedFarePage);

                }
                else if ((DepartureAirport.HasTrain && DepartureAirport.CountryCode == "DE") || (ArrivalAirport.HasTrain && ArrivalAirport.CountryCode == "DE"))
                {
                    if (TripType != TripType.MultiCity)
                    {
                        var trainSegmentGermanyPage = new UI.Pages.Booking.TrainSegmentGermanyPage(async delegate (bool needsTrain)
                        {

                            // Only one side is rewritten: departure when it qualifies, otherwise
                            // arrival. Arrival is chosen by HasTrain alone, without checking its
                            // country again.
                            if (needsTrain)
                            {
                                if (DepartureAirport.HasTrain && DepartureAirport.CountryCode == "DE")
                                {
                                    // Code and names are swapped to the station values on the
                                    // Airport object itself, so anything holding that same object
                                    // sees the change.
                                    DepartureAirport.AirportCode = DepartureAirport.TrainStationsCode;
                                    DepartureAirport.AirportName = DepartureAirport.TrainStationsName;
                                    DepartureAirport.AirportShortName = DepartureAirport.TrainStationsShortName;
                                }
                                else if (ArrivalAirport.HasTrain)
                                {
                                    ArrivalAirport.AirportCode = ArrivalAirport.TrainStationsCode;
                                    ArrivalAirport.AirportName = ArrivalAirport.TrainStationsName;
                                    ArrivalAirport.AirportShortName = ArrivalAirport.TrainStationsShortName;
                                }
                            }
                            else
                            {
                                // Declining restores code and names from the form fields that
                                // InitializeFlightScheduleValues filled, which undoes a swap made
                                // by an earlier answer.
                                if (DepartureAirport.HasTrain && DepartureAirport.CountryCode == "DE")
                                {
                                    DepartureAirport.AirportCode = DepartureAirportCode;
                                    DepartureAirport.AirportName = DepartureAirportFullName;
                                    DepartureAirport.AirportShortName = DepartureAirportName;
                                }
                                else if (ArrivalAirport.HasTrain)
                                {
                                    ArrivalAirport.AirportCode = ArrivalAirportCode;
                                    ArrivalAirport.AirportName = ArrivalAirportFullName;
                                    ArrivalAirport.AirportShortName = ArrivalAirportName;
                                }
                            }
                            
                            // Caching follows the airport rewrite, so the cached info uses the
                            // station or airport values chosen above.
                            CacheBasicBookingInfo();
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList : new List<BrandedResultsItineraryPart>();
                            SaveRecentFlightCommand.Execute(null);

                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                                await PageService.GetPageServiceInstance.OnPushAsync(new ExchangeFlightAvailabilityPage(1, null, -1, PNR));
                            else
                            {
                                FlightAvailabilityPage flightAvailabilityPage = new FlightAvailabilityPage(1, null, PNR);
                                flightAvailabilityPage.BarBackgroundColor = Color.White;
                                await PageService.GetPageServiceInstance.OnPushAsync(flightAvailabilityPage);
                            }

                            return;
                        });
                        trainSegmentGermanyPage.BarBackgroundColor = Color.White;
                        await PageService.GetPageServiceInstance.OnPushAsync(trainSegmentGermanyPage);
                    }
                    else
                    {
                        // Multi-city with a train airport skips the prompt. The checks below use
                        // the global SelectedFullFlightDetails.TripType, not the view model's
                        // TripType, to choose between the availability page and the multi-city
                        // page.
                        CacheBasicBookingInfo();
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList : new List<BrandedResultsItineraryPart>();
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                            SaveRecentFlightCommand.Execute(null);

                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                        {
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)

                                await PageService.GetPageServiceInstance.OnPushAsync(new ExchangeFlightAvailabilityPage(1, null, -1, PNR));
                            else
                                await PageService.GetPageServiceInstance.OnPushAsync(new FlightAvailabilityPage(1, null, PNR));
                        }
                        else
                        {

                            // Multi-city searches go to the multi-city page, and no recent flight
                            // is saved for them.
                            MultiCitiesPage multiCitiesPage = new MultiCitiesPage();
                            multiCitiesPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushAsync(multiCitiesPage);
                        }
                    }
                }

                else
                {
                    // Default path: no prompt, cache the form and navigate directly. Recent
                    // flights are saved only for trips that are not multi-city.
                    CacheBasicBookingInfo();
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList : new List<BrandedResultsItineraryPart>();
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                        SaveRecentFlightCommand.Execute(null);

                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)

                            await PageService.GetPageServiceInstance.OnPushAsync(new ExchangeFlightAvailabilityPage(1, null, -1, PNR));
                        else
                            await PageService.GetPageServiceInstance.OnPushAsync(new FlightAvailabilityPage(1, null, PNR));
                    }
                    else
                    {

                        MultiCitiesPage multiCitiesPage = new MultiCitiesPage();
                        multiCitiesPage.BarBackgroundColor = Color.White;
                        await PageService.GetPageServiceInstance.OnPushAsync(multiCitiesPage);
                    }

                }
            }
            catch (Exception ex) //Crashlog
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList);
            }

        }

        /// <summary>
        /// Builds the custom-event payload from the current form state. ArrivalAirport.AirportName
        /// is read without ?., so a null ArrivalAirport throws, is logged, and yields an empty
        /// request.
        /// </summary>
        public CustomEventRequest CustomEvent()
        {
            try
            {
                // ArrivalDate is null when ReturnDateLong is null or still equals the
                // Resources.SelectReturn text. Adults come from
                // NumberOfAdultForPassengerSelection, unlike the search tracking, which uses
                // NumberOfAdult.
                return new CustomEventRequest
                {
                    DepartureAirportName = DepartureAirport?.AirportName,
                    DepartureAirportCode = DepartureAirport?.AirportCode,
                    DepartureDate = DepartureDateLong,

                    ArrivalAirportCode = ArrivalAirport?.AirportCode,
                    ArrivalAirportName = ArrivalAirport.AirportName,
                    ArrivalDate = ReturnDateLong != null && ReturnDateLong != Resources.SelectReturn ? ReturnDateLong : null,

                    AdultNumber = NumberOfAdultForPassengerSelection.ToString(),
                    ChildNumber = NumberOfChild.ToString(),
                    InfantNumber = NumberOfInfantForPassengerSelection.ToString(),
                    TripType = TripType.ToString(),
                    BookingClass = BookingClass
                };
            }
            catch (Exception ex) //Crashlog
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                return new CustomEventRequest();
            }
        }

        /// <summary>
        /// Rebuilds TravelSegmentInfo from scratch and returns true when at least one entry was
        /// added. Multi-city trips and a null or empty input return false and leave the collection
        /// empty.
        /// </summary>
        public bool TravelRestrictions(ObservableCollection<TravelRestrictionResponse> travelRestrictionResponses)
        {
            TravelSegmentInfo = new ObservableCollection<TravelRestriction>();
            if (travelRestrictionResponses != null && travelRestrictionResponses.Count > 0)
            {
                if (TripType != TripType.MultiCity)
                {
                    // Country-level notes need both airports to have a code and a country. The
                    // route checks further down run even when this test fails.
                    if (DepartureAirport != null && ArrivalAirport != null && DepartureAirport?.AirportCode != null && DepartureAirport?.CountryCode != null && ArrivalAirport?.CountryCode != null && ArrivalAirport?.AirportCode != null)
                    {
                        foreach (var item in travelRestrictionResponses)
                        {
                            if (item != null && item != null && item?.RestrictedCountriesList?.Count > 0)
                            {
                                    // Each matching country entry adds one generic note and breaks
                                    // out of the loop, so each response contributes at most one
                                    // country note.
                                    foreach (var i in item?.RestrictedCountriesList)
                                {
                                    if (i != null)
                                    {
                                        if (i.IsCountry)
                                        {
                                            // Matches the arrival or departure country when the
                                            // arrival airport is not domestic. Example: departure
                                            // country X, arrival country Y, arrival not domestic;
                                            // a restricted entry Y adds a note and ends that
                                            // response's scan.
                                            if (i?.CountryCode == ArrivalAirport?.CountryCode && !ArrivalAirport.IsDomestic)
                                            {
                                                TravelSegmentInfo?.Add(new TravelRestriction { URI = i?.LinkURI, UriText = Resources.For_more_Information, RestrictionNote = Resources.CountryLevelTravelRestrictionNote });
                                                break;
                                            }
                                            else if (i?.CountryCode == DepartureAirport?.CountryCode && !ArrivalAirport.IsDomestic)
                                            {
                                                TravelSegmentInfo?.Add(new TravelRestriction { URI = i?.LinkURI, UriText = Resources.For_more_Information, RestrictionNote = Resources.CountryLevelTravelRestrictionNote });
                                                break;
                                            }
                                        }
                                        // Reached only when the block above didn't break. A
                                        // domestic arrival reached from a non-domestic departure
                                        // adds a note only when its country matches and its code
                                        // upper-cases to "ADD".
                                        if (i.IsCountry)
                                        {
                                            if (i?.CountryCode == ArrivalAirport?.CountryCode && !DepartureAirport.IsDomestic && ArrivalAirport.IsDomestic)
                                            {
                                                if (ArrivalAirport?.AirportCode?.ToUpper() == "ADD")
                                                {
                                                    TravelSegmentInfo?.Add(new TravelRestriction { URI = i?.LinkURI, UriText = Resources.For_more_Information, RestrictionNote = Resources.CountryLevelTravelRestrictionNote });
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                   

                    // Route entries count only for the AirportCheckin or Pickup flows.
                    // IsAirportCode decides whether the entry's Origin and Destination are
                    // compared with airport codes or with country codes.
                    if (TripType == TripType.OneWay)
                    {
                        foreach (var item in travelRestrictionResponses)
                        {
                            if (item != null)
                            {
                                if (item?.TravelRestrictionList != null && item.TravelRestrictionList.Count > 0)
                                {
                                    foreach (var i in item.TravelRestrictionList)
                                    {
                                        if ( i != null)
                                        {
                                            if ((i != null && i.Flow == TravelRestrictionFlow.AirportCheckin) || i.Flow ==TravelRestrictionFlow.Pickup)
                                            {
                                                if (i.IsAirportCode)
                                                {
                                                    // The entry's values are upper-cased but the
                                                    // airport's are not, so a lower-case airport code
                                                    // never matches. Departure is compared with Origin
                                                    // when Applicabilty is Destination or
                                                    // OriginAndDestination. Arrival is compared with
                                                    // Destination when Applicabilty is Origin or
                                                    // OriginAndDestination, and an entry is added at
                                                    // most once.
                                                    if ((DepartureAirport?.AirportCode == i?.Origin?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Destination || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)) ||
                                                    (ArrivalAirport?.AirportCode == i?.Destination?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Origin || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)))
                                                        TravelSegmentInfo.Add(i);
                                                }
                                                else
                                                {
                                                    if ((DepartureAirport?.CountryCode == i.Origin?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Destination || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)) ||
                                                        (ArrivalAirport?.CountryCode == i?.Destination?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Origin || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)))
                                                        TravelSegmentInfo.Add(i);
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (TripType == TripType.Return)
                    {
                        // Return trips also test the reverse leg, comparing departure with
                        // Destination and arrival with Origin. Example: an entry with Origin "bbb"
                        // and Applicabilty Destination, on a trip AAA to BBB, matches through the
                        // fourth clause on arrival "BBB"; a one-way search would skip it.
                        foreach (var item in travelRestrictionResponses)
                        {
                            if (item != null)
                            {
                                if (item?.TravelRestrictionList != null && item.TravelRestrictionList.Count > 0)
                                {
                                    foreach (var i in item.TravelRestrictionList)
                                    {
                                        if (i != null)
                                        {
                                            if ((i != null && i.Flow == TravelRestrictionFlow.AirportCheckin) || i != null && i.Flow == TravelRestrictionFlow.Pickup)
                                            {
                                                if (i.IsAirportCode)
                                                {
                                                    if ((DepartureAirport?.AirportCode == i?.Origin?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Destination || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)) ||
                                                   (ArrivalAirport?.AirportCode == i?.Destination?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Origin || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)) ||
                                                   (DepartureAirport?.AirportCode == i?.Destination?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Origin || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)) ||
                                                   (ArrivalAirport?.AirportCode == i?.Origin?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Destination || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)))
                                                        TravelSegmentInfo.Add(i);
                                                }
                                                else
                                                {
                                                    if ((DepartureAirport?.CountryCode == i?.Origin?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Destination || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)) ||
                                                  (ArrivalAirport?.CountryCode == i?.Destination?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Origin || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)) ||
                                                  (DepartureAirport?.CountryCode == i?.Destination?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Origin || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)) ||
                                                  (ArrivalAirport?.CountryCode == i?.Origin?.ToUpper() && (i != null && i.Applicabilty == Applicabilty.Destination || i != null && i.Applicabilty == Applicabilty.OriginAndDestination)))
                                                        TravelSegmentInfo.Add(i);
                                                }

                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }

                    // Any country note or route entry added above makes the result true.
                    if (TravelSegmentInfo != null && TravelSegmentInfo.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Resolves DepartureAirport and ArrivalAirport from the service list by upper-cased code.
        /// Each starts as a new Airport holding only the entered code and is replaced when a list
        /// entry matches; that entry is used itself, not copied. If the list is null, nothing
        /// changes.
        /// </summary>
        public async Task InitializeFlightScheduleValues()
        {
            #region Departure-City
            var airports = await _iAirportService.GetAllAirportsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (airports?.AirportList != null)
            {
                var departureSelectedAirport = airports.AirportList.Where(a => a.AirportCode?.ToUpper() == DepartureAirportCode?.ToUpper()).FirstOrDefault();
                // The code and name colors are reset to black whenever a list arrives, whether or
                // not the code matches.
                DepartureAirportCodeColor = Color.Black;
                DepartureAirportNameColor = Color.Black;
                DepartureAirport = new Airport();
                DepartureAirport.AirportCode = DepartureAirportCode;

                if (departureSelectedAirport != null)
                {
                    DepartureAirport = departureSelectedAirport;
                    // The short and full names are kept in separate fields. SearchAvilableFlight
                    // copies them back when the user declines the train option.
                    DepartureAirportName = departureSelectedAirport.AirportShortName;
                    DepartureAirportFullName = departureSelectedAirport.AirportName;
                    DepartureAirport.CountryCode = departureSelectedAirport.CountryCode;
                }
                #endregion

                #region Arrival-City
                // Arrival follows the same steps. An unmatched code leaves an Airport with only
                // AirportCode set, so IsDomestic, HasTrain and CountryCode keep that type's
                // defaults.
                ArrivalAirport = new Airport();
                ArrivalAirport.AirportCode = ArrivalAirportCode;
                var arrivalSelectedAirport = airports.AirportList.Where(a => a.AirportCode?.ToUpper() == ArrivalAirportCode?.ToUpper()).FirstOrDefault();
                if (arrivalSelectedAirport != null)
                {
                    ArrivalAirport = arrivalSelectedAirport;
                    ArrivalAirportName = arrivalSelectedAirport.AirportShortName;
                    ArrivalAirportFullName = arrivalSelectedAirport.AirportName;
                    ArrivalAirport.CountryCode = arrivalSelectedAirport.CountryCode;
                }
                #endregion
            }
        }
        #endregion
    }
}
