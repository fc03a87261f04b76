/*
 * Loads the one stored reservation that matches the view model's LastName and PNR, and turns it
 * into display state for a trip summary. It reads reservations, itineraries and booking prices
 * from separate stores, matching each by PNR without regard to letter case, and fetches the
 * airport list to resolve the departure and arrival airports. From these it fills the passenger
 * collections, a combined seat summary, one row per segment (times, stops, flight numbers, cabin
 * labels), formatted price strings and the permission flags copied from the reservation. It also
 * rebuilds the shared SelectedFullFlightDetails on BookingGlobalVariables from the same
 * reservation. LastName and PNR must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Essentials;
using DallaVex.CheckIn;
using Akavache;
using Polly;
using Microsoft.AppCenter.Analytics;
using System.Net.Http;
using Newtonsoft.Json;
using System.Collections.Concurrent;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {
        /// <summary>
        /// Everything runs inside one try block, so an exception from any awaited store or service
        /// call stops all later steps and is only logged. Properties assigned before the failure
        /// keep their new values and the rest keep their old ones.
        /// </summary>
        private async Task GetMyReservationAsync()
        {
            try
            {
                var myReservations = await myReservation.GetMyReservationsAsync();
                // Ensures that only the first segment row added in the loop below carries the
                // ticketing status banner and the IsFirstRow mark.
                var isFirstRow = true;
                if (myReservations != null && myReservations?.Count > 0)
                {
                    // The first reservation whose last name and PNR equal the view model's values,
                    // ignoring case, is chosen. When none match, nothing below runs except the
                    // final list height assignment.
                    var myReservation = myReservations.Where(a => a.LastName.ToLower() == LastName?.ToLower() && a.PNR.ToLower() == PNR?.ToLower()).FirstOrDefault();
                    if (myReservation != null)
                    {
                        var resJson = JsonConvert.SerializeObject(myReservation);
                        if (myReservation.PassengerItineraryDocs != null)
                        {
                            // passengers collects every passenger document, and seatNumbers
                            // gathers seat codes from every pax detail of every passenger into one
                            // comma-separated string.
                            var passengers = new ObservableCollection<PassengerItineraryDoc>();
                            string seatNumbers = null;
                            foreach (var passenger in myReservation.PassengerItineraryDocs)
                            {
                                passengers.Add(passenger);
                                passenger.paxDetails?.ForEach(pd =>
                                {
                                    // Empty or null seat codes are skipped. For example, seats 12A
                                    // then 12B give "12A, 12B". If no passenger has a seat,
                                    // seatNumbers stays null, which selects Resources.NotSelected
                                    // below.
                                    if (!string.IsNullOrEmpty(pd?.seat?.seatCode))
                                        seatNumbers = seatNumbers == null ? pd.seat.seatCode : seatNumbers + ", " + pd.seat.seatCode;
                                });
                            }
                            PassengerItineraryDocs = passengers;
                            // PassengersDetails is replaced by a single summary entry for the
                            // whole booking. It holds the combined seats plus the e-ticket number
                            // and full name taken from the first pax detail of the first
                            // passenger, and Resources.NotTicketed when that e-ticket number is
                            // null. Its icon is rotated by -180 when the app language is Arabic.
                            PassengersDetails = new ObservableCollection<PassengerItineraryDoc>()
                            { new PassengerItineraryDoc
                            {
                                paxDetails = new List<PaxDetail>()
                                {
                                    new PaxDetail
                                    {
                                        seat = new SeatInitInitializeSeats
                                        {
                                            seatCode = seatNumbers ?? Resources.NotSelected,
                                        },
                                        eticketNumber = myReservation.PassengerItineraryDocs.First()?.paxDetails?.FirstOrDefault()?.eticketNumber ?? Resources.NotTicketed,
                                        FullName = myReservation.PassengerItineraryDocs.First()?.paxDetails?.FirstOrDefault()?.FullName
                                    }
                                },
                                IconRotation = Settings.Current?.Language == Language.ar.ToString() ? -180 : (double)0,
                            }
                            };
                        }
                        // The matched reservation's last name and trip type are copied into bound
                        // properties, and MyReservation holds the whole object.
                        PaxLastName = myReservation.LastName;
                        TripType = myReservation.TripType.ToString();
                        MyReservation = myReservation;

                        // The airport list is used only to resolve the two airport codes below. A
                        // null response or a null list leaves both airports unset on the shared
                        // flight details.
                        var response = await _iAirportService.GetAllAirportsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                        // A fresh SelectedFullFlightDetails replaces any earlier one, so nothing
                        // from a previous selection carries over. Its single itinerary part
                        // departs on the first segment's departure date when segments exist,
                        // otherwise on the reservation's own departure date, and arrives on the
                        // return date.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList = new List<BrandedResultsItineraryPart>();
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Add(new BrandedResultsItineraryPart()
                        {
                            departure = (myReservation.MyReservationSegmentList != null && myReservation.MyReservationSegmentList.Count > 0) ? myReservation.MyReservationSegmentList[0].DepartureDate : myReservation.DepartureDate,
                            arrival = myReservation.ReturnDate,
                        });
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate = myReservation.DepartureDate;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ReturnDate = myReservation.ReturnDate;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.GeneralPaymentOption = myReservation.GeneralPaymentOption;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CreditOrDebitPaymentOption = myReservation.CreditOrDebitPaymentOption;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PNR = myReservation.PNR;
                        // The stored PNR replaces the entered one. The two can differ only in
                        // letter case because of the case-insensitive match above.
                        PNR = myReservation.PNR;

                        // Airport codes are compared in lower case and the first matching airport
                        // is used. A missing code simply leaves that side unset.
                        Airport departureAirport = response?.AirportList?.Where(a => a.AirportCode?.ToLower() == myReservation.DepartureAirport?.ToLower()).FirstOrDefault();
                        Airport arrivalAirport = response?.AirportList?.Where(a => a.AirportCode?.ToLower() == myReservation.ArrivalAirport?.ToLower()).FirstOrDefault();
                        if (departureAirport != null)
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport = new Airport(departureAirport, departureAirport.TextColor, departureAirport.FavoriteColor);
                        }
                        if (arrivalAirport != null)
                        {
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport = new Airport(arrivalAirport, arrivalAirport.TextColor, arrivalAirport.FavoriteColor);
                        }

                        // IsRoundTrip is only ever set to true here. For any other trip type it
                        // keeps whatever value it had before this call.
                        if (myReservation.TripType == DallaVex.Shared.TripType.RoundTrip)
                        {
                            IsRoundTrip = true;
                        }
                        // These availability flags are copied one to one from the matched
                        // reservation, with no checks of their own.
                        IsTicketed = myReservation.IsTicketed;
                        IsEligibleToUpgrade = myReservation.IsEligibleToUpgrade;
                        IsHoldOn = myReservation.IsHoldOn;
                        IsReadyToCheckIn = myReservation.IsReadyToCheckIn;
                        IsAddModifyAncillaryEnabled = myReservation.IsAddModifyAncillaryEnabled;
                        IsExchangeEnabled = myReservation.IsExchangeEnabled;
                        IsRefundEnabled = myReservation.IsRefundEnabled;
                        IsSeatSelectEnabled = myReservation.IsSeatSelectEnabled;
                        IsAddModifySeatEnabled = myReservation.IsAddModifySeatEnabled;
                        IsUpgradeAllowed = myReservation.IsUpgradeAllowed;
                        IsSeatBlockEnabled = myReservation.IsSeatBlockEnabled;

                        // Segment rows are built only when the itinerary store returns entries and
                        // the reservation has segments. Otherwise TripSummerySegmentList and its
                        // height keep their previous values. The filtered local list keeps only
                        // legs whose PNR matches, ignoring case.
                        var itineraryList = await itinerary.GetItinerariesAsync();
                        if (itineraryList?.Count > 0)
                        {
                            var itinerary = itineraryList.Where(a => a.PNR.ToLower() == PNR?.ToLower()).ToList();
                            if (myReservation.MyReservationSegmentList?.Count > 0)
                            {
                                // The list is recreated on each load, so calling the method again
                                // does not append duplicate rows.
                                TripSummerySegmentList = new ObservableCollection<TripSummerySegment>();
                                foreach (var segment in myReservation.MyReservationSegmentList)
                                {
                                    // These accumulators start empty for each segment and collect
                                    // the values of every itinerary leg matched to it below.
                                    string stopairports = string.Empty;
                                    string flightnumber = string.Empty;
                                    int numberOfstop = 0;
                                    TripSummerySegment = new TripSummerySegment();
                                    // The segment's departure date is marked as UTC without
                                    // converting the clock value. The invariant culture gives
                                    // English day and month abbreviations whatever the device
                                    // culture.
                                    var utc = DateTime.SpecifyKind(segment.DepartureDate, DateTimeKind.Utc);
                                    TripSummerySegment.DepartureDate = utc.ToString("ddd, dd MMM yyyy", CultureInfo.InvariantCulture);
                                    TripSummerySegment.DepartureAriport = segment.DepartureAirport;
                                    TripSummerySegment.ArrivalAriport = segment.ArrivalAirport;
                                    // A leg matches only when its IsoDepartureDateTimeTz equals
                                    // the segment's DepartureDate exactly. The first match
                                    // supplies the departure time and the last supplies the
                                    // arrival time, so a segment with connections spans from the
                                    // first leg's departure to the last leg's arrival.
                                    TripSummerySegment.DepartureTime = itinerary != null ? itinerary.Where(t => t.IsoDepartureDateTimeTz == segment.DepartureDate)?.FirstOrDefault()?.DepartureTime : null;
                                    TripSummerySegment.ArrivalTime = itinerary != null ? itinerary.Where(t => t.IsoDepartureDateTimeTz == segment.DepartureDate)?.LastOrDefault()?.ArrivalTime : null;
                                    var departureDateTimeHrMinute = itinerary != null ? itinerary.Where(t => t.IsoDepartureDateTimeTz == segment.DepartureDate)?.FirstOrDefault() : null;
                                    var arrivalDateTimeHrMinute = itinerary != null ? itinerary.Where(t => t.IsoDepartureDateTimeTz == segment.DepartureDate)?.LastOrDefault() : null;
                                    TripSummerySegment.RPHCount = segment.RPHCount.ToString();
                                    // In Ethiopian calendar mode, the date is first formatted from
                                    // the segment's own departure hour and minute. That date,
                                    // along with both times, is then overwritten from the first
                                    // and last matched legs' parsed dates and clock times, all in
                                    // AM/PM form.
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        var et = etCalenar.FormatDateTime(utc, segment.DepartureTime.Hour, segment.DepartureTime.Minute, EthiopianCalendarFormat.AMPM);
                                        TripSummerySegment.DepartureDate = et.Date;

                                        DateTime etd = DateTime.MinValue;
                                        // When parsing fails, TryParse sets etd to
                                        // DateTime.MinValue, and that value is still passed on
                                        // with only its kind changed to UTC. The arrival parse
                                        // below behaves the same way.
                                        DateTime.TryParse(departureDateTimeHrMinute.DepartureTimeHrMinute.Date, CultureInfo.InvariantCulture, DateTimeStyles.None, out etd);
                                        etd = DateTime.SpecifyKind(etd, DateTimeKind.Utc);

                                        DateTime eta = DateTime.MinValue;
                                        DateTime.TryParse(arrivalDateTimeHrMinute.ArrivalTimeHrMinute.Date, CultureInfo.InvariantCulture, DateTimeStyles.None, out eta);
                                        eta = DateTime.SpecifyKind(eta, DateTimeKind.Utc);

                                        var et1 = etCalenar.FormatDateTime(etd, departureDateTimeHrMinute.DepartureTimeHrMinute.Hour, departureDateTimeHrMinute.DepartureTimeHrMinute.Minute, EthiopianCalendarFormat.AMPM);
                                        TripSummerySegment.DepartureDate = et1.Date;
                                        TripSummerySegment.DepartureTime = et1.Time;
                                        var et2 = etCalenar.FormatDateTime(eta, arrivalDateTimeHrMinute.ArrivalTimeHrMinute.Hour, arrivalDateTimeHrMinute.ArrivalTimeHrMinute.Minute, EthiopianCalendarFormat.AMPM);
                                        TripSummerySegment.ArrivalTime = et2.Time;
                                    }
                                    var sharedCode = new SharedCode();
                                    // The absolute value is passed, so a negative stored duration
                                    // is shown with the same hours and minutes as a positive one.
                                    TripSummerySegment.TotalDuration = sharedCode.GetHoursAndMinutes(Math.Abs(segment.TotalDuration), true);
                                    // The same status text is assigned on every segment. It
                                    // depends only on IsTicketed, which was set from the
                                    // reservation before the loop.
                                    if (IsTicketed)
                                    {
                                        ReservationTicketingStatus = Resources.TicketHasBeenIssuedForThisBooking;
                                    }
                                    else
                                    {
                                        ReservationTicketingStatus = Resources.PleaseNoteThatThisBookingIsNotTicketed;
                                    }
                                    // Multi-city segments are shown as outbound. A segment flagged
                                    // as none of outbound, multi-city or inbound keeps the new
                                    // row's default direction.
                                    if (segment.IsOutbound || segment.IsMultiCity)
                                    {
                                        TripSummerySegment.FlightDirection = FlightDirection.Outbound;
                                        TripSummerySegment.IsOutbound = true;
                                    }
                                    else if (segment.IsInbound)
                                    {
                                        TripSummerySegment.FlightDirection = FlightDirection.Return;
                                        TripSummerySegment.IsOutbound = false;
                                    }
                                    // Legs are grouped here by the calendar day of
                                    // DepartureTimeHrMinute against the segment's DepartureTime.
                                    // This is a looser key than the exact timestamp used for the
                                    // times above, so every leg departing that day feeds this
                                    // segment's class, stops and flight numbers.
                                    var segmentReservations = itinerary.Where(a => a.DepartureTimeHrMinute?.Date == segment.DepartureTime?.Date).ToList();
                                    foreach (var reservation in segmentReservations)
                                    {
                                        if (reservation != null)
                                        {
                                            // Each leg overwrites the booking class, so the last
                                            // leg's brand wins. Labels containing "business" or
                                            // "economy" in any letter case are replaced by the
                                            // localized resource, and any other label is shown as
                                            // stored.
                                            TripSummerySegment.BookingClass = reservation.BrandCategory;
                                            if (!string.IsNullOrEmpty(TripSummerySegment.BookingClass))
                                            {
                                                if(TripSummerySegment.BookingClass.ContainsNoCase("business"))
                                                {
                                                    TripSummerySegment.BookingClass = Resources.Business;
                                                }
                                                else if(TripSummerySegment.BookingClass.ContainsNoCase("economy"))
                                                {
                                                    TripSummerySegment.BookingClass = Resources.Economy;
                                                }
                                            }
                                            // Stops add up across legs, and a leg with no stop
                                            // count but with stop airports counts as one. For
                                            // example, a leg with count 1 plus a leg with count 0
                                            // and stop airports listed gives 2.
                                            if(reservation.StopQuantitiy > 0)
                                            {
                                                numberOfstop += reservation.StopQuantitiy;
                                            }else if(!string.IsNullOrEmpty(reservation.StopAirports))
                                            {
                                                numberOfstop += 1;
                                            }
                                            // Stop airport strings from the legs are joined with
                                            // commas, with no comma before the first one.
                                            if (!string.IsNullOrEmpty(reservation.StopAirports))
                                            {
                                                if (!string.IsNullOrEmpty(stopairports))
                                                {
                                                    stopairports += "," + reservation.StopAirports;
                                                }
                                                else
                                                {
                                                    stopairports += reservation.StopAirports;
                                                }
                                            }

                                            // Each leg contributes its marketing airline code, or
                                            // the operating airline code when the marketing code
                                            // is empty, followed by the flight number. Legs are
                                            // comma-separated, giving for example "XX123,XX456".
                                            if (!string.IsNullOrEmpty(flightnumber))
                                            {
                                                flightnumber += "," + (string.IsNullOrEmpty(reservation.MarketingAirline) ? reservation?.OperatingAirline : reservation?.MarketingAirline) + reservation.FlightNumber;
                                            }
                                            else
                                            {
                                                flightnumber += (string.IsNullOrEmpty(reservation.MarketingAirline) ? reservation?.OperatingAirline : reservation?.MarketingAirline) + reservation.FlightNumber;
                                            }
                                        }
                                    }
                                    // The " - " prefix is added only when there are stop airports,
                                    // so a nonstop row shows an empty StopAirport instead of a
                                    // dangling dash.
                                    if (!string.IsNullOrEmpty(stopairports))
                                    {
                                        stopairports = " - " + stopairports;
                                    }

                                    TripSummerySegment.StopAirport = stopairports;
                                    TripSummerySegment.StopQuantitiy = numberOfstop;
                                    TripSummerySegment.FlightNumber = flightnumber;
                                    // A count of 1 gives "1 " plus Resources.Stop, a count of 3
                                    // gives "3 " plus Resources.Stops, and 0 gives
                                    // Resources.Nonstop.
                                    if (TripSummerySegment.StopQuantitiy == 1)
                                    {
                                        TripSummerySegment.Stop = TripSummerySegment.StopQuantitiy + " " + Resources.Stop;
                                    }
                                    else if (TripSummerySegment.StopQuantitiy > 1)
                                    {
                                        TripSummerySegment.Stop = TripSummerySegment.StopQuantitiy + " " + Resources.Stops;
                                    }
                                    else
                                    {
                                        TripSummerySegment.Stop = Resources.Nonstop;
                                    }
                                    // Whether ticketed or not, only the first row added receives
                                    // the status text and IsFirstRow. Clearing isFirstRow keeps
                                    // later segments from repeating the banner.
                                    if (IsTicketed)
                                    {
                                        if (isFirstRow)
                                        {
                                            TripSummerySegment.ReservationTicketingStatus = ReservationTicketingStatus;
                                            TripSummerySegment.IsFirstRow = true;
                                            isFirstRow = false;
                                        }
                                    }
                                    else
                                    {
                                        if (isFirstRow)
                                        {
                                            TripSummerySegment.ReservationTicketingStatus = ReservationTicketingStatus;
                                            TripSummerySegment.IsFirstRow = true;
                                            isFirstRow = false;
                                        }
                                    }
                                    TripSummerySegment.PNR = myReservation.PNR;
                                    // The language setting is compared with the enum member's
                                    // name, so the row's icon is turned by -180 only when the
                                    // setting string is exactly "ar".
                                    if (Settings.Current?.Language == System.Enum.GetName(typeof(Language), Language.ar))
                                    {
                                        TripSummerySegment.IconRotation = -180;
                                    }
                                    TripSummerySegmentList.Add(TripSummerySegment);
                                }

                                // Row height is 160 per row on Android and 150 elsewhere. For
                                // example, three segments give 480 or 450.
                                if (Device.RuntimePlatform == "Android")
                                {
                                    TripSummerySegmentListHeight = TripSummerySegmentList.Count * 160;
                                }
                                else
                                {
                                    TripSummerySegmentListHeight = TripSummerySegmentList.Count * 150;
                                }
                            }
                        }

                        // Only the first price record whose PNR matches, ignoring case, is used.
                        // With no match, the price properties keep their previous values.
                        var bookingPriceList = await bookingPrice.GetBookingPriceAsync();
                        if (bookingPriceList?.Count > 0)
                        {
                            var bookingPriceData = bookingPriceList.Where(a => a.PNR.ToLower() == PNR?.ToLower()).ToList().FirstOrDefault();
                            if (bookingPriceData != null)
                            {
                                // The "{0:n0}" format adds group separators and rounds to no
                                // decimals in the current culture. For example, 12345.6 becomes
                                // "12,346" under an English culture.
                                TotalPrice = string.Format("{0:n0}", bookingPriceData.TotalPrice);
                                TotalPriceCurrency = bookingPriceData.TotalPriceCurrency;
                                TotalBaseFare = string.Format("{0:n0}", bookingPriceData.TotalBaseFare);
                                TotalBaseFareCurrency = bookingPriceData.TotalBaseFareCurrency;
                                TaxFeesAndCharger = string.Format("{0:n0}", bookingPriceData.TaxFeesAndCharger);
                                TaxFeesAndChargerCurrency = bookingPriceData.TaxFeesAndChargerCurrency;
                                TotalAncillaryPrice = string.Format("{0:n0}", bookingPriceData.TotalAncillaryPrice);
                                // Ancillary and seat totals get formatted amounts, but this method
                                // sets no currency for them.
                                TotalSeatPrice = string.Format("{0:n0}", bookingPriceData.TotalSeatsPrice);
                            }
                        }
                    }
                }
                // This runs even when no reservation matched. At 185 per entry, the single summary
                // entry built above gives a height of 185.
                PassengerDetailsListViewHeight = PassengersDetails.Count * 185;
            }
            catch (Exception exception)
            {
                //Logger
                Utility.ErrorLog(exception, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
