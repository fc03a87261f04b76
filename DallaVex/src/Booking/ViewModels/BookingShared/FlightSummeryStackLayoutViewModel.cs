/*
 * Builds a FlightInfo summary of the currently selected flights from the shared
 * BookingGlobalVariables instance, and appends one FlightSummeryTemplate row per multi-city leg to
 * the StackLayout it is given. One-way and round-trip selections fill the returned FlightInfo
 * directly from the first and second entries of SelectedFlightList. Multi-city selections build a
 * FlightInfo per itinerary part and copy the first leg's values into the returned object. For
 * award bookings the method also writes AwardTotal and CashTotal back onto the shared details.
 * Exchange flights then get a total to charge and an original cost. Any exception ends the work
 * early and returns whatever was filled so far.
 */
using System;
using System.Globalization;
using System.Linq;
using DallaVex.Booking;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking.ViewModels.BookingShared
{
    /// <summary>
    /// Holds no state; all data comes from the shared booking details and Settings.Current, and
    /// results go to the returned object, the passed layout and the shared details.
    /// </summary>
    public class FlightSummeryStackLayoutViewModel
    {
        /// <summary>
        /// Only the multi-city path touches flightSummeryStackLayout, and it only appends children
        /// without removing existing ones, so calling this twice on the same layout adds the rows
        /// again.
        /// </summary>
        public static FlightInfo FlightSummery(StackLayout flightSummeryStackLayout)
        {
            var viewModel = new FlightInfo();
            // One formatter serves every Ethiopian-calendar conversion in this call.
            var formatter = new EthiopianCalendarFormatter();
            // The hud is disposed when the block exits, including through the return at its end.
            using (var hud = new HUD())
            {

                try
                {
                    // With no selected details, every display field is skipped, but the
                    // IsExchangeFlight check further down still reads the null details, throws,
                    // and the outer catch returns an empty FlightInfo.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null)
                    {
                        viewModel.IsExchangeFlight = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight;
                        // A null or empty SelectedFlightList skips all route and date fields, but
                        // the exchange-flight totals below are still computed.
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList?.Count > 0)
                        {
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
                            {
                                // Airport codes come from the whole trip's departure and arrival
                                // airports, not from the flight entries.
                                viewModel.DepartureAriport = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.DepartureAirport?.AirportCode;
                                viewModel.ArrivalAriport = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.ArrivalAirport?.AirportCode;
                                // The first flight gives a culture-formatted day and month plus
                                // 24-hour invariant times, for example a departure at 08:05 and an
                                // arrival at 11:40 give "<day> 08:05 - 11:40". The date pattern
                                // ends in a space and the format string adds another, so two
                                // spaces come before the time.
                                viewModel.DepartureDateTime = string.Format("{0} {1} - {2}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure.ToString("ddd, dd MMM ", Resources.Culture),
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure.ToString("HH:mm", CultureInfo.InvariantCulture),
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].arrival.ToString("HH:mm", CultureInfo.InvariantCulture));
                                // When the setting is on, this replaces the Gregorian string built
                                // just above. The formatter takes the DateTime with its hour and
                                // minute passed separately and returns separate Date and Time
                                // parts.
                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    var departureYearFormat = formatter.FormatDateTime(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure.Hour, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure.Minute, EthiopianCalendarFormat.THEE_DD_BEFER_DD_DD_THE_HD_CLTD);
                                    var arrivalYearFormat = formatter.FormatDateTime(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].arrival, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].arrival.Hour, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].arrival.Minute, EthiopianCalendarFormat.THEE_DD_BEFER_DD_DD_THE_HD_CLTD);

                                    viewModel.DepartureDateTime = $"{departureYearFormat.Date} {departureYearFormat.Time} - {arrivalYearFormat.Time}";
                                }
                                // Only non-exchange flights take their displayed cost from
                                // TotalPrice here; for exchange flights CashTotalCost is set from
                                // OrginalTotalPrice near the end of the method.
                                if (!viewModel.IsExchangeFlight && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?.Count > 0 && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives[0]?.Count > 0)
                                {
                                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?[0]?[0] != null)
                                    {
                                        var priceCurrency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].currency;
                                        // A first price entry in "FFCURRENCY" marks an award
                                        // price: its label becomes Resources.Miles and the first
                                        // two entries are split into the shared AwardTotal and
                                        // CashTotal.
                                        if (priceCurrency == "FFCURRENCY")
                                        {
                                            priceCurrency = Resources.Miles;
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal = new AwardTotal();
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal = new CashTotal();
                                            // The cast truncates the award amount, while the
                                            // displayed CashTotalCost below rounds the same amount
                                            // up. For example, 25000.6 is stored as 25000 and
                                            // shown as "25,001".
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount = (int)BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount;
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.currency = "FFCURRENCY";
                                            // This reads a second price entry. If only one exists,
                                            // the index throws, the outer catch returns, and
                                            // CashTotalCost stays unset.
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][1].amount;
                                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][1].currency;
                                            // The second entry is shown as "<currency> <amount>",
                                            // rounded up and grouped with invariant commas. For
                                            // example, 1234.2 is shown as "1,235".
                                            viewModel.AdditonalToBePaidAwardBooking = $"{BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][1].currency} {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][1].amount))}";

                                        }


                                        // This runs for cash and award prices alike; for an award
                                        // price the label is Resources.Miles.
                                        viewModel.CashTotalCost = $"{priceCurrency} {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount))}";
                                    }
                                }
                                // The second selected flight is treated as the return leg only for
                                // a RoundTrip that has at least two entries; a RoundTrip with a
                                // single entry falls to the one-way flags.
                                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.RoundTrip && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.Count > 1)
                                {

                                    viewModel.IsRoundTripWay = true;
                                    viewModel.IsOneWay = false;
                                    // The return leg is built the same way as the outbound string,
                                    // from SelectedFlightList[1].
                                    viewModel.ArrivalDateTime = string.Format("{0} {1} - {2}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].departure.ToString("ddd, dd MMM ", Resources.Culture),
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].departure.ToString("HH:mm", CultureInfo.InvariantCulture),
                                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].arrival.ToString("HH:mm", CultureInfo.InvariantCulture));
                                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                    {
                                        var departureYearFormat = formatter.FormatDateTime(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].departure, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].departure.Hour, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].departure.Minute, EthiopianCalendarFormat.THEE_DD_BEFER_DD_DD_THE_HD_CLTD);
                                        var arrivalYearFormat = formatter.FormatDateTime(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].arrival, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].arrival.Hour, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[1].arrival.Minute, EthiopianCalendarFormat.THEE_DD_BEFER_DD_DD_THE_HD_CLTD);

                                        // The Ethiopian-calendar text replaces the Gregorian
                                        // return string, as it does for the outbound leg.
                                        viewModel.ArrivalDateTime = $"{departureYearFormat.Date} {departureYearFormat.Time} - {arrivalYearFormat.Time}";
                                    }

                                }
                                else
                                {
                                    viewModel.IsRoundTripWay = false;
                                    viewModel.IsOneWay = true;
                                }
                                // AwardBooking is read from the shared details here, separately
                                // from the currency test above.
                                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking == true)
                                {
                                    viewModel.IsAwardSearch = true;
                                    // For exchange flights the AwardTotal and CashTotal writes
                                    // above do not run in this call, so these values are used only
                                    // when they are already present on the shared details.
                                    if (viewModel.IsExchangeFlight && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal != null)
                                    {


                                        // Inside this branch AwardBooking is true, so the label is
                                        // always Resources.Miles. The amount is grouped with the
                                        // current culture's separator, because no culture is
                                        // passed.
                                        viewModel.MilesTotalCost = $"{(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking ? Resources.Miles : BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.currency)} {string.Format("{0:n0}", BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount)}";
                                        string cashTotalCurrency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.currency;
                                        // A cash total that is itself in "FFCURRENCY" is labelled
                                        // as miles as well.
                                        if (cashTotalCurrency == "FFCURRENCY")
                                        {
                                            cashTotalCurrency = Resources.Miles;
                                        }
                                        // This overwrites any CashTotalCost set from TotalPrice
                                        // earlier in the method.
                                        viewModel.CashTotalCost = $"{cashTotalCurrency} {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount))}";
                                    }
                                }
                                else
                                {
                                    // For non-award bookings no miles or additional-payment text
                                    // is produced.
                                    viewModel.IsAwardSearch = false;
                                }
                               
                            }
                            else
                            {
                                // In a multi-city trip, each selected flight may hold several
                                // itinerary parts, and every part with segments becomes its own
                                // row.
                                viewModel.IsMultiCity = true;
                                // One FlightInfo is created per part and is kept only long enough
                                // to copy the first leg into viewModel.
                                FlightInfo flightInfoMulticity = null;
                                foreach (var itineraries in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList)
                                {
                                    // Null entries in SelectedFlightList are skipped.
                                    if (itineraries != null)
                                    {
                                        // A leg chosen on its own carries its one part in itineraryPart.
                                        foreach (var itineraryPartList in itineraries.itineraryParts ?? new System.Collections.Generic.List<ItineraryPartResponse> { itineraries.itineraryPart })
                                        {
                                            // A fresh object is created for every part, so each
                                            // template gets its own data.
                                            flightInfoMulticity = new FlightInfo();
                                            // Parts without segments produce no row and are never
                                            // copied into viewModel.
                                            if (itineraryPartList?.segments != null && itineraryPartList.segments.Count > 0)
                                            {
                                                // Airports are set only when the flight has an
                                                // itineraryParts list. A part that came from the
                                                // single itineraryPart keeps null airports.
                                                if (itineraries.itineraryParts?.Count>0)
                                                {
                                                    // The leg runs from the first segment's origin to
                                                    // the last segment's destination, so connecting
                                                    // segments collapse into one row.
                                                    flightInfoMulticity.DepartureAriport = itineraryPartList?.segments[0].origin;
                                                    flightInfoMulticity.ArrivalAriport = itineraryPartList?.segments?.LastOrDefault()?.destination;
                                                }
                                                // Multi-city rows include the year and split date
                                                // and time with " - ", using the first segment's
                                                // departure and the last segment's arrival.
                                                flightInfoMulticity.DepartureDateTime = string.Format("{0} - {1}", itineraryPartList?.segments?.FirstOrDefault()?.departure.ToString("ddd, dd MMM yyyy", Resources.Culture),
                                                itineraryPartList?.segments?.FirstOrDefault()?.departure.ToString("HH:mm", CultureInfo.InvariantCulture));
                                                flightInfoMulticity.ArrivalDateTime = string.Format("{0} - {1}", itineraryPartList?.segments?.LastOrDefault()?.arrival.ToString("ddd, dd MMM yyyy", Resources.Culture),
                                                itineraryPartList?.segments?.LastOrDefault()?.arrival.ToString("HH:mm", CultureInfo.InvariantCulture));
                                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                                {
                                                    // This uses the CONCISE format, unlike the format
                                                    // used for the one-way and round-trip strings.
                                                    var departureYearFormat = formatter.FormatDateTime(itineraryPartList.segments.FirstOrDefault().departure, itineraryPartList.segments.FirstOrDefault().departure.Hour, itineraryPartList.segments.FirstOrDefault().departure.Minute, EthiopianCalendarFormat.CONCISE);
                                                    var arrivalYearFormat = formatter.FormatDateTime(itineraryPartList.segments.LastOrDefault().arrival, itineraryPartList.segments.LastOrDefault().arrival.Hour, itineraryPartList.segments.LastOrDefault().arrival.Minute, EthiopianCalendarFormat.CONCISE);
                                                    flightInfoMulticity.DepartureDateTime = $"{departureYearFormat.Date} - {departureYearFormat.Time}";
                                                    flightInfoMulticity.ArrivalDateTime = $"{arrivalYearFormat.Date} - {arrivalYearFormat.Time}";

                                                }
                                                // A leg's own price comes from the first brand
                                                // offer's first price entry and is rounded up the
                                                // same way as the trip total.
                                                if (itineraries.brandOffers?.Count > 0)
                                                {
                                                    if (itineraries.brandOffers[0].total.alternatives?.Count > 0)
                                                    {
                                                        if (itineraries.brandOffers[0].total.alternatives[0]?.Count > 0)
                                                        {
                                                            var priceCurrency = itineraries.brandOffers[0].total.alternatives[0][0].currency;
                                                            if (priceCurrency == "FFCURRENCY")
                                                            {
                                                                priceCurrency = Resources.Miles;
                                                            }

                                                            flightInfoMulticity.CashTotalCost = $"{priceCurrency} {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(itineraries.brandOffers[0].total.alternatives[0][0].amount))}";
                                                        }
                                                    }
                                                }

                                                // Each row is flagged as a one-way multi-city leg
                                                // for the template.
                                                flightInfoMulticity.IsOneWay = true;
                                                flightInfoMulticity.IsRoundTripWay = false;
                                                flightInfoMulticity.IsMultiCity = true;
                                                // The template is added to the layout before the
                                                // first-leg check, so every leg with segments gets a
                                                // row.
                                                flightSummeryStackLayout.Children.Add(new FlightSummeryTemplate(flightInfoMulticity, false));
                                                // The first part of the first selected flight, or
                                                // its single itineraryPart, identifies the leg whose
                                                // values also become the top-level summary.
                                                if (itineraryPartList == (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.FirstOrDefault().itineraryParts?.FirstOrDefault() ?? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList.FirstOrDefault().itineraryPart))
                                                {
                                                    viewModel.DepartureAriport = flightInfoMulticity.DepartureAriport;
                                                    viewModel.ArrivalAriport = flightInfoMulticity.ArrivalAriport;
                                                    viewModel.DepartureDateTime =flightInfoMulticity.DepartureDateTime;
                                                    viewModel.ArrivalDateTime = flightInfoMulticity.ArrivalDateTime;
                                                    viewModel.IsOneWay = true;
                                                    viewModel.IsRoundTripWay = false;
                                                    viewModel.IsMultiCity = true;
                                                    // The trip-wide total is set only on the first leg
                                                    // and only for non-exchange flights.
                                                    if (!viewModel.IsExchangeFlight && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?.Count>0)
                                                    {
                                                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0]?.Count > 0 && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0] != null)
                                                        {
                                                            // Here the split into AwardTotal and CashTotal
                                                            // follows the AwardBooking flag rather than an
                                                            // "FFCURRENCY" currency. It reads a second price
                                                            // entry, which throws to the outer catch if it is
                                                            // missing.
                                                            if(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                                                            {
                                                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal = new AwardTotal();
                                                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal = new CashTotal();
                                                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.amount = (int)BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount;
                                                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardTotal.currency = "FFCURRENCY";
                                                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.amount = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][1].amount;
                                                                BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.CashTotal.currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][1].currency;
                                                            }
                                                            // The label is still switched to miles by currency,
                                                            // independently of the flag above.
                                                            var priceCurrency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].currency;
                                                            if (priceCurrency == "FFCURRENCY")
                                                            {
                                                                priceCurrency = Resources.Miles;
                                                            }

                                                            viewModel.CashTotalCost = $"{priceCurrency} {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount))}";
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                // This inner try keeps a failure here from reaching the outer
                                // catch. If TotalPrice is null or has fewer than two entries,
                                // IsAwardSearch stays true, AdditonalToBePaidAwardBooking stays
                                // unset, and the exchange totals below still run.
                                try
                                {
                                    if (viewModel != null && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking == true)
                                        {
                                        viewModel.IsAwardSearch = true;
                                        // The second price entry is shown as the extra amount
                                        // payable, rounded up with invariant grouping.
                                        viewModel.AdditonalToBePaidAwardBooking = $"{BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][1].currency} {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][1].amount))}";
                                        }
                                    
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                    }
                    // SelectedFullFlightDetails is dereferenced here without a null check, so a
                    // null value leads to the outer catch.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        // If no price is found below, currency stays null and the result is " 0",
                        // because null concatenates as empty.
                        double total = 0;string currency=null;
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice != null)
                        {
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice?.alternatives?.Count > 0)
                            {
                                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0]?.Count > 0 && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0] != null)
                                {
                                    // The first price entry of TotalPrice is the preferred source
                                    // of the amount to charge.
                                    total = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].amount;
                                    currency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TotalPrice.alternatives[0][0].currency;
                                }
                            }
                        }
                        // The product breakdowns are summed only when that amount is below 1, for
                        // example 0. Breakdowns of 120.4 and 30.2 give a total of 150.6, which is
                        // shown as 151.
                        if(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns?.Count>0 && total<1)
                        {
                            foreach (var item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ProductBreakdowns)
                            {
                                if (item.total?.alternatives?.Count>0)
                                {
                                    if (item.total.alternatives[0]?.Count > 0 && item.total.alternatives[0][0]!=null)
                                    {
                                        // The currency ends up as that of the last breakdown with
                                        // a price entry; the amounts are added whatever their
                                        // currency.
                                        total += item.total.alternatives[0][0].amount;
                                        currency = item.total.alternatives[0][0].currency;
                                    }
                                }
                            }
                        }
                        
                        // The total is rounded up and formatted with invariant comma grouping, for
                        // example 1500.1 becomes "1,501".
                        viewModel.TotalToBeCharged = currency + " " + string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(total));
                    }
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsExchangeFlight)
                    {
                        // For exchange flights the displayed cost is the original booking's price,
                        // which replaces any CashTotalCost set earlier in this call.
                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.OrginalTotalPrice?.alternatives?.Count > 0)
                        {
                            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice.alternatives[0]?.Count > 0 && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice.alternatives[0][0] != null)
                            {
                                var priceCurrency = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice.alternatives[0][0].currency;
                                if (priceCurrency == "FFCURRENCY")
                                {
                                    priceCurrency = Resources.Miles;
                                }
                                // The amount is rounded up, and an "FFCURRENCY" price is labelled
                                // as miles, the same as the other totals.
                                viewModel.CashTotalCost = $"{priceCurrency} {string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.OrginalTotalPrice.alternatives[0][0].amount))}";
                            }
                        }
                    }
                }
                catch { }
                // Because this return is inside the using block, the hud is disposed after the
                // result is returned, and the caller always receives a FlightInfo, filled or not.
                return viewModel;
            }
        }
    }
}
