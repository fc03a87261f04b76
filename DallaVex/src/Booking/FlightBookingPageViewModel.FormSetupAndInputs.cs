/*
 * Fills the flight-booking form of this view model from several sources and collects the user's
 * booking inputs. The sources are cheapest-fare defaults, a pushed custom event, promotional or
 * saved default airports, and a chosen recent search. Each source fetches the airport list from
 * _iAirportService and matches codes case-insensitively to fill the airport objects, the name
 * texts and the label colors. Before a search, ValidateBookingBasicInfo checks the required
 * inputs, and CacheBasicBookingInfo copies the form into a new SelectedFullFlightDetails that it
 * stores in the BookingGlobalVariables instance. SaveRecentFlightAsync then writes the search in
 * the background and reads the booking class from selectedFullFlightDetails, which
 * CacheBasicBookingInfo fills. Loading a recent search sets IsFlightInfoFromRecentSearched, so the
 * next save is skipped once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using DallaVex.CheckIn;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class FlightBookingPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Settles DepartureAirportCode first, then rebuilds DepartureAirport and ArrivalAirport
        /// from the fetched list using the current codes. If the response or its list is null, no
        /// airport objects are rebuilt, but the departure code may already have been changed.
        /// </summary>
        public async Task InitializeCheapestFareValues()
        {
            // Fetched at user-initiated priority; the same call appears in every loader in this
            // file, so each one works from a fresh airport list.
            AirportsResponse airports = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

            // With no saved default code, the departure falls back to a fixed code; the form then
            // shows that airport unless the list lacks it.
            if (string.IsNullOrEmpty(Settings.Current.DefaultAirportCode))
            {
                DepartureAirportCode = "ADD";
            }
            else if (Settings.Current.DefaultAirportCode.Equals(DepartureAirportCode))
            {
                DepartureAirportCode = Settings.Current.DefaultAirportCode;
            }

            // departure airport code
            if (airports?.AirportList != null)
            {
                // Both sides are upper-cased before comparing, so "abc" and "ABC" match.
                // FirstOrDefault returns the first listed entry, or null when none matches.
                var listedDepartureAirport = airports.AirportList.Where(a => a.AirportCode?.ToUpper() == DepartureAirportCode?.ToUpper()).FirstOrDefault();
                DepartureAirportCodeColor = Color.Black;
                DepartureAirportNameColor = Color.Black;
                // A new Airport is built even when nothing matched, so DepartureAirport is
                // non-null after this block and always carries the code; the names stay unset in
                // that case.
                DepartureAirport = new Airport();
                DepartureAirport.AirportCode = DepartureAirportCode;
                if (listedDepartureAirport != null)
                {
                    DepartureAirport.AirportShortName = listedDepartureAirport.AirportShortName;
                    DepartureAirport.AirportName = listedDepartureAirport.AirportName;
                    DepartureAirport.IsArrivalAirportOnly = listedDepartureAirport.IsArrivalAirportOnly;
                    DepartureAirport.IsDepartureAirportOnly = listedDepartureAirport.IsDepartureAirportOnly;
                    DepartureAirportName = listedDepartureAirport.AirportShortName;
                    DepartureAirportFullName = listedDepartureAirport.AirportName;
                    DepartureAirport.CountryCode = listedDepartureAirport.CountryCode;
                }

                // arrival airport code
                ArrivalAirport = new Airport();
                // Unlike the departure, the arrival is not copied field by field: on a match, the
                // listed object itself replaces this new instance at the next assignment, so the
                // later CountryCode write lands on that list entry.
                ArrivalAirport.AirportCode = ArrivalAirportCode;
                var listedArrivalAirport = airports.AirportList.Where(a => a.AirportCode?.ToUpper() == ArrivalAirportCode?.ToUpper()).FirstOrDefault();

                // The arrival label colors are not changed here, while the departure colors are
                // always set to black above.
                if (listedArrivalAirport != null)
                {
                    ArrivalAirport = listedArrivalAirport;
                    ArrivalAirportName = listedArrivalAirport.AirportShortName;
                    ArrivalAirportFullName = listedArrivalAirport.AirportName;
                    ArrivalAirport.CountryCode = listedArrivalAirport.CountryCode;
                }
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or see its failures. Every exception,
        /// including a failed fetch, a bad date or a bad count, is logged by the catch below, and
        /// fields set before the failure keep their new values.
        /// </summary>
        public async void InitializeCustomEvent(CustomEventRequest customEventRequest)
        {
            try
            {
                // The request fields are read with ?. inside the lambdas, but the direct reads
                // further down assume a non-null request.
                AirportsResponse airports = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                if (airports != null)
                {
                    if (airports?.AirportList != null)
                    {
                        // departure airport code
                        var departureAirport = airports.AirportList.Where(a => a.AirportCode?.ToUpper() == customEventRequest?.DepartureAirportCode?.ToUpper()).FirstOrDefault();
                        // The departure colors are reset even without a match, while the arrival
                        // colors change only when the arrival code is found in the list.
                        DepartureAirportCodeColor = Color.Black;
                        DepartureAirportNameColor = Color.Black;
                        DepartureAirport = new Airport();
                        // The code from the request is kept as given, so its casing may differ
                        // from the listed entry.
                        DepartureAirport.AirportCode = customEventRequest.DepartureAirportCode;
                        if (departureAirport != null)
                        {
                            DepartureAirport.AirportShortName = departureAirport.AirportShortName;
                            DepartureAirport.AirportName = departureAirport.AirportName;
                            DepartureAirportName = departureAirport.AirportShortName;
                            DepartureAirportFullName = departureAirport.AirportName;
                            DepartureAirport.CountryCode = departureAirport.CountryCode;
                            DepartureAirport.IsArrivalAirportOnly = departureAirport.IsArrivalAirportOnly;
                            DepartureAirport.IsDepartureAirportOnly = departureAirport.IsDepartureAirportOnly;
                        }

                        // arrival airport code
                        ArrivalAirport = new Airport();
                        ArrivalAirport.AirportCode = customEventRequest.ArrivalAirportCode;
                        var arrivalAirport = airports.AirportList.Where(a => a.AirportCode?.ToUpper() == customEventRequest?.ArrivalAirportCode?.ToUpper()).FirstOrDefault();

                        if (arrivalAirport != null)
                        {
                            // The listed instance replaces the new Airport, so the following
                            // CountryCode write goes to that shared list object.
                            ArrivalAirport = arrivalAirport;
                            ArrivalAirportName = arrivalAirport.AirportShortName;
                            ArrivalAirportFullName = arrivalAirport.AirportName;
                            ArrivalAirport.CountryCode = arrivalAirport.CountryCode;
                            ArrivalAirportCodeColor = Color.Black;
                            ArrivalAirportNameColor = Color.Black;
                        }
                    }
                }

                // departure date
                var pushedDepartureDate = DateTime.MinValue;
                // DateTime.MinValue marks "no date chosen"; every display line below tests for it
                // before formatting.
                var pushedReturnDate = DateTime.MinValue;
                // A date equal to the placeholder text of the picker counts as unset.
                // Convert.ToDateTime parses with the current culture, and a string it cannot read
                // throws FormatException, which ends in the catch.
                if (customEventRequest.DepartureDate != null && customEventRequest.DepartureDate != Resources.SelectDepart)
                {
                    pushedDepartureDate = Convert.ToDateTime(customEventRequest.DepartureDate);
                }
                // The model keeps MinValue for an unset date, even though the display text below
                // shows today's date instead.
                DepartureDate = pushedDepartureDate;

                // return date
                if (customEventRequest.ArrivalDate != null && !customEventRequest.ArrivalDate.IsEmpty() && customEventRequest.ArrivalDate != Resources.SelectReturn)
                {
                    pushedReturnDate = Convert.ToDateTime(customEventRequest.ArrivalDate);
                }
                // ReturnDate is MinValue when no return date came with the request.
                ReturnDate = pushedReturnDate;

                // departure date text
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    // An unset date is shown as today's UTC date in the Ethiopian medium format
                    // rather than as the placeholder text.
                    DepartureDateLong = etCalenar.FormatDate(pushedDepartureDate != DateTime.MinValue ? pushedDepartureDate : DateTime.UtcNow, EthiopianCalendarFormat.MediumDate);
                    ReturnDateLong = etCalenar.FormatDate(pushedReturnDate != DateTime.MinValue ? pushedReturnDate : DateTime.UtcNow, EthiopianCalendarFormat.MediumDate);

                    DepartureDateLongColor = Color.Black;
                    ReturnDateLongColor = Color.Black;
                }
                else
                {
                    // The format "ddd, dd MMM yyyy" gives the abbreviated weekday, a two-digit
                    // day, the abbreviated month and the four-digit year, with names taken from
                    // Resources.Culture.
                    DepartureDateLong = pushedDepartureDate != DateTime.MinValue ? pushedDepartureDate.ToString("ddd, dd MMM yyyy", Resources.Culture) : DateTime.UtcNow.ToString("ddd, dd MMM yyyy", Resources.Culture);
                    ReturnDateLong = pushedReturnDate != DateTime.MinValue ? pushedReturnDate.ToString("ddd, dd MMM yyyy", Resources.Culture) : DateTime.UtcNow.ToString("ddd, dd MMM yyyy", Resources.Culture);

                    DepartureDateLongColor = Color.Black;
                    ReturnDateLongColor = Color.Black;
                }

                // "dd/MM " yields a two-digit day and month followed by a trailing space, which is
                // kept in the stored text.
                DepartureMonthDay = pushedDepartureDate != DateTime.MinValue ? pushedDepartureDate.ToString("dd/MM ", Resources.Culture) : DateTime.UtcNow.ToString("dd/MM ", Resources.Culture);
                ReturnMonthDay = pushedReturnDate != DateTime.MinValue ? pushedReturnDate.ToString("dd/MM ", Resources.Culture) : DateTime.UtcNow.ToString("dd/MM ", Resources.Culture);

                // number of adult
                NumberOfAdult = Convert.ToInt32(customEventRequest.AdultNumber);
                // A null count converts to 0, and a non-numeric one throws and is logged. The
                // selection mirror keeps the passenger popup in step with the form.
                NumberOfAdultForPassengerSelection = NumberOfAdult;

                // Only counts above 1 take the plural resource, so 0 and 1 both read as singular
                // and 2 reads as plural.
                if (NumberOfAdultForPassengerSelection > 1)
                {
                    NumberOfAdultText = $"{NumberOfAdultForPassengerSelection} {Resources.Adults}";
                }
                else
                {
                    NumberOfAdultText = $"{NumberOfAdultForPassengerSelection} {Resources.Adult}";
                }

                // number of child
                NumberOfChild = Convert.ToInt32(customEventRequest.ChildNumber);

                // The same singular and plural rule applies to children, who have no selection
                // mirror here.
                if (NumberOfChild > 1)
                {
                    NumberOfChildText = $"{NumberOfChild} {Resources.Children}";
                }
                else
                {
                    NumberOfChildText = $"{NumberOfChild} {Resources.Child}";
                }

                // number of infant
                NumberOfInfant = Convert.ToInt32(customEventRequest.InfantNumber);

                // The infant count is mirrored for the passenger popup, just as the adult count
                // is.
                NumberOfInfantForPassengerSelection = NumberOfInfant;

                if (numberOfInfantForPassengerSelection > 1)
                {
                    NumberOfInfantText = $"{NumberOfInfantForPassengerSelection} {Resources.Infants}";
                }
                else
                {
                    NumberOfInfantText = $"{NumberOfInfantForPassengerSelection} {Resources.Infant}";
                }

                // With 2 adults, 1 child and 0 infants, this joins to "2 Adults, 1 Child, 0
                // Infant", using the resource texts.
                PassengerSelectionText = NumberOfAdultText + ", " + NumberOfChildText + ", " + NumberOfInfantText;

                // trip type
                if (Enum.TryParse(customEventRequest.TripType, out TripType aTripType))
                {
                    TripType = aTripType;
                    // The command receives the raw request string, not the parsed enum value.
                    OnTripTypeCommand.Execute(customEventRequest.TripType);
                }

                // booking class
                BookingClass = customEventRequest.BookingClass;

                // The class is compared by ordinal equality with the localized resource texts. Any
                // non-null value that is neither Economy nor Business, including the "both" text,
                // runs the Both command; a null value runs no command.
                if (BookingClass != null)
                {
                    if (BookingClass == Resources.Economy)
                    {
                        EconomyBookingClassCommand.Execute(null);
                    }
                    else if (BookingClass == Resources.Business)
                    {
                        BusinessBookingClassCommand.Execute(null);
                    }
                    else
                    {
                        BothBookingClassCommand.Execute(null);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log source is built from the full type name plus the short type name.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// When coming from cheapest fares, the class setting "1" selects Economy and "2" selects
        /// Business; any other value leaves BookingClass as it was.
        /// </summary>
        private async Task InitializeViewModel()
        {
            if (IsFromCheapestFares)
            {
                if (Settings.Current.ChooseFlightClass.Equals("1"))
                {
                    BookingClass = Resources.Economy;
                }
                else if (Settings.Current.ChooseFlightClass.Equals("2"))
                {
                    BookingClass = Resources.Business;
                }
            }
            else
            {
                BookingClass = Resources.BookingClassBoth;
            }

            // The airport list is fetched only when a promotional arrival code or a saved default
            // airport exists; otherwise the method ends after setting the class.
            if (!string.IsNullOrEmpty(PromotionalArrivalAirportCode) || !string.IsNullOrEmpty(Settings.Current.DefaultAirport))
            {
                // The fetch sits outside the try, so its exceptions reach the caller, while the
                // try below covers only the matching steps.
                AirportsResponse airports = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                try
                {
                    // load promotional booking
                    if (!string.IsNullOrEmpty(PromotionalArrivalAirportCode))
                    {
                        // The match is lower-cased on both sides. The same search then runs again
                        // to get the entry and its code.
                        if (airports?.AirportList != null && airports?.AirportList?.Count > 0 && (airports.AirportList.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault() != null))
                        {
                            var arrivalAirport = airports.AirportList.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault();
                            // The stored code takes its casing from the list entry, not from
                            // PromotionalArrivalAirportCode.
                            ArrivalAirportCode = airports.AirportList.Where(a => a.AirportCode.ToLower() == PromotionalArrivalAirportCode.ToLower()).FirstOrDefault()?.AirportCode;
                            ArrivalAirportName = arrivalAirport.AirportShortName;
                            ArrivalAirportFullName = arrivalAirport.AirportName;
                            ArrivalAirport = arrivalAirport;
                            ArrivalAirportCodeColor = Color.Black;
                            ArrivalAirportNameColor = Color.Black;
                        }
                    }

                    // load default airport
                    if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport))
                    {
                        // The default applies only outside an exchange, only while the departure
                        // still equals the saved default code, and only when the saved display
                        // text is longer than 4 characters. The code is the 3 characters after the
                        // first '(', so "Some City (XYZ)" gives "XYZ". With no '(', IndexOf
                        // returns -1 and the first 3 characters are used.
                        if (airports?.AirportList != null &&
                            !IsExchangeFlight &&
                            Settings.Current.DefaultAirportCode == DepartureAirportCode &&
                            Settings.Current.DefaultAirport.Length > 4 &&
                            airports.AirportList.Where(
                                a => a.AirportCode?.ToLower() ==
                                     Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3)?.ToLower())
                                .FirstOrDefault() != null)
                        {
                            // When fewer than 3 characters follow the '(', Substring throws, and
                            // the catch below logs the exception together with the airport
                            // response.
                            DepartureAirport = airports.AirportList.Where(a => a.AirportCode.ToLower() == Settings.Current.DefaultAirport.Substring(Settings.Current.DefaultAirport.IndexOf('(') + 1, 3).ToLower()).FirstOrDefault();

                            if (DepartureAirport != null)
                            {
                                // The code is taken from the listed airport, which replaces any
                                // differently cased code already in the form.
                                DepartureAirportCode = DepartureAirport.AirportCode;
                                DepartureAirportName = DepartureAirport.AirportShortName;
                                DepartureAirportFullName = DepartureAirport.AirportName;
                            }
                            else
                            {
                                DepartureAirport = new Airport()
                                {
                                    AirportCode = DepartureAirportCode,
                                    AirportName = DepartureAirportName,
                                    CountryCode = Settings.Current.DefaultAirportCountryCode
                                };
                            }

                            DepartureAirportCodeColor = Color.Black;
                            DepartureAirportNameColor = Color.Black;
                        }
                    }

                    // For an exchange, the departure is cleared and the WhereFrom prompt is shown
                    // in the inactive color. This happens only inside the outer check, so only
                    // when a promotional code or a default airport is set.
                    if (IsExchangeFlight)
                    {
                        DepartureAirportCode = string.Empty;
                        DepartureAirportName = string.Empty;
                        DepartureAirportFullName = Resources.WhereFrom;
                        DepartureAirportCodeColor = inactiveFontColor;
                        DepartureAirportNameColor = inactiveFontColor;
                    }
                }
                catch (Exception exception)
                {
                    // add custom error for input
                    Utility.ErrorLog(exception, GetType().FullName + "." + GetType().Name, airports);
                }
            }
        }

        /// <summary>
        /// save selected flight info for recent searched service immediately
        /// </summary>
        private void SaveRecentFlightAsync()
        {
            // When the form was not just loaded from history, the record is built and saved on a
            // thread-pool task that is not awaited. The caller continues at once, the form
            // properties are read when the task runs, and an exception inside the task is not seen
            // by the caller.
            if (!IsFlightInfoFromRecentSearched)
            {
                System.Threading.Tasks.Task.Run(() =>
                {
                    RecentSearchedFlight recentSearchedFlight = new RecentSearchedFlight();

                    // SpecifyKind only relabels the kind as UTC without shifting the clock value,
                    // so an unset date stays MinValue.
                    DateTime mDate = DateTime.SpecifyKind(DepartureDate, DateTimeKind.Utc);
                    // In the record, TrainStationsCode prefers the departure's stations when it
                    // has a train, then the arrival's, else null. The booking class comes from
                    // selectedFullFlightDetails, so calling this after CacheBasicBookingInfo
                    // records the class just chosen.
                    DateTime rDate = DateTime.SpecifyKind(ReturnDate, DateTimeKind.Utc);
                    
                    // add recent search
                    RecentSearchedFlight newRecentSearchedFlight = new RecentSearchedFlight
                    {
                        DepartureAirportCode = DepartureAirport?.AirportCode,
                        DepartureAirportName = DepartureAirport?.AirportShortName,
                        ArrivalAirportCode = ArrivalAirport?.AirportCode,
                        ArrivalAirportName = ArrivalAirport?.AirportShortName,
                        DepartureCountryCode = DepartureAirport?.CountryCode,
                        ArrivalCountryCode = ArrivalAirport?.CountryCode,
                        ArrivalAirportIsArrivalAirportOnly = ArrivalAirport.IsArrivalAirportOnly,
                        ArrivalAirportIsDepartureAirportOnly = ArrivalAirport.IsDepartureAirportOnly,
                        DepartureAirportIsArrivalAirportOnly = DepartureAirport.IsArrivalAirportOnly,
                        DepartureAirportIsDepartureAirportOnly = DepartureAirport.IsDepartureAirportOnly,
                        IsArrivalAirportDomestic = ArrivalAirport != null && ArrivalAirport.IsDomestic,
                        IsDepartureAirportDomestic = DepartureAirport != null && DepartureAirport.IsDomestic,
                        DepartureDate = mDate,
                        ReturnDate = rDate,
                        NumberOfAdult = NumberOfAdultForPassengerSelection,
                        NumberOfChildren = NumberOfChild,
                        NumberOfInfant = NumberOfInfantForPassengerSelection,
                        AwardBooking = AwardBooking,
                        TripType = TripType,
                        BookingClass = selectedFullFlightDetails.BookingClass.ToString(),
                        ShowFareIn = AwardBooking ? ShowFareIn.Miles : ShowFareIn.Money,
                        HasInformative = ArrivalAirport.HasInformative || DepartureAirport.HasInformative,
                        HyperLinkOnDestination = ArrivalAirport.HasInformative,
                        SearchedDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Utc),
                        IsBirthDateRequiredForOrigin = DepartureAirport != null && DepartureAirport.IsBirthDateRequired,
                        IsBirthDateRequiredForDestination = ArrivalAirport != null && ArrivalAirport.IsBirthDateRequired,
                        IsOriginHasTrain = DepartureAirport != null && DepartureAirport.HasTrain,
                        OriginTrainStationsCode = DepartureAirport != null ? DepartureAirport.TrainStationsCode : null,
                        IsDestinationHasTrain = ArrivalAirport != null && ArrivalAirport.HasTrain,
                        DestinationTrainStationsCode = ArrivalAirport != null ? ArrivalAirport.TrainStationsCode : null,
                        TrainStationsCode = DepartureAirport != null && DepartureAirport.HasTrain
                            ? DepartureAirport.TrainStationsCode
                            : ArrivalAirport != null && ArrivalAirport.HasTrain
                                ? ArrivalAirport.TrainStationsCode
                                : null,
                        // to make the picker item search independent functionality
                        OriginTrainStationsName = DepartureAirport.TrainStationsShortName,
                        DestinationTrainStationsName = ArrivalAirport.TrainStationsShortName,
                        // the date part is formatted with the invariant culture to keep it language independent
                        Id = $"{DepartureAirport?.AirportCode}-{ArrivalAirport?.AirportCode}-{ DateTime.UtcNow.ToString("yyyy/MM/dd-H:mm:ss", System.Globalization.CultureInfo.InvariantCulture) }",
                        IsMultiCitySegment = false
                    };
                    
                    // The record is handed to a separate RecentSearchedFlight instance, whose
                    // method does the saving.
                    recentSearchedFlight.SaveRecentFlightAsync(newRecentSearchedFlight);
                });
            }
            else
                // Only the search loaded from history is skipped; the user's next one is kept again.
                IsFlightInfoFromRecentSearched = false;
        }

        /// <summary>
        /// cache basic booking info to proceed booking
        /// </summary>
        private void CacheBasicBookingInfo()
        {
            // A new details object replaces any previous one on each call, so nothing from an
            // earlier search carries over except the exchange fields copied next.
            selectedFullFlightDetails = new SelectedFullFlightDetails();

            // Comparing with true treats a null instance or null details as a normal booking. For
            // an exchange, the stored PNR, passengers, contact data and original prices are copied
            // over before the global object is replaced at the end.
            if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.IsExchangeFlight == true)
            {
                selectedFullFlightDetails.IsExchangeFlight = true;
                selectedFullFlightDetails.ExchangeType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ExchangeType;
                selectedFullFlightDetails.OriginalHiddenDate4Xchange = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalHiddenDate4Xchange;
                selectedFullFlightDetails.OriginalTripType4Xchange = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalTripType4Xchange;
                selectedFullFlightDetails.OrginalTotalPrice = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice;
                selectedFullFlightDetails.OrginalTotalPricePayedBefore = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPricePayedBefore;
                selectedFullFlightDetails.PassengerDetails = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails;
                selectedFullFlightDetails.PassengerInfoList = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList;
                selectedFullFlightDetails.PNR = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR;
                selectedFullFlightDetails.PaxContactInfo = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo;
            }
            
            // Adults and infants come from the selection mirrors, and children from NumberOfChild.
            selectedFullFlightDetails.NumberOfAdult = NumberOfAdultForPassengerSelection;
            selectedFullFlightDetails.NumberOfChildren = NumberOfChild;
            selectedFullFlightDetails.NumberOfInfant = NumberOfInfantForPassengerSelection;

            // mDate falls back to the current UTC time when no date is set, and only feeds the
            // segment Id below.
            DateTime mDate = DepartureDate != DateTime.MinValue ? DateTime.SpecifyKind(DepartureDate, DateTimeKind.Utc) : DateTime.UtcNow;
            // For one-way and round trips, the top-level airports are set. For multi-city trips,
            // the form is appended to MultiCitySegments as a single segment.
            if (TripType != TripType.MultiCity)
            {
                selectedFullFlightDetails.DepartureAirport = DepartureAirport;
                selectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
            }
            else
            {
                // The segment Id is "DEP-ARR-" plus the date. With no format provider, the current
                // culture supplies the '/' and ':' separators, unlike the recent-search Id, which
                // uses the invariant culture.
                selectedFullFlightDetails.MultiCitySegments.Add(new MultiCitySegment()
                {
                    DepartureAirport = DepartureAirport,
                    ArrivalAirport = ArrivalAirport,
                    DepartureDate = DepartureDate != DateTime.MinValue ? DateTime.SpecifyKind(DepartureDate, DateTimeKind.Utc) : DateTime.UtcNow,
                    // added to don't allow duplication of selection
                    Id = $"{(DepartureAirport?.AirportCode != null ? DepartureAirport.AirportCode : null)}-{(ArrivalAirport?.AirportCode != null ? ArrivalAirport.AirportCode : null)}-{mDate.ToString("yyyy/MM/dd-H:mm:ss")}"
                });
            }

            // The dates are stored as they are, without the UTC relabeling, and may be MinValue
            // when unset.
            selectedFullFlightDetails.DepartureDate = DepartureDate;
            selectedFullFlightDetails.ReturnDate = ReturnDate;
            selectedFullFlightDetails.AwardBooking = AwardBooking;
            selectedFullFlightDetails.TripType = TripType;
            selectedFullFlightDetails.PromoCode = PromoCode;

            // The class text is compared ignoring case with the localized resources, and anything
            // other than Economy or Business maps to BOTH.
            if (BookingClass.Equals(Resources.Economy, StringComparison.OrdinalIgnoreCase))
            {
                selectedFullFlightDetails.BookingClass = CabinClassResponse.ECONOMY;
            }
            else if (BookingClass.Equals(Resources.Business, StringComparison.OrdinalIgnoreCase))
            {
                selectedFullFlightDetails.BookingClass = CabinClassResponse.BUSINESS;
            }
            else
            {
                selectedFullFlightDetails.BookingClass = CabinClassResponse.BOTH;
            }

            // Publishing to the global instance makes these details visible to any code that reads
            // GetGlobalVariablesInstance.
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, so only one message is shown. A
        /// return date is required only for round trips.
        /// </summary>
        private bool ValidateBookingBasicInfo()
        {
            string message = string.Empty;
            if (DepartureAirport == null)
            {
                message = Resources.DepartureAirportIsRequired;
            }
            else if (ArrivalAirport == null)
            {
                message = Resources.ArrivalAirportIsRequired;
            }
            else if (DepartureDateLong.Equals(Resources.SelectDepart, StringComparison.OrdinalIgnoreCase))
            {
                message = Resources.DepartureDateIsRequired;
            }
            else if (TripType == TripType.RoundTrip && ReturnDateLong.Equals(Resources.SelectReturn, StringComparison.OrdinalIgnoreCase))
            {
                message = Resources.ReturnDateIsRequired;
            }
            else if (!BookingClass.Equals(Resources.Economy, StringComparison.OrdinalIgnoreCase) &&
                !BookingClass.Equals(Resources.Business, StringComparison.OrdinalIgnoreCase) &&
                !BookingClass.Equals(Resources.BookingClassBoth, StringComparison.OrdinalIgnoreCase))
            {
                message = Resources.BookingClassIsRequired;
            }

            if (string.IsNullOrEmpty(message))
            {
                return true;
            }
            else
            {
                // The failure is shown as an error toast, and false tells the caller not to
                // proceed.
                message.ToToast(ToastNotificationType.Error);
                return false;
            }
        }

        /// <summary>
        /// selecting preferred class
        /// </summary>
        private async Task BookingClass_Tabbed()
        {
            // The busy check drops repeated taps while the sheet is open; the Busy scope below is
            // disposed once the sheet returns.
            if (IsBusy)
            {
                return;
            }

            using (new Busy(this))
            {
                List<string> options = new List<string>
                {
                    Resources.BookingClassBoth,
                    Resources.Economy,
                    Resources.Business,
                };
                // The sheet has no destructive button (null). A null result or the Cancel text
                // leaves BookingClass unchanged.
                string action = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.BookingClass, Resources.Cancel, null, options.ToArray());
                if (action != null)
                {
                    if (!action.Equals(Resources.Cancel, StringComparison.OrdinalIgnoreCase))
                    {
                        BookingClass = action;
                    }
                }
            }
        }

        /// <summary>
        /// set preferred passenger selection
        /// </summary>
        private async Task SelectPassenger_Tabbed()
        {
            if (IsBusy)
            {
                return;
            }

            using (new Busy(this))
            {
                // The callback copies the popup's counts back to this view model, and Passengers
                // joins the three texts with tabs. A null view model changes nothing.
                PopUpPassangerSelection popUpPassangerSelection = new PopUpPassangerSelection(passangerSelectionViewModel =>
                {
                    if (passangerSelectionViewModel != null)
                    {
                        NumberOfAdult = passangerSelectionViewModel.NumberOfAdult;
                        NumberOfChildren = passangerSelectionViewModel.NumberOfChild;
                        NumberOfInfant = passangerSelectionViewModel.NumberOfInfant;

                        Passengers = $"{passangerSelectionViewModel.NumberOfAdultText}\t{passangerSelectionViewModel.NumberOfChildText}\t{passangerSelectionViewModel.NumberOfInfantText}";
                    }
                });

                // The popup's view model is primed with the current counts before it is shown.
                // With 2 adults the infant cap is 2, and with 5 adults it is 3.
                if (popUpPassangerSelection?.BindingContext != null && popUpPassangerSelection?.BindingContext is PassangerSelectionViewModel)
                {
                    (popUpPassangerSelection?.BindingContext as PassangerSelectionViewModel).NumberOfAdult = NumberOfAdult;
                    (popUpPassangerSelection?.BindingContext as PassangerSelectionViewModel).NumberOfChild = NumberOfChildren;
                    (popUpPassangerSelection?.BindingContext as PassangerSelectionViewModel).NumberOfInfant = NumberOfInfant;

                    // infants are limited to the number of adults, and to 3 at most
                    if (NumberOfAdult <= 3)
                    {
                        (popUpPassangerSelection?.BindingContext as PassangerSelectionViewModel).MaximumNumberOfInfant = NumberOfAdult;
                    }
                    else
                    {
                        (popUpPassangerSelection?.BindingContext as PassangerSelectionViewModel).MaximumNumberOfInfant = 3;
                    }
                }

                // Awaiting the push ends the busy scope once the popup is shown, independent of
                // when the callback above is called.
                await PopupNavigation.Instance.PushAsync(popUpPassangerSelection);
            }
        }

        /// <summary>
        /// Reveals the promo code entry and moves focus to it; a null entry is ignored.
        /// </summary>
        private void PromoCode_Tabbed(Entry entry)
        {
            if (entry != null)
            {
                entry.IsVisible = true;
                entry.Focus();
            }
        }

        /// <summary>
        /// Only the busy check guards this method; it opens no Busy scope of its own.
        /// </summary>
        private async Task RecentFlightToolbarItem_Clicked()
        {
            if (IsBusy)
            {
                return;
            }

            // The list page gets an async callback that fills the whole form from the chosen
            // entry; a null entry changes nothing.
            await PageService.GetPageServiceInstance.OnPushAsync(new RecentFlightList(async recentFlight =>
            {
                if (recentFlight != null)
                {
                    // The airport objects and the texts are copied directly from the stored
                    // search, and all labels switch to black.
                    DepartureAirport = recentFlight.DepartureAirport;
                    ArrivalAirport = recentFlight.ArrivalAirport;

                    DepartureAirportCode = recentFlight.DepartureAirportCode;
                    DepartureAirportName = recentFlight.DepartureAirportName;

                    DepartureAirportFullName = recentFlight.DepartureAirportFullName;
                    DepartureCountryCode = recentFlight.DepartureCountryCode;

                    DepartureAirportCodeColor = Color.Black;
                    DepartureAirportNameColor = Color.Black;

                    ArrivalAirportCode = recentFlight.ArrivalAirportCode;
                    ArrivalAirportName = recentFlight.ArrivalAirportName;

                    ArrivalAirportFullName = recentFlight.ArrivalAirportFullName;
                    ArrivalCountryCode = recentFlight.ArrivalCountryCode;

                    ArrivalAirportCodeColor = Color.Black;
                    ArrivalAirportNameColor = Color.Black;

                    // The airport list is fetched again only to refresh the country codes; a code
                    // is overwritten only when the list has a non-empty country for that airport.
                    AirportsResponse airportCountryCode = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                    if (!string.IsNullOrEmpty(airportCountryCode?.AirportList.FirstOrDefault(airport => airport.AirportCode.ToLower() == recentFlight.DepartureAirportCode.ToLower())?.CountryCode))
                    {
                        DepartureCountryCode = airportCountryCode?.AirportList.FirstOrDefault(airport => airport.AirportCode.ToLower() == recentFlight.DepartureAirportCode.ToLower())?.CountryCode;
                    }

                    if (!string.IsNullOrEmpty(airportCountryCode?.AirportList.FirstOrDefault(airport => airport.AirportCode.ToLower() == recentFlight.ArrivalAirportCode.ToLower())?.CountryCode))
                    {
                        ArrivalCountryCode = airportCountryCode?.AirportList.FirstOrDefault(airport => airport.AirportCode.ToLower() == recentFlight.ArrivalAirportCode.ToLower())?.CountryCode;
                    }

                    // The stored dates are used without the MinValue fallback that
                    // InitializeCustomEvent applies.
                    DepartureDate = recentFlight.DepartureDate;
                    ReturnDate = recentFlight.ReturnDate;

                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateLong = etCalenar.FormatDate(recentFlight.DepartureDate, EthiopianCalendarFormat.MediumDate);
                        ReturnDateLong = etCalenar.FormatDate(recentFlight.ReturnDate, EthiopianCalendarFormat.MediumDate);

                        DepartureDateLongColor = Color.Black;
                        ReturnDateLongColor = Color.Black;
                    }
                    else
                    {
                        DepartureDateLong = recentFlight.DepartureDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                        ReturnDateLong = recentFlight.ReturnDate.ToString("ddd, dd MMM yyyy", Resources.Culture);

                        DepartureDateLongColor = Color.Black;
                        ReturnDateLongColor = Color.Black;
                    }

                    DepartureMonthDay = recentFlight.DepartureDate.ToString("dd/MM ", Resources.Culture);
                    ReturnMonthDay = recentFlight.ReturnDate.ToString("dd/MM ", Resources.Culture);

                    // The passenger texts follow the same singular and plural rule as
                    // InitializeCustomEvent.
                    NumberOfAdult = recentFlight.NumberOfAdult;
                    NumberOfAdultForPassengerSelection = NumberOfAdult;

                    if (NumberOfAdultForPassengerSelection > 1)
                    {
                        NumberOfAdultText = $"{NumberOfAdultForPassengerSelection} {Resources.Adults}";
                    }
                    else
                    {
                        NumberOfAdultText = $"{NumberOfAdultForPassengerSelection} {Resources.Adult}";
                    }

                    NumberOfChild = recentFlight.NumberOfChildren;

                    if (NumberOfChild > 1)
                    {
                        NumberOfChildText = $"{NumberOfChild} {Resources.Children}";
                    }
                    else
                    {
                        NumberOfChildText = $"{NumberOfChild} {Resources.Child}";
                    }

                    NumberOfInfant = recentFlight.NumberOfInfant;
                    NumberOfInfantForPassengerSelection = NumberOfInfant;

                    if (NumberOfInfantForPassengerSelection > 1)
                    {
                        NumberOfInfantText = $"{NumberOfInfantForPassengerSelection} {Resources.Infants}";
                    }
                    else
                    {
                        NumberOfInfantText = $"{NumberOfInfantForPassengerSelection} {Resources.Infant}";
                    }

                    PassengerSelectionText = NumberOfAdultText + ", " + NumberOfChildText + ", " + NumberOfInfantText;

                    AwardBooking = recentFlight.AwardBooking;
                    TripType = recentFlight.TripType;

                    // The stored class text is used as it is, so ValidateBookingBasicInfo accepts
                    // it only if it matches a current class resource.
                    BookingClass = recentFlight.BookingClass;

                    // The flag makes the next SaveRecentFlightAsync skip saving this loaded search
                    // once and then clear itself.
                    IsFlightInfoFromRecentSearched = true;

                    // The airports are rebuilt from their codes, and the list closes.
                    RecentFlightToolbarItem_Clicked(recentFlight);
                }
            }, null, false));
        }
    }
}
