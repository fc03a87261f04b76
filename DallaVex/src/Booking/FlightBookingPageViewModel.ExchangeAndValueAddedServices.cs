/*
 * Two async methods set up the booking search form of this view model. InitializeExchangeAsync
 * reads exchangeInitializeResponse, which must already hold the exchange data, and copies its
 * passengers, contact and price. It resolves airports through the airport service, adds
 * ExchangeFlight entries to FlightList and sets date limits and trip-type flags according to the
 * requested ExchangeType. It then records the Prev* values and publishes selectedFullFlightDetails
 * to the BookingGlobalVariables singleton. GetValueAddedServicesAsync prefills airports, dates,
 * month labels, adult members, promo code and trip type from a DynamicLinkModel, and writes
 * several of these into the same shared SelectedFullFlightDetails.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Newtonsoft.Json;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using static DallaVex.Shared.Utility;
using Polly;
using Microsoft.AppCenter.Analytics;
namespace DallaVex.Booking
{
    public partial class FlightBookingPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Builds the exchange form for one leg or both. Outbound and Inbound add a single flight
        /// and leave the loop after it. Both walks every itinerary part and adds one flight for
        /// each part that has segments.
        /// </summary>
        public async Task InitializeExchangeAsync(ExchangeType exchangeType)
        {
            // Any exception is logged together with the response and then swallowed, so the
            // returned task completes normally. Whatever state was set before the throw stays in
            // place.
            try
            {
                // The trip type is read before the null check below. A null response throws here,
                // and the catch handles it.
                OriginalTripType4Xchange = exchangeInitializeResponse.TripType;
                // Nothing is set up unless the response carries at least one passenger.
                if (exchangeInitializeResponse != null && exchangeInitializeResponse.passengers?.Count > 0)
                {
                    // The Sabre cookies from the response go into a static holder, where later
                    // requests can read them.
                    SabreCookieGlobalVariables.SabreCookies = exchangeInitializeResponse.CookieSabreDataRequest.SabreCookies;
                    // Each passenger is copied into new request objects. Phones are rebuilt one by
                    // one, while emails are assigned as they stand and are not rebuilt.
                    var passengerDetails = exchangeInitializeResponse.passengers.Select(item => new Passenger
                    {
                        id = item.id,
                        passengerDetails = new PassengerDetails()
                        {
                            prefix = item.passengerDetails.prefix,
                            firstName = item.passengerDetails.firstName,
                            lastName = item.passengerDetails.lastName
                        },
                        passengerIndex = item.passengerIndex,
                        passengerInfo = new PassengerInfoRequest()
                        {
                            dateOfBirth = item.passengerInfo.dateOfBirth,
                            emails = item.passengerInfo.emails,
                            gender = item.passengerInfo.gender,
                            phones = item.passengerInfo.phones?.Select(x => { return new Phone { areaCode = x.areaCode, countryCode = x.countryCode, extension = x.extension, number = x.number, type = x.type }; })?.ToList(),
                            type = item.passengerInfo.type
                        }
                    }).ToList();

                    // When the response has no contact, an empty Contact is used instead of null,
                    // so PaxContactInfo is never null.
                    var paxContactInfo = new Contact();
                    if (exchangeInitializeResponse.contact != null)
                    {
                        paxContactInfo = new Contact
                        {
                            addresses = exchangeInitializeResponse.contact.addresses?.Select(item => { return new Address { city = item.city, country = item.country, postcode = item.postcode, state = item.state, street1 = item.street1 }; })?.ToList(),
                            emails = exchangeInitializeResponse.contact.emails,
                            phones = exchangeInitializeResponse.contact.phones?.Select(x => { return new Phone { areaCode = x.areaCode, countryCode = x.countryCode, extension = x.extension, number = x.number, type = x.type }; })?.ToList(),
                        };
                    }


                    // Holds the ExchangeFlight for the itinerary part being processed. A new
                    // instance is created for each part that has an origin and a destination
                    // segment.
                    ExchangeFlight exchangeFlight = null;                                                            
                    
                    // The original price comes from the price breakdown when its first
                    // alternatives group has a non-null first entry. Otherwise it comes from the
                    // first payment. If neither exists, OrginalTotalPrice keeps whatever value it
                    // held before.
                    if (exchangeInitializeResponse.priceBreakdown?.price?.alternatives?.Count > 0 && exchangeInitializeResponse.priceBreakdown?.price?.alternatives?[0]?.Count> 0
                        && exchangeInitializeResponse.priceBreakdown?.price?.alternatives?[0]?[0] != null)
                    {
                        selectedFullFlightDetails.OrginalTotalPrice = exchangeInitializeResponse.priceBreakdown?.price;
                    }

                    else if (exchangeInitializeResponse.payments?.Count > 0)
                    {
                        selectedFullFlightDetails.OrginalTotalPrice = exchangeInitializeResponse.payments?[0]?.price;
                    }

                    // All flight, date and trip-type setup, the Prev* snapshot and the publishing
                    // to the global instance happen only when the itinerary has parts.
                    if (exchangeInitializeResponse.itinerary?.itineraryParts?.Count > 0)
                    {
                        // The full airport list is fetched once per call and is used below to look
                        // up airports by code.
                        var serviceResponse = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                        // Starts at 1 and goes up by one for each flight added. It supplies the
                        // flight Id, and in Both mode it tells the first part (1) from the second
                        // (2).
                        var flightIndex = 1;
                        // originSegment and destinationSegment come from the current part.
                        // segmentInbound comes from part 0 and segmentOutbound from part 1, and
                        // both serve only as date limits.
                        Exchange.Segment originSegment = null, destinationSegment = null, segmentOutbound=null, segmentInbound=null;
                        DateTime? actualSelectedDate=null;
                        foreach (var item in exchangeInitializeResponse.itinerary.itineraryParts)
                        {
                            // A part without segments is skipped and does not advance flightIndex.
                            if (item?.segments?.Count > 0)
                            {
                                // This always reads part 0, whatever item is current. Both
                                // branches below end with its first segment.
                                var currentItineraryPart = exchangeInitializeResponse.itinerary.itineraryParts[0];
                                if (currentItineraryPart.segments?.Count > 1)
                                {
                                    segmentInbound =  currentItineraryPart.segments[0];
                                }
                                else
                                {
                                    segmentInbound = currentItineraryPart.segments.FirstOrDefault() ;
                                }

                                // segmentOutbound is set only when there is a second part. It is
                                // that part's second segment if it has more than one, otherwise
                                // its first.
                                if (exchangeInitializeResponse.itinerary.itineraryParts.Count > 1)
                                {
                                    var retuurnItineraryPart = exchangeInitializeResponse.itinerary.itineraryParts[1];
                                    if (retuurnItineraryPart.segments?.Count > 1)
                                    {
                                        segmentOutbound = retuurnItineraryPart.segments[1] ;
                                    }
                                    else
                                    {
                                        segmentOutbound = retuurnItineraryPart.segments.FirstOrDefault();
                                    }
                                }


                                // The first segment gives the origin and the last segment gives
                                // the destination. For example, segments A→B and B→C show one
                                // flight from A to C. A single segment serves as both.
                                if (item.segments.Count > 1)
                                {
                                    originSegment = item.segments[0];
                                    destinationSegment = item.segments[item.segments.Count - 1];
                                }
                                else
                                {
                                    originSegment = item.segments.FirstOrDefault();
                                    destinationSegment = item.segments.FirstOrDefault(); ;
                                }


                                // Only when both ends exist is an ExchangeFlight built for this
                                // part.
                                if (originSegment != null && destinationSegment != null)
                                {
                                    exchangeFlight = new ExchangeFlight();
                                    // With an airport list, airports are matched by exact code,
                                    // and a code missing from the list leaves the airport null.
                                    // Without a list, minimal Airport objects are built from the
                                    // segment codes and names.
                                    if (serviceResponse != null && serviceResponse.AirportList?.Count > 0)
                                    {
                                        exchangeFlight.DepartureAirport = serviceResponse.AirportList.Where(a => a.AirportCode == originSegment.origin).FirstOrDefault();
                                        exchangeFlight.ArrivalAirport = serviceResponse.AirportList.Where(a => a.AirportCode == destinationSegment.destination).FirstOrDefault();
                                    }
                                    else
                                    {
                                        exchangeFlight.DepartureAirport = new Airport { AirportCode = originSegment.origin, AirportName = originSegment.originName };
                                        exchangeFlight.ArrivalAirport = new Airport { AirportCode = destinationSegment.destination, AirportName = destinationSegment.destinationName };

                                    }
                                    // Display text in the form "short name (code)". A null airport
                                    // yields blanks on both sides of the parentheses.
                                    exchangeFlight.Departure = string.Format("{0} ({1})", exchangeFlight.DepartureAirport?.AirportShortName, exchangeFlight.DepartureAirport?.AirportCode);
                                    exchangeFlight.Arrival = string.Format("{0} ({1})", exchangeFlight.ArrivalAirport?.AirportShortName, exchangeFlight.ArrivalAirport?.AirportCode);

                                    //Added for handling Ticket Exchange

                                    if (exchangeType == ExchangeType.Outbound)
                                    {
                                        //incase of round trip outbound exchange we need minimum return date

                                        if(exchangeInitializeResponse.TripType == TripTypeExch.RoundTrip)
                                        {
                                            // In a round-trip outbound exchange, the new departure
                                            // may range from today up to the departure of the
                                            // return segment. actualSelectedDate keeps the date of
                                            // the last part's first segment, which is the return
                                            // leg that is not being exchanged.
                                            DepartureMinimumDate = todayDate;
                                            DepartureMaximumDate = segmentOutbound.departure;
                                            actualSelectedDate = exchangeInitializeResponse.itinerary.itineraryParts.LastOrDefault().segments?.FirstOrDefault()?.departure;
                                        }
                                        // Only one leg is searched again, so the form is switched
                                        // to one-way before the trip-type command runs.
                                        IsRoundTrip = false;
                                        IsOneWay = true;
                                        IsMultiCities = false;
                                        OnTripTypeCommand.Execute(BookingEnum.OneWay.ToString());
                                        // The date text uses a full month name in the invariant
                                        // culture, whatever the UI language is.
                                        exchangeFlight.DepartureDate = originSegment.departure.ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
                                        exchangeFlight.DepartureDateTime = originSegment.departure;
                                        DepartureAirport = exchangeFlight.DepartureAirport;
                                        DepartureAirportCode = exchangeFlight.DepartureAirport?.AirportCode;
                                        DepartureAirportName = exchangeFlight.DepartureAirport?.AirportShortName;
                                        DepartureAirportFullName = exchangeFlight.DepartureAirport?.AirportName;
                                        ArrivalAirport = exchangeFlight.ArrivalAirport;
                                        ArrivalAirportCode = exchangeFlight.ArrivalAirport?.AirportCode;
                                        ArrivalAirportName = exchangeFlight.ArrivalAirport?.AirportShortName;
                                        ArrivalAirportFullName = exchangeFlight.ArrivalAirport?.AirportName;
                                        DepartureDate = exchangeFlight.DepartureDateTime;

                                        // The airport labels are set to black, since they now show
                                        // real airports.
                                        DepartureAirportCodeColor = Color.Black;
                                        DepartureAirportNameColor = Color.Black;
                                        ArrivalAirportCodeColor = Color.Black;
                                        ArrivalAirportNameColor = Color.Black;

                                        selectedFullFlightDetails.TripType = TripType.OneWay;
                                        selectedFullFlightDetails.ExchangeType = ExchangeType.Outbound;
                                        selectedFullFlightDetails.DepartureAirport = DepartureAirport;
                                        selectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
                                        selectedFullFlightDetails.DepartureDate = DepartureDate;

                                        // The Orginal* fields keep the starting airports and date
                                        // alongside the editable ones.
                                        exchangeFlight.OrginalDepartureAirport = exchangeFlight.DepartureAirport;
                                        exchangeFlight.OrginalArrivalAirport = exchangeFlight.ArrivalAirport;
                                        exchangeFlight.OrginalDepartureDateTime = exchangeFlight.DepartureDateTime;

                                        // The flight can be exchanged only if the segment status
                                        // is CONFIRMED or OK, compared without regard to case. A
                                        // missing status gives false.
                                        exchangeFlight.CanExchange = string.Equals(originSegment.segmentStatusCode?.segmentStatus, "CONFIRMED", StringComparison.OrdinalIgnoreCase) || string.Equals(originSegment.segmentStatusCode?.segmentStatus, "OK", StringComparison.OrdinalIgnoreCase);
                                        exchangeFlight.Id = flightIndex++;
                                        FlightList.Add(exchangeFlight);

                                        // Leaves the loop, so an outbound exchange adds exactly
                                        // one flight, built from the first part that has segments.
                                        break;
                                    }
                                    else if (exchangeType == ExchangeType.Inbound)
                                    {

                                        //incase of round trip inbound exchange we need Minimum departure and Maximum Departure date

                                        if (exchangeInitializeResponse.TripType == TripTypeExch.RoundTrip)
                                        {
                                            // In a round-trip inbound exchange, the new return
                                            // date cannot be earlier than the original outbound
                                            // departure, and it can be at most 329 days from now.
                                            // actualSelectedDate keeps the outbound date that is
                                            // not being exchanged.
                                            DepartureMinimumDate = segmentInbound.departure;
                                            DepartureMaximumDate = DateTime.Now.AddDays(329);
                                            actualSelectedDate = exchangeInitializeResponse.itinerary.itineraryParts.FirstOrDefault().segments?.FirstOrDefault()?.departure;
                                        }
                                        IsRoundTrip = false;
                                        IsOneWay = true;
                                        IsMultiCities = false;
                                        OnTripTypeCommand.Execute(BookingEnum.OneWay.ToString());
                                        // The date comes from the first segment of part 1, while
                                        // the airports still come from the current part, which is
                                        // part 0 on the first pass.
                                        var returnSegment = exchangeInitializeResponse.itinerary.itineraryParts?[1]?.segments?[0];
                                        exchangeFlight.DepartureDate = returnSegment.departure.ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
                                        exchangeFlight.DepartureDateTime = returnSegment.departure;
                                        // Departure and arrival are swapped, so the search runs
                                        // from the original destination back to the original
                                        // origin.
                                        DepartureAirport = exchangeFlight.ArrivalAirport;
                                        DepartureAirportCode = exchangeFlight.ArrivalAirport?.AirportCode;
                                        DepartureAirportName = exchangeFlight.ArrivalAirport?.AirportShortName;
                                        DepartureAirportFullName = exchangeFlight.ArrivalAirport?.AirportName;
                                        ArrivalAirport = exchangeFlight.DepartureAirport;
                                        ArrivalAirportCode = exchangeFlight.DepartureAirport?.AirportCode;
                                        ArrivalAirportName = exchangeFlight.DepartureAirport?.AirportShortName;
                                        ArrivalAirportFullName = exchangeFlight.DepartureAirport?.AirportName;
                                        DepartureDate = exchangeFlight.DepartureDateTime;

                                        DepartureAirportCodeColor = Color.Black;
                                        DepartureAirportNameColor = Color.Black;
                                        ArrivalAirportCodeColor = Color.Black;
                                        ArrivalAirportNameColor = Color.Black;

                                        selectedFullFlightDetails.TripType = TripType.OneWay;
                                        selectedFullFlightDetails.ExchangeType = ExchangeType.Inbound;
                                        selectedFullFlightDetails.DepartureAirport = DepartureAirport;
                                        selectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
                                        selectedFullFlightDetails.DepartureDate = DepartureDate;

                                        exchangeFlight.OrginalDepartureAirport = exchangeFlight.DepartureAirport;
                                        exchangeFlight.OrginalArrivalAirport = exchangeFlight.ArrivalAirport;
                                        exchangeFlight.OrginalDepartureDateTime = exchangeFlight.DepartureDateTime;

                                        // The exchange status is taken from the return segment,
                                        // not from originSegment.
                                        exchangeFlight.CanExchange = string.Equals(returnSegment.segmentStatusCode?.segmentStatus, "CONFIRMED", StringComparison.OrdinalIgnoreCase) || string.Equals(returnSegment.segmentStatusCode?.segmentStatus, "OK", StringComparison.OrdinalIgnoreCase);
                                        exchangeFlight.Id = flightIndex++;
                                        FlightList.Add(exchangeFlight);

                                        // Leaves the loop, so an inbound exchange also adds one
                                        // flight only.
                                        break;
                                    }
                                    else if (exchangeType == ExchangeType.Both)
                                    {
                                        
                                        // Both legs can change. Departure may be at most 329 days
                                        // ahead and return at most 330, one day more, so a return
                                        // can still follow the latest allowed departure.
                                        DepartureMinimumDate = todayDate;
                                        DepartureMaximumDate = DateTime.Now.AddDays(329);
                                        ReturnMinimumDate = todayDate;
                                        ReturnMaximumDate = DateTime.Now.AddDays(330);

                                        //For initial load with both - we need to consider the selected date should be minimum date

                                        if (exchangeInitializeResponse.TripType == TripTypeExch.RoundTrip)
                                        {
                                            // The form is switched to round trip only when the
                                            // original booking was a round trip.
                                            // selectedFullFlightDetails.TripType is set to
                                            // RoundTrip in every case.
                                            IsRoundTrip = true;
                                            IsOneWay = false;
                                            IsMultiCities = false;
                                            OnTripTypeCommand.Execute(BookingEnum.RoundTrip.ToString());
                                        }

                                        selectedFullFlightDetails.TripType = TripType.RoundTrip;
                                        selectedFullFlightDetails.ExchangeType = ExchangeType.Both;

                                        // The first part fills the departure side and takes the
                                        // return date from part 1. The second part fills the
                                        // arrival side and the return date limits.
                                        if (flightIndex == 1)
                                        {
                                            exchangeFlight.DepartureDate = originSegment.departure.ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
                                            exchangeFlight.DepartureDateTime = originSegment.departure;

                                            DepartureAirport = exchangeFlight.DepartureAirport;
                                            DepartureAirportCode = exchangeFlight.DepartureAirport?.AirportCode;
                                            DepartureAirportName = exchangeFlight.DepartureAirport?.AirportShortName;
                                            DepartureAirportFullName = exchangeFlight.DepartureAirport?.AirportName;
                                            DepartureAirportCodeColor = Color.Black;
                                            DepartureAirportNameColor = Color.Black;
                                            selectedFullFlightDetails.DepartureAirport = DepartureAirport;
                                            selectedFullFlightDetails.DepartureDate = exchangeFlight.DepartureDateTime;
                                            DepartureDate = selectedFullFlightDetails.DepartureDate;

                                            // The return date is read from the first segment of
                                            // part 1.
                                            var returnSegment = exchangeInitializeResponse.itinerary.itineraryParts?[1]?.segments?[0];
                                            ReturnDate = returnSegment.departure;
                                            // The long return label uses the Ethiopian calendar
                                            // when that setting is on, and otherwise "ddd, dd MMM
                                            // yyyy" in the app's resource culture.
                                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                            {
                                                ReturnDateLong = etCalenar.FormatDate(ReturnDate, EthiopianCalendarFormat.DAYNAME_DAY_MONTHNAME_YEAR);
                                            }
                                            else
                                            {
                                                ReturnDateLong = ReturnDate.ToString("ddd, dd MMM yyyy", Shared.Resources.Culture);
                                            }

                                          
                                        }
                                        else if (flightIndex == 2)
                                        {
                                            // On the second part, originSegment is the first
                                            // segment of the return part. Its departure becomes
                                            // the return date, and its origin airport becomes the
                                            // trip's arrival airport.
                                            exchangeFlight.ReturnDate = originSegment.departure.ToString("dd MMMM yyyy", CultureInfo.InvariantCulture);
                                            exchangeFlight.ReturnDateTime = originSegment.departure;

                                            ArrivalAirport = exchangeFlight.DepartureAirport;
                                            ArrivalAirportCode = exchangeFlight.DepartureAirport?.AirportCode;
                                            ArrivalAirportName = exchangeFlight.DepartureAirport?.AirportShortName;
                                            ArrivalAirportFullName = exchangeFlight.DepartureAirport?.AirportName;
                                            ArrivalAirportCodeColor = Color.Black;
                                            ArrivalAirportNameColor = Color.Black;
                                            selectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
                                            selectedFullFlightDetails.ReturnDate = exchangeFlight.ReturnDateTime;
                                            ReturnDate = selectedFullFlightDetails.ReturnDate;
                                            // The return picker cannot go earlier than the
                                            // original return date.
                                            ReturnMinimumDate = selectedFullFlightDetails.ReturnDate;
                                        }

                                        // There is no break in Both mode, so every part with
                                        // segments adds a flight, with Ids 1, 2 and so on.
                                        exchangeFlight.OrginalDepartureAirport = exchangeFlight.DepartureAirport;
                                        exchangeFlight.OrginalArrivalAirport = exchangeFlight.ArrivalAirport;
                                        exchangeFlight.OrginalDepartureDateTime = exchangeFlight.DepartureDateTime;


                                        // CanExchange is decided per part from that part's first
                                        // segment status.
                                        exchangeFlight.CanExchange = string.Equals(originSegment.segmentStatusCode?.segmentStatus, "CONFIRMED", StringComparison.OrdinalIgnoreCase) || string.Equals(originSegment.segmentStatusCode?.segmentStatus, "OK", StringComparison.OrdinalIgnoreCase);
                                        exchangeFlight.Id = flightIndex++;
                                        FlightList.Add(exchangeFlight);
                                    }
                                }
                            }
                        }
                        // The Prev* values record the airports, dates and trip type just set up.
                        // BookingClass, PromoCode and ShowFareIn still hold what
                        // selectedFullFlightDetails had before this call, because BookingClass is
                        // overwritten only below.
                        PrevTripType = selectedFullFlightDetails.TripType;
                        PrevDepartureAirport = selectedFullFlightDetails.DepartureAirport?.AirportCode;
                        PrevArrivalAirport = selectedFullFlightDetails.ArrivalAirport?.AirportCode;
                        PrevDepartureDate = selectedFullFlightDetails.DepartureDate;
                        PrevReturnDate = selectedFullFlightDetails.ReturnDate;
                        PrevBookingClass = selectedFullFlightDetails.BookingClass;
                        PrevPromoCode = selectedFullFlightDetails.PromoCode;
                        PrevFareIn = selectedFullFlightDetails.ShowFareIn;


                        // The exchange search covers every cabin and is marked as an exchange.
                        selectedFullFlightDetails.BookingClass = CabinClassResponse.BOTH;
                        selectedFullFlightDetails.IsExchangeFlight = true;
                        selectedFullFlightDetails.PassengerDetails = passengerDetails;
                        selectedFullFlightDetails.PassengerInfoList = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.PassengerInfoList;
                        selectedFullFlightDetails.PaxContactInfo = paxContactInfo;
                        selectedFullFlightDetails.PNR = PNR;
                        // Sets the requested exchange type once more, whichever branch ran above.
                        selectedFullFlightDetails.ExchangeType = exchangeType;
                        // The exchange trip type is mapped to TripType by member name, ignoring
                        // case; for example, TripTypeExch.RoundTrip becomes TripType.RoundTrip. A
                        // name with no matching TripType member throws, and the catch handles it.
                        selectedFullFlightDetails.OriginalTripType4Xchange = (TripType) Enum.Parse(typeof(TripType), Enum.GetName(typeof (TripTypeExch), exchangeInitializeResponse.TripType), true);
                        // Holds the date of the leg left unchanged. It is null in Both mode and
                        // for trips that are not round trips.
                        selectedFullFlightDetails.OriginalHiddenDate4Xchange = actualSelectedDate;

                        if (exchangeInitializeResponse?.payments?.Count > 0)
                        {
                            // This is always the first payment's price. OrginalTotalPrice above
                            // may instead come from the price breakdown.
                            selectedFullFlightDetails.OrginalTotalPricePayedBefore = exchangeInitializeResponse.payments[0]?.price;
                        }

                        // Publishes the prepared details as the shared flight selection for the
                        // booking flow.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the full type name, a dot and the short type name, plus
                // the response that was being processed.
                Utility.ErrorLog(ex,$"{this.GetType().FullName+"." + this.GetType().Name }", exchangeInitializeResponse);
                return;
            }
        }

        /// <summary>
        /// Prefills the search form from a dynamic link. With a null model, nothing happens.
        /// </summary>
        public async Task GetValueAddedServicesAsync(DynamicLinkModel dynamicLinkModel = null)
        {
            if (dynamicLinkModel != null)
            {
                // A progress HUD is shown before the airport list is fetched.
                await DallaVex.Shared.HUD.ShowHUD(controller: null);
                var serviceResponse = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                // When no airports come back, none of the form values below are set.
                if (serviceResponse != null && serviceResponse.AirportList?.Count > 0)
                {
                    Airport originAirport = null, destAirport = null;
                    string originCity = "", destCity = "";
                    // The origin is matched without regard to case by upper-casing both codes.
                    // With no match, DepartureAirport is null, though DepartureAirportCode still
                    // takes the link value.
                    originAirport = serviceResponse.AirportList.FirstOrDefault(a => a.AirportCode?.ToUpper() == dynamicLinkModel?.Origin.ToUpper());
                    DepartureAirportCode = dynamicLinkModel?.Origin;
                    DepartureAirport = originAirport;
                    
                    int adultCount = dynamicLinkModel.Persons;
                    // Arrival stays disabled unless the link supplies a destination. In that case
                    // the airport is looked up the same way as the origin and arrival is enabled.
                    ArrivalDisable = true;

                    if (!String.IsNullOrEmpty(dynamicLinkModel?.Destination))
                    {
                        destAirport = serviceResponse.AirportList.FirstOrDefault(a => a.AirportCode?.ToUpper() == dynamicLinkModel?.Destination?.ToUpper());
                        ArrivalAirportCode = dynamicLinkModel?.Destination;
                        ArrivalAirport = destAirport;
                        ArrivalDisable = false;
                    }

                    // Convert time to ethiopian calendar
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        // When the Ethiopian calendar setting is on, the origin city name is
                        // mapped with EthiopianAirportCityMap.
                        if (!string.IsNullOrEmpty(originAirport?.AirportCity))
                        {
                            originCity = originAirport.AirportCity.EthiopianAirportCityMap();
                        }

                        if (!string.IsNullOrEmpty(destCity))
                        {
                            destCity = destAirport.AirportCity.EthiopianAirportCityMap();
                        }
                    }

                    // The link dates are parsed with Convert.ToDateTime in the current culture. A
                    // text that cannot be parsed throws here, with no catch in this method.
                    // Missing dates fall back to today's and tomorrow's descriptions.
                    DepartureDateLong = !String.IsNullOrEmpty(dynamicLinkModel?.TravelDate) ? Convert.ToDateTime(dynamicLinkModel.TravelDate).ToString("ddd, dd MMM yyyy", Shared.Resources.Culture) : todayDateLongDescription;
                    ArrivalDateLong = !String.IsNullOrEmpty(dynamicLinkModel?.ReturnDate) ? Convert.ToDateTime(dynamicLinkModel.ReturnDate).ToString("ddd, dd MMM yyyy", Shared.Resources.Culture) : tomorrowDateLongDescription;

                    // The same fallback applies to the date values: today for departure and
                    // tomorrow for return.
                    DepartureDate = !String.IsNullOrEmpty(dynamicLinkModel?.TravelDate) ? Convert.ToDateTime(dynamicLinkModel.TravelDate) : todayDate;
                    ReturnDate = !String.IsNullOrEmpty(dynamicLinkModel?.ReturnDate) ? Convert.ToDateTime(dynamicLinkModel.ReturnDate) : tommorowDate;
                    // The chosen dates are also written into the shared SelectedFullFlightDetails,
                    // so later booking steps see them.
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate = DepartureDate;
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ReturnDate = ReturnDate;

                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        // Month labels are Ethiopian month names when that setting is on.
                        DepartureMonth = etCalenar.GetEthiopianMonthDescription(DepartureDate);
                        ArrivalMonth = etCalenar.GetEthiopianMonthDescription(ReturnDate);
                    }
                    else
                    {
                        // Otherwise the abbreviated month is formatted in the current culture and
                        // upper-cased with the resource culture.
                        DepartureMonth = DepartureDate.ToString("MMM").ToUpper(Shared.Resources.Culture);
                        ArrivalMonth = ReturnDate.ToString("MMM").ToUpper(Shared.Resources.Culture);
                    }

                    // The seat limits come from constant strings parsed with int.Parse.
                    availableSeatResponse = new AvailableSeatResponse
                    {
                        MaximumAdultCount = int.Parse(ConstantRef.MAXIMUMMEMBERS),
                        MaximumInfantCount = int.Parse(ConstantRef.MAXIMUMINFANTS),
                    };

                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport = DepartureAirport;
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
                    MemberViewModel adultMember = new MemberViewModel("Adult", ResStrings.ADULT, string.Empty, availableSeatResponse, BookingType.Adult, 1, MemberCountChanged);
                    // The adult count is capped at the maximum. For example, Persons 5 with a
                    // maximum of 3 adds three entries, and zero or a negative count adds none. The
                    // first entry reuses adultMember.
                    int adultsToAdd = Math.Min(adultCount, availableSeatResponse.MaximumAdultCount);
                    for (int i = 0; i < adultsToAdd; i++)
                    {
                        // A separate MemberViewModel instance is added on every pass.
                        MemberList.Add(i == 0 ? adultMember : new MemberViewModel("Adult", ResStrings.ADULT, string.Empty, availableSeatResponse, BookingType.Adult, 1, MemberCountChanged));
                    }

                    // The link's Cid serves as the promo code, both in the shared details and on
                    // the form.
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode = dynamicLinkModel?.Cid;
                    PromoCode = dynamicLinkModel?.Cid;

                    // The trip type text from the link is turned into the enum by
                    // ConvertTripToToEnum.
                    TripType = ConvertTripToToEnum(dynamicLinkModel?.TripType);
                }
                return;
            }
            else
            {
                return;
            }
        }
    }
}
