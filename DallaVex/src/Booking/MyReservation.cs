/*
 * Keeps the user's reservations in the Akavache LocalMachine cache as one List<MyReservation>
 * under Keys.MyReservation, and builds new entries from the booking held in
 * BookingGlobalVariables. The status overload of SaveMyReservationAsync reads the selected
 * flights, passengers and payment options from the shared SelectedFullFlightDetails. It reports an
 * ecommerce purchase to two analytics services, fills a fresh MyReservation and hands it to the
 * object overload. That overload merges the new entry into the cached list by PNR and writes the
 * list back; GetMyReservationsAsync and DeleteMyReservationAsync read and rewrite the same key.
 * Replacing the stored list needs Invalidate before GetOrCreateObject, because GetOrCreateObject
 * only stores a value when the key is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Used both as the record that is serialized into the cached list and as the object whose
    /// methods create, list and delete those records. The methods work on the shared booking state
    /// and the cache, not on this instance's booking properties.
    /// </summary>
    public class MyReservation : IMyReservation
    {
     
        /// <summary>
        /// Set to empty DateTimeHrMinute objects by the constructor. SaveMyReservationAsync
        /// replaces them with the hour, the minute and a yyyy-MM-ddTHH:mm:ss string taken from the
        /// departure and return dates.
        /// </summary>
        public DateTimeHrMinute DepartureTime { get; set; }
        public DateTimeHrMinute ReturnTime { get; set;}
        public string TimeToTicket { get; set; }

        /// <summary>
        /// Makes sure DepartureTime and ReturnTime are not null on a newly constructed instance.
        /// </summary>
        public MyReservation()
        {
            DepartureTime = new DateTimeHrMinute();
            ReturnTime = new DateTimeHrMinute(); 
        }

        public long BookingId { get; set; }
        public DateTime DepartureDate { get; set; }
        public DateTime ReturnDate { get; set; }
        public string PNR { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public TripType TripType { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public bool IsTicketed { get; set; }
        public string LastDepartureDateUTC { get; set; }
        public GeneralPaymentOption GeneralPaymentOption { get;set; }
        public DateTime StoredDateTime { get; set; }
        public bool AwardBooking { get; set; }
        public string PromoCode { get; set; }
        public string Status { get; set; }
        public bool IsPastReservation { get; set; }
        public bool IsBookingCancelled { get; set; }
        public bool IsPnrDetailUpdated { get; set; }
        public bool IsEligibleToUpgrade { get; set; }
        public bool IsHoldOn { get; set; }
        public bool IsReadyToCheckIn { get; set; }
        public bool IsAddModifyAncillaryEnabled { get; set; }
        public bool IsExchangeEnabled { get; set; }
        public bool IsRefundEnabled { get; set; }
        public bool IsSeatSelectEnabled { get; set; }
        public bool IsAddModifySeatEnabled { get; set; }
        public bool IsUpgradeAllowed { get; set; }
        public bool IsSeatBlockEnabled { get; set; }
        public bool IsEmailFound { get; set; }
        /// <summary>
        /// Filled only when the booking has a contact e-mail; in that case it holds just that one
        /// address.
        /// </summary>
        public List<string> emails { get; set; } = new List<string>();
        public CreditCardPaymentOption CreditOrDebitPaymentOption { get; set; }

        /// <summary>
        /// Maps each passenger's display name to that passenger's first e-mail, and stays empty
        /// when the booking has no contact e-mail.
        /// </summary>
        public Dictionary<string, string> emailandNames = new Dictionary<string, string>();

        /// <summary>
        /// Built only for multi-city trips, with at most one entry per itinerary part; it stays
        /// null for other trip types.
        /// </summary>
        public List<MyReservationSegmentList> MyReservationSegmentList { get; set; }
        public List<PassengerItineraryDoc> PassengerItineraryDocs { get; set; }
        public string currencyCode { get; set; }
        public int NumberOfAncillaryOnly { get; set; }
        public List<FareBreakDown> PriceBreakdowns { get; set; }
        public List<MyReservationFlightSegment> flightSegments { get; set; }

        /// <summary>
        /// Both services are resolved from the Xamarin.Forms DependencyService whenever an instance
        /// is constructed, including the instance built inside SaveMyReservationAsync. Either may
        /// be null when no implementation is registered, so each is checked before use.
        /// </summary>
        private IAnalytics firebaseAnalytics = DependencyService.Get<IAnalytics>();
        private IOraclceDMP oraclceDMP = DependencyService.Get<IOraclceDMP>();

        /// <summary>
        /// Turns the booking now held in SelectedFullFlightDetails into a MyReservation and stores
        /// it through the object overload. Any exception is logged with the status and the task
        /// completes normally. This includes the one raised when SelectedFullFlightDetails is null
        /// at the first check.
        /// </summary>
        public async Task SaveMyReservationAsync(BookingStatusCode reservationStatus,bool isTicketed)
        {
             try
            {
                // For an exchange, this restores the original trip type, and the date stored in
                // OriginalHiddenDate4Xchange, before the dates are read below. The changes are
                // written into the shared booking object and remain after this call.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                {
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalTripType4Xchange;
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ExchangeType == ExchangeType.Outbound)
                    {
                        // When the outbound leg is exchanged, OriginalHiddenDate4Xchange becomes
                        // ReturnDate if it is set; in the inbound case below it becomes
                        // DepartureDate instead. When it is null, the existing date is kept.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ReturnDate = (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalHiddenDate4Xchange!=null)?(DateTime)BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalHiddenDate4Xchange: BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ReturnDate;
                    }
                    else if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ExchangeType == ExchangeType.Inbound)
                    {
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate = (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalHiddenDate4Xchange != null) ? (DateTime)BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OriginalHiddenDate4Xchange : BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate;
                        
                    }
                }

                // Both dates stay DateTime.MinValue when there is no booking or no flight list, or
                // when the block below throws. The stored reservation then carries MinValue dates
                // and times.
                var departDateTime = DateTime.MinValue;
                var returnDateTime = DateTime.MinValue;
                try
                {
                    if(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null)
                    {
                        if(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList != null)
                        {
                            if(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList?.Count > 0)
                            {
                                // The trip starts at the first selected flight's departure for
                                // every trip type.
                                departDateTime = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure;
                                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                                {
                                    // The return falls back to the first flight's arrival. For a
                                    // round trip with two or more selected flights, the second
                                    // flight's departure replaces it. For example, flights leaving
                                    // at 08:00 and, six days later, at 17:30 give a return of that
                                    // later 17:30 departure.
                                    returnDateTime = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].arrival;

                                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.RoundTrip && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count > 1)
                                    {
                                        returnDateTime = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].departure;
                                    }
                                }
                                else
                                {
                                    // For a multi-city trip, the first non-null flight whose
                                    // itineraryPart has segments sets the return: it is the
                                    // departure of that part's last segment. The break stops the
                                    // loop there, so segments departing at 09:00 and 13:15 give
                                    // 13:15 and later flights are not read.
                                    foreach (var element in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList)
                                    {
                                        if (element != null)
                                        {
                                            if (element.itineraryPart?.segments?.Count > 0)
                                            {
                                                returnDateTime = element.itineraryPart.segments[element.itineraryPart.segments.Count - 1].departure;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                
                                // With no selected flights, the booking's own DepartureDate and
                                // ReturnDate are used.
                                departDateTime = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate;
                                returnDateTime = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ReturnDate;
                            }
                        }
                        
                    }
                }
                catch(Exception ex)
                {
                    ex.ErrorLog(GetType().FullName + "." + GetType().Name);
                }

                // Names on the reservation come from the first passenger only. They stay null when
                // there are no passengers or the first entry has no details.
                PassengerDetails passengerDetailsElement = null;

                if(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails?.Count>0)
                {
                    passengerDetailsElement = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails[0]?.passengerDetails;
                }
                
                // StoredDateTime is UTC. Status holds the name of the BookingStatusCode member
                // passed in, and is null if the value is not a defined member. With MinValue
                // dates, DepartureTime and ReturnTime become hour 0, minute 0 and
                // 0001-01-01T00:00:00.
                var bookingReservation = new MyReservation
                {
                    FirstName = passengerDetailsElement?.firstName,
                    MiddleName = passengerDetailsElement?.middleName,
                    LastName = passengerDetailsElement?.lastName,
                    DepartureDate = departDateTime,
                    ReturnDate = returnDateTime,
                    TripType = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType,
                    PNR = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR,
                    GeneralPaymentOption = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.GeneralPaymentOption,
                    CreditOrDebitPaymentOption = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CreditOrDebitPaymentOption,
                    IsTicketed = isTicketed,
                    StoredDateTime = DateTime.UtcNow,
                    AwardBooking = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking,
                    PromoCode = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PromoCode,
                    Status = Enum.GetName(typeof(BookingStatusCode), reservationStatus),
                    IsPastReservation = false,
                    DepartureTime = new DateTimeHrMinute()
                    {
                        Hour = departDateTime.Hour,
                        Minute = departDateTime.Minute,
                        Date = departDateTime.ToString("yyyy-MM-ddTHH:mm:ss")
                    },
                    ReturnTime = new DateTimeHrMinute()
                    {
                        Hour = returnDateTime.Hour,
                        Minute = returnDateTime.Minute,
                        Date = returnDateTime.ToString("yyyy-MM-ddTHH:mm:ss")
                    }
                };

                // Passenger e-mails are collected only when the booking has a contact e-mail;
                // otherwise both emails and emailandNames stay empty.
                bookingReservation.IsEmailFound = !string.IsNullOrEmpty(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email) ? true : false;

                if (bookingReservation.IsEmailFound)
                {
                    // Only passengers with at least one e-mail get an entry in emailandNames.
                    foreach (var PassinfoEmails in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails)
                    {
                        if (PassinfoEmails.passengerInfo.emails.Any())
                        {
                            // The key is "prefix last/first middle", e.g. "MR DOE/JOHN A", and the
                            // value is that passenger's first e-mail. A repeated key keeps the
                            // later passenger's e-mail.
                            bookingReservation.emailandNames[PassinfoEmails.passengerDetails.prefix+" "+PassinfoEmails?.passengerDetails?.lastName + "/" + PassinfoEmails?.passengerDetails?.firstName + " " + PassinfoEmails.passengerDetails?.middleName] = PassinfoEmails.passengerInfo?.emails?.FirstOrDefault().ToString();
                        }
                    }
                    // The contact e-mail becomes the single entry of emails and is added after the
                    // passenger map is built.
                    bookingReservation.emails.Add(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.Email);
                }

                // Analytics has its own try block. A failure while building or sending the
                // purchase event is logged with the partly filled model, and the reservation is
                // still saved.
                EcommercePurchaseAnalticsModel ecommercePurchaseAnalticsModel = new EcommercePurchaseAnalticsModel();
                try
                {
                    // Airport codes are lower-cased. A missing airport gives a one-element list
                    // holding null.
                    ecommercePurchaseAnalticsModel.Origin = new List<string>() { BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureAirport?.AirportCode?.ToLower() };
                    ecommercePurchaseAnalticsModel.Destination = new List<string>() { BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ArrivalAirport?.AirportCode?.ToLower() };
                    // Travel class, price check and currency all read the first alternative of the
                    // first brand offer of the first selected flight.
                    ecommercePurchaseAnalticsModel.TravelClass = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.FirstOrDefault()?.brandOffers?.FirstOrDefault()?.cabinClass;
                    // Value is set only when the first flight has an amount. It then adds up the
                    // first alternative amount of each selected flight that has one, so 120.50 and
                    // 80.00 give 200.50; flights without an amount add nothing.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.FirstOrDefault()?.brandOffers?.FirstOrDefault()?.total?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.amount != null)
                    {
                        double price = 0;
                        BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.ForEach((item) =>
                        {
                            if (item != null)
                            {
                                if (item.brandOffers?.FirstOrDefault()?.total?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.amount != null)
                                {
                                    price += item.brandOffers.FirstOrDefault().total.alternatives.FirstOrDefault().FirstOrDefault().amount;
                                }

                            }
                        });
                        ecommercePurchaseAnalticsModel.Value = price;
                    }
                    // Currency comes from the first flight only, even when the amounts of several
                    // flights were added together above.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.FirstOrDefault()?.brandOffers?.FirstOrDefault()?.total?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.currency != null)
                    {
                        ecommercePurchaseAnalticsModel.Currency = BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.FirstOrDefault()?.brandOffers?.FirstOrDefault()?.total?.alternatives?.FirstOrDefault()?.FirstOrDefault()?.currency?.ToString();
                    }

                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.DepartureDate!=null)
                    {
                        // The DepartureDate check fails only when the booking itself is null. The
                        // start date sent is the first selected flight's departure, or a list
                        // holding null when there are no flights.
                        ecommercePurchaseAnalticsModel.StartDate = new List<string> { BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.SelectedFlightList?.FirstOrDefault()?.departure.ToString("yyyy-MM-dd HH:mm:ss") };
                    }
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.ReturnDate != null)
                    {
                        // EndDate uses the arrival of the last selected flight, so for a round
                        // trip it is when the return flight lands.
                        ecommercePurchaseAnalticsModel.EndDate = new List<string> { BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.SelectedFlightList?.LastOrDefault()?.arrival.ToString("yyyy-MM-dd HH:mm:ss") };
                    }
                    if (bookingReservation?.PNR!=null)
                    {
                        // The PNR doubles as the purchase transaction id.
                        ecommercePurchaseAnalticsModel.TransactionId = bookingReservation?.PNR;
                    }
                    // Starting from an empty list means the event carries a FlightNumber list even
                    // when there are no flights.
                    ecommercePurchaseAnalticsModel.FlightNumber = new List<string>();
                    if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList != null)
                    {
                        if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.Count > 0)
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.SelectedFlightList?.ForEach((element) =>
                            {
                                if (element?.itineraryPart?.segments != null)
                                {
                                    if (element.itineraryPart?.segments?.Count > 0)
                                    {
                                        element?.itineraryPart?.segments?.ForEach((segementElement) =>
                                        {
                                            // Each segment gives the operating airline code
                                            // followed by the flight number, so code XY and number
                                            // 123 give XY123.
                                            string FlightNumber = $"{segementElement?.flight?.operatingAirlineCode}{segementElement?.flight?.flightNumber}";
                                            // This is a plain string match, so a repeated flight
                                            // is listed once. A segment with no flight data adds
                                            // one empty string the first time it is seen.
                                            if (!(ecommercePurchaseAnalticsModel?.FlightNumber?.Contains(FlightNumber)).Value)
                                            {
                                                ecommercePurchaseAnalticsModel?.FlightNumber.Add(FlightNumber);
                                            }
                                        });
                                    }
                                }
                            });
                        }

                    }
                        // The event goes to the DMP service first and then to Firebase; an
                        // exception in the first call skips the second.
                        if (oraclceDMP != null)
                        {
                            oraclceDMP.EcommercePurchase(ecommercePurchaseAnalticsModel);
                        }
                        if (firebaseAnalytics != null)
                        {
                            firebaseAnalytics.EcommercePurchase(ecommercePurchaseAnalticsModel);
                        }
                }
                catch (Exception ex)
                {
                    // The log entry includes the model as filled up to the point of failure.
                    ex.ErrorLog<EcommercePurchaseAnalticsModel>(GetType().FullName + "." + GetType().Name + " Firebase", ecommercePurchaseAnalticsModel);
                }

                // Trips that are not multi-city take their airports from the booking's search
                // airports and get no segment list.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                {
                    bookingReservation.DepartureAirport = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport?.AirportCode;
                    bookingReservation.ArrivalAirport = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport ?.AirportCode;
                }
                else
                {
                    bookingReservation.MyReservationSegmentList = new List<MyReservationSegmentList>();
                    // rphCount is the 1-based position of the itinerary part in the first selected
                    // flight, or of the selected flight when each carries one leg as its itineraryPart.
                    // Part 1 supplies the airports and part 2 supplies the return date and time.
                    int rphCount = 0;
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList?.Count > 0)
                    {
                        // The first selected flight decides the layout. If it has itineraryParts,
                        // all of them are used; otherwise each selected flight's itineraryPart is
                        // taken, in order.
                        var brandedList = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.FirstOrDefault();
                        var itineraryParts = brandedList?.itineraryParts ?? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Select(item => item?.itineraryPart).ToList();
                        if (brandedList != null)
                        {
                            if (itineraryParts?.Count > 0)
                            {
                                foreach (var itineraryPart in itineraryParts)
                                {
                                    // The counter also advances for null or empty parts, so each
                                    // part number matches the part's position even when that part
                                    // adds no entry.
                                    rphCount++;
                                    if (itineraryPart != null)
                                    {
                                        if (itineraryPart.segments?.Count > 0)
                                        {
                                            // Only the first non-null segment of each part is
                                            // used. The break after adding its entry ends the
                                            // inner loop, so each part yields at most one segment
                                            // entry.
                                            foreach (var flight in itineraryPart.segments)
                                            {
                                                if (flight != null)
                                                {
                                                    if (rphCount == 1)
                                                    {
                                                        bookingReservation.DepartureAirport = flight.origin;
                                                        // The trip's arrival is the last segment's
                                                        // destination of part 1. Each segment entry uses
                                                        // the last segment's destination of its own part.
                                                        bookingReservation.ArrivalAirport = itineraryPart.segments.LastOrDefault()?.destination;
                                                    }
                                                    else if (rphCount == 2)
                                                    {
                                                        // This replaces the return found by the multi-city
                                                        // loop earlier. The return becomes the first
                                                        // departure of part 2 instead of the last departure
                                                        // of part 1, and ReturnTime is rebuilt from it.
                                                        if (flight?.departure != null)
                                                        {
                                                            bookingReservation.ReturnDate = (DateTime)flight?.departure;
                                                        }

                                                        bookingReservation.ReturnTime = new DateTimeHrMinute()
                                                        {
                                                            Hour = bookingReservation.ReturnDate.Hour,
                                                            Minute = bookingReservation.ReturnDate.Minute,
                                                            Date = bookingReservation.ReturnDate.ToString("yyyy-MM-ddTHH:mm:ss")
                                                        };
                                                    }

                                                    // Each entry spans its whole part: from the first
                                                    // non-null segment's origin to the last segment's
                                                    // destination, with that first segment's departure.
                                                    // For example, segments AAA→BBB and BBB→CCC give AAA
                                                    // to CCC.
                                                    bookingReservation.MyReservationSegmentList.Add(
                                                       new MyReservationSegmentList()
                                                       {
                                                           DepartureAirport = flight.origin,
                                                           ArrivalAirport = itineraryPart.segments.LastOrDefault()?.destination,
                                                           DepartureDate = flight.departure,
                                                           DepartureTime = new DateTimeHrMinute()
                                                           {
                                                               Hour = flight.departure.Hour,
                                                               Minute = flight.departure.Minute,
                                                               Date = flight.departure.ToString("yyyy-MM-ddTHH:mm:ss")
                                                           },
                                                           RPHCount = rphCount,
                                                           IsMultiCity = true
                                                       }
                                                        );

                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                bookingReservation.PassengerItineraryDocs = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerItineraryDocs;

                // The boolean result of the object overload is discarded here.
                await SaveMyReservationAsync(bookingReservation,isTicketed);
            }
            catch(Exception ex)
            {
                // The error is logged together with the status that was passed in.
                ex.ErrorLog<BookingStatusCode>(GetType().FullName + "." + GetType().Name, reservationStatus);
            }
        }

        /// <summary>
        /// Adds or replaces one reservation in the cached list, keyed by PNR, and returns true once
        /// the list is written. It returns false when the reservation is null or any cache step
        /// throws, and the exception is logged with the reservation.
        /// </summary>
        public async Task<bool> SaveMyReservationAsync(MyReservation myReservation , bool isTicketed)
        {
            try
            {
                var blobCache = BlobCache.LocalMachine;

                bool hasMyReservationCacheList = true;

                // SpecifyKind only relabels the value as UTC without shifting it, so the stored
                // departure keeps the clock reading it was given. Segment dates are relabelled the
                // same way; ReturnDate is left as it is.
                myReservation.DepartureDate = DateTime.SpecifyKind(myReservation.DepartureDate, DateTimeKind.Utc);
                myReservation?.MyReservationSegmentList?.ForEach(MyReservationSegmentList =>
                {
                    MyReservationSegmentList.DepartureDate = DateTime.SpecifyKind(MyReservationSegmentList.DepartureDate, DateTimeKind.Utc);
                });

                DateTime removeReservationDateTime;

                removeReservationDateTime = DateTime.UtcNow.AddDays(10);
                if (myReservation?.DepartureDate> DateTime.MinValue)
                {
                    if (myReservation?.ReturnDate > myReservation?.DepartureDate)
                    {
                        removeReservationDateTime = myReservation.ReturnDate.AddDays(5);
                    }
                    else
                    {
                        removeReservationDateTime = myReservation.DepartureDate.AddDays(5);
                    }
                }

                if (removeReservationDateTime.Date <= DateTime.MinValue.Date)
                {
                    removeReservationDateTime = DateTime.UtcNow.AddDays(10);
                }
                else if (removeReservationDateTime.Date >= DateTime.MaxValue.Date)
                {
                    removeReservationDateTime = DateTime.UtcNow.AddDays(10);
                }

                // Reached only with a non-null reservation. A null argument has already thrown at
                // the first date line and returned false through the outer catch.
                if (myReservation != null)
                {
                    hasMyReservationCacheList = true;
                }
                else
                {
                    return false;
                }

                try
                {
                    // When the key is absent, the factory clears the flag and returns a new list
                    // already holding this reservation, which GetOrCreateObject stores; the merge
                    // and rewrite below are then skipped. The expiry is the UTC clock reading one
                    // year ahead, tagged with the device's current local offset. Every write in
                    // this class uses that same expression.
                    var myReservationList = await blobCache.GetOrCreateObject(Keys.MyReservation, () =>
                    {
                        hasMyReservationCacheList = false;
                        return new List<MyReservation>() { myReservation };
                    }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

                    // A cached null is treated as an empty list.
                    myReservationList = myReservationList ?? new List<MyReservation>();
                    if (hasMyReservationCacheList && myReservationList != null)
                    {
                        if (myReservationList != null)
                        {
                            // ToArray takes a snapshot, so entries can be removed from the list
                            // while the loop runs.
                            foreach (var myReservationElement in myReservationList?.ToArray())
                            {
                                if (myReservationElement != null)
                                {
                                    // Every entry with the same PNR is removed, not just the
                                    // first. Non-null names from the stored entry overwrite those
                                    // on the new reservation, so the names saved earlier for that
                                    // PNR are kept.
                                    if (myReservationElement.PNR == myReservation.PNR)
                                    {
                                        if (myReservationElement.FirstName != null)
                                        {
                                            myReservation.FirstName = myReservationElement.FirstName;
                                        }
                                        if (myReservationElement.MiddleName != null)
                                        {
                                            myReservation.MiddleName = myReservationElement.MiddleName;
                                        }
                                        if (myReservationElement.LastName != null)
                                        {
                                            myReservation.LastName = myReservationElement.LastName;
                                        }

                                        myReservationList.Remove(myReservationElement);
                                    }


                                    if (removeReservationDateTime < myReservationElement.DepartureDate)
                                    {
                                        if (myReservation?.ReturnDate > myReservation?.DepartureDate)
                                        {
                                            removeReservationDateTime = myReservationElement.ReturnDate;
                                        }
                                        else
                                        {
                                            removeReservationDateTime = myReservationElement.DepartureDate;
                                        }

                                    }


                                    if (removeReservationDateTime.Date <= DateTime.MinValue.Date)
                                    {
                                        removeReservationDateTime = DateTime.UtcNow.AddDays(10);
                                    }
                                    else if (removeReservationDateTime.Date >= DateTime.MaxValue.Date)
                                    {
                                        removeReservationDateTime = DateTime.UtcNow.AddDays(10);
                                    }
                                }
                            }
                        }
                        // The new or merged reservation is appended at the end, so saving a PNR
                        // again moves it to the end of the list.
                        myReservationList.Add(myReservation);

                        try
                        {
                            // GetOrCreateObject does not replace an existing value. The key is
                            // therefore invalidated first, and the merged list is then written
                            // through the factory.
                            await blobCache.Invalidate(Keys.MyReservation);
                        }
                        catch (Exception ex)
                        {
                            ex.ErrorLog<List<MyReservation>>(GetType().FullName + "." + GetType().Name, myReservationList);
                        }

                        await blobCache.GetOrCreateObject(Keys.MyReservation, () =>
                        {
                            return myReservationList;
                        }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                    }

                    // Also returned on the first save, when GetOrCreateObject has already stored
                    // the one-element list.
                    return true;
                }
                catch (Exception ex)
                {
                    ex.ErrorLog<MyReservation>(GetType().FullName + "." + GetType().Name, myReservation);
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.ErrorLog<MyReservation>(GetType().FullName + "." + GetType().Name, myReservation);
            }
            return false;
        }

        /// <summary>
        /// Returns the cached list, or a new empty list when nothing is cached or reading fails, so
        /// the result is never null. On first use, an empty list is also stored under the key with
        /// the one-year expiry.
        /// </summary>
        public async Task<List<MyReservation>> GetMyReservationsAsync()
        {
            try
            {
                var blobCache = BlobCache.LocalMachine;
                bool hasMyReservationCacheList = true;

                var myReservationList = await blobCache.GetOrCreateObject(Keys.MyReservation, () => {
                    hasMyReservationCacheList = false;
                    return new List<MyReservation>();
                }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));

                // A cached null also falls through to the empty list at the end.
                if (hasMyReservationCacheList && myReservationList!=null)
                {
                    return myReservationList;
                }
            }
            catch(Exception ex)
            {
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
            return new List<MyReservation>();
        }

        /// <summary>
        /// Removes the first cached reservation with the given PNR and writes the list back. It
        /// returns false only for a null or empty PNR. Otherwise it returns true, also when the PNR
        /// is not found or nothing is cached.
        /// </summary>
        public async Task<bool> DeleteMyReservationAsync(string PNR)
        {
            var blobCache = BlobCache.LocalMachine;

            if (!string.IsNullOrEmpty(PNR))
            {
                List<MyReservation> myReservationList = null;
                bool hasMyReservationCacheList = true;

                try
                {
                   // GetObject throws when the key is missing or has expired. That case is logged,
                   // and the list is not written back.
                   myReservationList = await blobCache.GetObject<List<MyReservation>>(Keys.MyReservation);
                }
                catch (Exception ex)
                {
                    ex.ErrorLog($"{nameof(DeleteMyReservationAsync)}()");
                    hasMyReservationCacheList = false;
                }

                if (hasMyReservationCacheList)
                {
                    if (myReservationList != null)
                    {
                        foreach (var myReservationElement in myReservationList.ToArray())
                        {
                            if (myReservationElement.PNR == PNR)
                            {
                                myReservationList.Remove(myReservationElement);
                                // Only the first match is removed, unlike the save path, which
                                // drops every entry with the same PNR.
                                break;
                            }
                        }
                    }

                    try
                    {
                        // As in the save path, Invalidate followed by GetOrCreateObject writes the
                        // list back, keeping the remaining entries in their order.
                        await blobCache.Invalidate(Keys.MyReservation);
                    }
                    catch (Exception ex)
                    {
                        ex.ErrorLog<List<MyReservation>>(GetType().FullName + "." + GetType().Name, myReservationList);
                    }

                    await blobCache.GetOrCreateObject(Keys.MyReservation, () =>
                    {
                        return myReservationList;
                    }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow)));
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Joins the stop airports' codes with commas and no trailing comma, so AAA, BBB and CCC
        /// give AAA,BBB,CCC. A single stop gives just its code, and an empty list gives an empty
        /// string.
        /// </summary>
        public string GetStopFlight(IList<StopAirport> stopAirports, ref int stopQuantitiy)
        {
            var anyStopFlight = "";
            var count = 0;
            var stopAirportsCount = stopAirports.Count;
            foreach (var stopAirport in stopAirports)
            {
                // The first clause covers a one-element list, which the second clause also
                // matches. Only the last element is added without a comma.
                if (count == 0 && stopAirports.Count == 1 || stopAirportsCount - 1 == count)
                {
                    anyStopFlight += stopAirport.airport;
                }
                else
                {
                    anyStopFlight += stopAirport.airport + ",";
                }
                count++;
            }

            return anyStopFlight;
        }

    }
}
