/*
 * Fetches a stored booking by PNR and last name and turns its price breakdown into trip-summary
 * display data: a headline total, passenger names grouped by type, and ordered FareBreakDown rows.
 * The class is partial, so the service, PNR, LastName, passenger counts and label fields are
 * shared with its other parts. The first price alternative sets TotalPrice, and passengers are
 * sorted into ADT, CHD and INF groups. The sub-elements are then walked by label into locals, and
 * at the end these are written out as rows in a fixed order. Tax groups go through
 * PrepareTaxAndSurchanrgeListForTripSummery.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using DallaVex.Shared;
using Fusillade;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {
        /// <summary>
        /// Loads the booking by PNR and last name and rebuilds the summary properties: TotalPrice,
        /// PassengersList and the TotalFareBreakDown rows. It is async void, so callers cannot
        /// await it or see its exceptions. Every exception is caught and logged here, and a failure
        /// leaves earlier properties partly filled.
        /// </summary>
        async void ExecuteGetSummary(RegistrationInfo userInfo)
        {
            // The outer catch only sees failures from the service call and the HUD. Errors while
            // building rows are caught by the inner handler further down, which logs them too.
            try
            {
                // The HUD is disposed when the using block ends, even after an exception, so the
                // progress indicator is always dismissed.
                using (HUD hud = new HUD())
                {
                    // The summary comes from the seat-initialization call with MTOType.REEMP. The
                    // bearer header is a fixed string that is passed as it stands.
                    var getSummaryResult = await myReservationService.PostSeatInitialization(Priority.UserInitiated, new InitializeSeatsMTORequest() { PNR = PNR, MTOType = MTOType.REEMP, LastName = LastName }, "Bearer OAUTH-TOKEN");
                    // A null result and a result without a pnr both show the same
                    // ResponseDateIsNull toast, from two separate else branches.
                    if (getSummaryResult != null)
                    {
                        // Everything below reads from this pnr. A response without it shows a
                        // toast and leaves every summary property as it was, including TotalPrice
                        // and TotalFareBreakDown.
                        if (getSummaryResult?.pnr != null)
                        {
                            // This inner catch logs and stops the rest of the build. Anything
                            // added to TotalFareBreakDown before the throw stays in the list.
                            try
                            {
                                // Only the first alternative's first price is read, both here and
                                // everywhere below. Other alternatives or prices are ignored.
                                if (getSummaryResult != null && getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives?.Count > 0 && getSummaryResult != null && getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives[0]?.Count > 0)
                                {
                                    // A null first price leaves TotalPrice and TotalPriceCurrency
                                    // holding their previous values.
                                    if (getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives[0][0] != null)
                                    {
                                        // The amount is rounded up before the cast to int, so
                                        // 1234.2 shows as "1,235". The invariant culture always
                                        // puts a comma between thousands.
                                        TotalPrice = string.Format(CultureInfo.InvariantCulture, "{0:n0}", ((int)Math.Ceiling(getSummaryResult.pnr.priceBreakdown.price.alternatives[0][0].amount)));
                                        // The currency comparison ignores case. When it matches
                                        // the frequent-flyer currency, the localized miles label
                                        // replaces the currency code.
                                        if (string.Equals(getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives[0][0].currency, Keys.FFcurrency, StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Keys.FFcurrency marks a booking priced in miles. The
                                            // same swap to Resources.Miles is repeated for every
                                            // currency read below, section by section.
                                            TotalPriceCurrency = Resources.Miles;
                                        }
                                        else
                                            TotalPriceCurrency = getSummaryResult.pnr.priceBreakdown.price.alternatives[0][0].currency;

                                    }
                                }
                                // The passenger list is replaced on every call, not appended to,
                                // so old passengers never stay after a reload.
                                PassengersList = new ObservableCollection<PassList>();
                                // Each passenger type gets its own temporary collection, so
                                // passengers stay in service order inside each group before being
                                // wrapped in PassList.
                                ObservableCollection<PassDetails> adultPassengerName = new ObservableCollection<PassDetails>();
                                ObservableCollection<PassDetails> childPassengerName = new ObservableCollection<PassDetails>();
                                ObservableCollection<PassDetails> infantPassengerName = new ObservableCollection<PassDetails>();
                                // A null passengers list gives an empty PassengersList. That later
                                // suppresses every passenger name row, while the other sections
                                // still appear.
                                if (getSummaryResult?.pnr?.passengers != null)
                                {
                                    foreach (var item in getSummaryResult?.pnr?.passengers)
                                    {
                                        // Null entries in the passenger array are passed over
                                        // without affecting the passengers around them.
                                        if (item != null)
                                        {
                                            // Passengers missing a first or last name are skipped,
                                            // so they appear in neither the name rows nor the
                                            // group counts.
                                            if (item.passengerDetails?.firstName != null && item != null)
                                            {
                                                if (item.passengerDetails?.lastName != null)
                                                {
                                                    // passengerInfo and its type are used without null
                                                    // checks. A null there throws, and the inner catch
                                                    // ends the whole breakdown. Types other than ADT,
                                                    // CHD and INF are dropped.
                                                    if (item.passengerInfo.type.Equals("ADT", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        adultPassengerName.Add(new PassDetails() { FirstName = item.passengerDetails.firstName, LastName = item.passengerDetails.lastName });
                                                    }
                                                    else if (item.passengerInfo.type.Equals("CHD", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        childPassengerName.Add(new PassDetails() { FirstName = item.passengerDetails.firstName, LastName = item.passengerDetails.lastName });
                                                    }
                                                    else if (item.passengerInfo.type.Equals("INF", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        infantPassengerName.Add(new PassDetails() { FirstName = item.passengerDetails.firstName, LastName = item.passengerDetails.lastName });
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Groups are added in a fixed order (adults, children, infants),
                                // and empty groups are left out. The breakdown header rows later
                                // follow this same order.
                                if (adultPassengerName.Count > 0)
                                {
                                    PassengersList.Add(new PassList() { passDetails = adultPassengerName, PassType = "ADT" });
                                }
                                // The child group exists only when at least one named child
                                // passenger was read. Its header row further down therefore
                                // depends on names, not on the child count from the tax elements.
                                if (childPassengerName.Count > 0)
                                {
                                    PassengersList.Add(new PassList() { passDetails = childPassengerName, PassType = "CHD" });
                                }
                                if (infantPassengerName.Count > 0)
                                {
                                    PassengersList.Add(new PassList() { passDetails = infantPassengerName, PassType = "INF" });
                                }
                                // subElements is dereferenced before Count with no null check. If
                                // priceBreakdown exists but subElements is null, this throws into
                                // the inner catch. When the count is zero, no breakdown is built,
                                // and TotalFareBreakDown keeps its previous contents.
                                if (getSummaryResult?.pnr?.priceBreakdown?.subElements.Count > 0)
                                {
                                    // The surcharges hold amounts that were already rounded up to
                                    // whole numbers. Taxes and surcharges are netted against each
                                    // other below.
                                    double totalBaseFare = 0.0, totalTaxes = 0.0, totalTaxesForAdult = 0.0, totalTaxesForChild = 0.0, totalTaxesForInfant = 0.0, surchargeForAdult = 0.0, surchargeForChild = 0.0, surchargeForInfant = 0.0;
                                    // Every total starts at zero and every currency starts empty.
                                    // A label missing from the response therefore contributes
                                    // neither an amount nor a row, and its header test below
                                    // fails.
                                    double totalFareBreakDownAmount = 0.0;
                                    string totalFareCurrency = string.Empty;
                                    // Each priced section keeps its own currency string. The Base
                                    // Fare, Taxes, Ancillaries, Reserve Seat and Total rows each
                                    // show the currency read for that section, and only the base
                                    // fare currency is published as a property.
                                    string currency = string.Empty;
                                    string taxesCurrency = string.Empty;
                                    double ancillariesTotal = 0.0;
                                    string ancillariesCurrency = string.Empty;
                                    string reserveSeatCurrency = string.Empty;
                                    double reserveSeatsTotal = 0.0;
                                    // totalFareBreakDown
                                    TotalFareBreakDown = new ObservableCollection<FareBreakDown>();
                                    // The ...TaxInfo lists collect surcharge ("(YR)") items, and
                                    // the ...TaxOutput lists collect all other tax items. The
                                    // names do not follow that split.
                                    List<TaxBreakDown> adultsTaxInfo = new List<TaxBreakDown>();
                                    List<TaxBreakDown> childTaxInfo = new List<TaxBreakDown>();
                                    List<TaxBreakDown> infantTaxInfo = new List<TaxBreakDown>();
                                    List<TaxBreakDown> adultTaxOutput = new List<TaxBreakDown>();
                                    List<TaxBreakDown> childTaxOutput = new List<TaxBreakDown>();
                                    List<TaxBreakDown> infantTaxOutput = new List<TaxBreakDown>();
                                    // Seat and ancillary items are first held as formatted
                                    // MyTripDetails entries. They become FareBreakDown rows only
                                    // after the loop, under their own headers.
                                    List<MyTripDetails> seatList = new List<MyTripDetails>();
                                    List<MyTripDetails> ancillartList = new List<MyTripDetails>();
                                    // This block reads the booking's first price again for the
                                    // Total row. TotalPrice above and totalFareBreakDownAmount
                                    // therefore come from the same amount.
                                    if (getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives != null)
                                    {
                                        if (getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives?.Count > 0)
                                        {
                                            if (getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives[0].Count > 0)
                                            {
                                                if (getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives?[0]?[0] != null)
                                                {
                                                    // amount is compared with null, but the value is
                                                    // used directly when it is present, so a missing
                                                    // first price yields 0 and the Total row is skipped.
                                                    totalFareBreakDownAmount = (getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives?[0]?[0]?.amount != null) ? getSummaryResult.pnr.priceBreakdown.price.alternatives[0][0].amount : 0;
                                                    // Unlike the headline, a null currency here leaves
                                                    // totalFareCurrency null. The Total row then ends in
                                                    // a trailing space.
                                                    if (string.Equals(getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives[0][0].currency, Keys.FFcurrency, StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        totalFareCurrency = Resources.Miles;
                                                    }
                                                    else
                                                        totalFareCurrency = getSummaryResult?.pnr?.priceBreakdown?.price?.alternatives[0]?[0]?.currency;
                                                }
                                            }
                                        }
                                    }
                                    // Each label fills its own locals, and all rows are emitted
                                    // after the loop. The order of different labels in the
                                    // response therefore does not change the order of the rows.
                                    if (getSummaryResult?.pnr?.priceBreakdown?.subElements != null)
                                    {
                                        // The sub-elements are matched by label, with case
                                        // ignored. If a label appears more than once, the last one
                                        // overwrites totals and currencies, and the seat and
                                        // ancillary lists are rebuilt from scratch.
                                        foreach (var passSumm in getSummaryResult?.pnr?.priceBreakdown?.subElements)
                                        {
                                            // extract total passenger fare
                                            if (string.Equals(passSumm?.label, "farePrice", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // The fare price follows the same rule as the
                                                // headline total: only the first price of the first
                                                // alternative counts.
                                                if (passSumm?.price?.alternatives?.Count > 0)
                                                {
                                                    // alternatives[0] is indexed without a
                                                    // null-conditional, so a null first alternative
                                                    // throws here.
                                                    if (passSumm?.price?.alternatives[0].Count > 0)
                                                    {
                                                        if (passSumm?.price?.alternatives?[0]?[0] != null)
                                                        {
                                                            // For example, a farePrice of 1000.5 in ETB sets
                                                            // totalBaseFare to 1000.5 and currency to ETB.
                                                            // Rounding up to 1,001 happens only when
                                                            // TotalBaseFare and the Base Fare row are written.
                                                            totalBaseFare = (passSumm?.price?.alternatives?[0]?[0]?.amount != null) ? passSumm.price.alternatives[0][0].amount : 0;
                                                            if (string.Equals(passSumm?.price?.alternatives?[0]?[0]?.currency, Keys.FFcurrency, StringComparison.OrdinalIgnoreCase))
                                                            {
                                                                currency = Resources.Miles;
                                                            }
                                                            else
                                                                currency = passSumm?.price?.alternatives?[0]?[0]?.currency != null ? passSumm.price.alternatives[0][0].currency : string.Empty;
                                                        }
                                                    }
                                                }
                                            }
                                            //extract total taxes
                                            if (string.Equals(passSumm?.label, "taxesPrice", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // extract total Taxes
                                                if (passSumm?.price?.alternatives?.Count > 0)
                                                {
                                                    if (passSumm?.price?.alternatives[0].Count > 0)
                                                    {
                                                        if (passSumm?.price?.alternatives?[0]?[0] != null)
                                                        {
                                                            // taxesCurrency is also used for the per-type tax
                                                            // groups and the Surcharges row, so one currency
                                                            // stands for every tax-related amount shown.
                                                            totalTaxes = (passSumm?.price?.alternatives?[0]?[0]?.amount != null) ? passSumm.price.alternatives[0][0].amount : 0;
                                                            if (string.Equals(passSumm?.price?.alternatives[0]?[0]?.currency, Keys.FFcurrency, StringComparison.OrdinalIgnoreCase))
                                                                taxesCurrency = Resources.Miles;
                                                            else
                                                                taxesCurrency = passSumm?.price?.alternatives[0]?[0]?.currency != null ? passSumm.price.alternatives[0][0].currency : string.Empty;
                                                        }
                                                    }
                                                }
                                                // extract total taxes passenger wise
                                                if (passSumm.subElements != null && passSumm.subElements.Count > 0)
                                                {
                                                    // For each passenger type the code records the
                                                    // count, the tax total and the per-tax rows. CHD and
                                                    // INF repeat the ADT logic.
                                                    foreach (var getPassSumm in passSumm?.subElements)
                                                    {
                                                        // Each passenger-type branch overwrites its count
                                                        // and gross tax but appends tax groups. A repeated
                                                        // ADT element therefore replaces the earlier count,
                                                        // adds a second set of groups, and keeps adding to
                                                        // surchargeForAdult.
                                                        if (string.Equals(getPassSumm?.label, "ADT", StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            // A missing quantity gives 0, which the header shows
                                                            // as "(x0)".
                                                            NumberofAdult = getPassSumm?.breakdownElementAssignment?.quantity ?? 0;
                                                            // This indexes [0][0] with null-conditionals only,
                                                            // so an empty alternatives list throws
                                                            // ArgumentOutOfRangeException rather than giving 0.
                                                            totalTaxesForAdult = (getPassSumm?.price?.alternatives?[0]?[0]?.amount != null) ? getPassSumm.price.alternatives[0][0].amount : 0;

                                                            // Two lists per type split the type's tax items into
                                                            // ordinary taxes and "(YR)" surcharges before they
                                                            // are wrapped in TaxBreakDown groups.
                                                            var adultTaxBreakDownDetail = new List<TaxBreakDownDetail>();
                                                            var adultYqTaxBreakDownDetail = new List<TaxBreakDownDetail>();
                                                            // Without tax sub-elements the type still records
                                                            // its count and gross tax, but it adds neither a tax
                                                            // group nor a surcharge group.
                                                            if (getPassSumm.subElements != null && getPassSumm.subElements.Count > 0)
                                                            {
                                                                foreach (var adultLabel in getPassSumm?.subElements)
                                                                {
                                                                    // Every item becomes a name and value pair. For
                                                                    // example, first-alternative prices of 10.2 and 5
                                                                    // sum to 15.2, which rounds up to 16 and shows as
                                                                    // "16 ETB".
                                                                    TaxBreakDownDetail taxBreakAdult = new TaxBreakDownDetail();
                                                                    taxBreakAdult.taxName = adultLabel.label;
                                                                    // Each tax row sums all prices in the first
                                                                    // alternative, rounds up, and appends the first
                                                                    // price's currency. No culture is given here, so the
                                                                    // current culture formats the digits.
                                                                    taxBreakAdult.taxValue = string.Format("{0:n0} {1}", (int)Math.Ceiling(adultLabel.price?.alternatives?[0] != null ? adultLabel.price?.alternatives?[0]?.Sum(x => x.amount) ?? 0 : 0), adultLabel.price?.alternatives?[0]?[0]?.currency != null ? adultLabel.price.alternatives[0][0].currency : string.Empty);
                                                                    // Labels containing "(YR)" count as surcharges and
                                                                    // are shown under Surcharges instead of Taxes.
                                                                    // Contains is case-sensitive, and a null label
                                                                    // throws.
                                                                    if (adultLabel.label.Contains("(YR)"))
                                                                    {
                                                                        // The item's row goes only into the surcharge group,
                                                                        // so it never appears among the type's ordinary tax
                                                                        // rows.
                                                                        adultYqTaxBreakDownDetail.Add(taxBreakAdult);
                                                                        // Each "(YR)" item is rounded up and added to the
                                                                        // type's surcharge.
                                                                        surchargeForAdult += (int)Math.Ceiling(adultLabel?.price?.alternatives?[0] != null ? adultLabel.price?.alternatives?[0]?.Sum(x => x.amount) ?? 0 : 0);
                                                                    }
                                                                    else
                                                                    {
                                                                        adultTaxBreakDownDetail.Add(taxBreakAdult);
                                                                    }
                                                                }
                                                                // A type whose items are all surcharges adds no
                                                                // ordinary tax group, and a type with no surcharges
                                                                // adds no surcharge group.
                                                                if (adultTaxBreakDownDetail.Count > 0)
                                                                {
                                                                    // TaxValue is the gross tax for the type, including
                                                                    // any surcharge. The net figure is computed later,
                                                                    // before rendering.
                                                                    adultTaxOutput.Add(new TaxBreakDown() { PassengerType = "ADT", taxBreakDownDetails = adultTaxBreakDownDetail, TaxValue = getPassSumm?.price?.alternatives?[0]?[0]?.amount != null ? getPassSumm.price.alternatives[0][0].amount : 0 });
                                                                }
                                                                if (adultYqTaxBreakDownDetail.Count > 0)
                                                                {
                                                                    // This surcharge group's TaxValue is the rounded
                                                                    // "(YR)" amount kept above.
                                                                    adultsTaxInfo.Add(new TaxBreakDown() { PassengerType = "ADT", taxBreakDownDetails = adultYqTaxBreakDownDetail, TaxValue = surchargeForAdult });
                                                                }

                                                            }
                                                        }

                                                        else if (string.Equals(getPassSumm?.label, "CHD", StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            NumberofChild = getPassSumm?.breakdownElementAssignment?.quantity ?? 0;
                                                            totalTaxesForChild = (getPassSumm?.price?.alternatives?[0]?[0]?.amount != null) ? getPassSumm.price.alternatives[0][0].amount : 0;

                                                            // The child groups are built the same way as the
                                                            // adult ones: taxes go into childTaxOutput and
                                                            // surcharges into childTaxInfo.
                                                            var childTaxBreakDownDetail = new List<TaxBreakDownDetail>();
                                                            var childYqTaxBreakDownDetail = new List<TaxBreakDownDetail>();
                                                            var childList = getPassSumm?.subElements;
                                                            if (childList != null && childList.Count > 0)
                                                            {
                                                                foreach (var childLabel in childList)
                                                                {
                                                                    // Here the currency is taken whenever the first
                                                                    // price exists. A price with a null currency passes
                                                                    // null to the format, which prints as empty text.
                                                                    TaxBreakDownDetail taxBreakChild = new TaxBreakDownDetail
                                                                    {
                                                                        taxName = childLabel?.label,
                                                                        taxValue = string.Format("{0:n0} {1}", (int)Math.Ceiling(childLabel?.price?.alternatives != null ? childLabel?.price?.alternatives?[0]?.Sum(x => x.amount) ?? 0 : 0), childLabel?.price?.alternatives?[0]?[0] != null ? childLabel?.price?.alternatives?[0]?[0]?.currency : string.Empty)
                                                                    };

                                                                    // The child branch follows the adult rules. The
                                                                    // surcharge sums the "(YR)" items, and an item
                                                                    // with a null label throws.
                                                                    if (childLabel.label.Contains("(YR)"))
                                                                    {
                                                                        childYqTaxBreakDownDetail.Add(taxBreakChild);
                                                                        // For example, child "(YR)" items of 50.2 and 10 add
                                                                        // 51 and 10, which gives surchargeForChild 61.
                                                                        surchargeForChild += (int)Math.Ceiling(childLabel?.price?.alternatives?[0] != null ? childLabel.price?.alternatives?[0]?.Sum(x => x.amount) ?? 0 : 0);
                                                                    }
                                                                    else
                                                                    {
                                                                        childTaxBreakDownDetail.Add(taxBreakChild);
                                                                    }
                                                                }
                                                                if (childTaxBreakDownDetail.Count > 0)
                                                                {
                                                                    // The group's TaxValue is the child's gross tax, the
                                                                    // same amount held in totalTaxesForChild before the
                                                                    // surcharge is taken off.
                                                                    childTaxOutput.Add(new TaxBreakDown() { PassengerType = "CHD", taxBreakDownDetails = childTaxBreakDownDetail, TaxValue = getPassSumm?.price?.alternatives?[0]?[0]?.amount != null ? getPassSumm.price.alternatives[0][0].amount : 0 });
                                                                }
                                                                if (childYqTaxBreakDownDetail.Count > 0)
                                                                {
                                                                    childTaxInfo.Add(new TaxBreakDown() { PassengerType = "CHD", taxBreakDownDetails = childYqTaxBreakDownDetail, TaxValue = surchargeForChild });
                                                                }

                                                            }
                                                        }
                                                        else if (string.Equals(getPassSumm?.label, "INF", StringComparison.OrdinalIgnoreCase))
                                                        {
                                                            NumberofInfant = getPassSumm?.breakdownElementAssignment?.quantity ?? 0;
                                                            // When the price is missing the infant total stays
                                                            // 0, and the infant tax groups are then never passed
                                                            // on below.
                                                            totalTaxesForInfant = (getPassSumm?.price?.alternatives?[0]?[0]?.amount != null) ? getPassSumm.price.alternatives[0][0].amount : 0;

                                                            var infantTaxBreakDownDetail = new List<TaxBreakDownDetail>();
                                                            var infantYqTaxBreakDownDetail = new List<TaxBreakDownDetail>();
                                                            var infantList = getPassSumm?.subElements;

                                                            if (infantList != null && infantList.Count > 0)
                                                            {
                                                                foreach (var infantLabel in infantList)
                                                                {
                                                                    TaxBreakDownDetail taxBreakInfant = new TaxBreakDownDetail
                                                                    {
                                                                        taxName = infantLabel?.label,
                                                                        taxValue = string.Format("{0:n0} {1}", (int)Math.Ceiling(infantLabel?.price?.alternatives?[0] != null ? infantLabel.price?.alternatives?[0]?.Sum(x => x.amount) ?? 0 : 0), infantLabel.price?.alternatives?[0]?[0]?.currency != null ? infantLabel.price.alternatives[0][0].currency : string.Empty)
                                                                    };
                                                                    // The infant branch follows the adult rules.
                                                                    if (infantLabel.label.Contains("(YR)"))
                                                                    {
                                                                        infantYqTaxBreakDownDetail.Add(taxBreakInfant);
                                                                        surchargeForInfant += (int)Math.Ceiling(infantLabel.price?.alternatives?[0] != null ? infantLabel.price?.alternatives?[0]?.Sum(x => x.amount) ?? 0 : 0);
                                                                    }
                                                                    else
                                                                    {
                                                                        infantTaxBreakDownDetail.Add(taxBreakInfant);
                                                                    }
                                                                }
                                                                if (infantTaxBreakDownDetail.Count > 0)
                                                                {
                                                                    // The infant tax group appears only when at least
                                                                    // one infant item is not a surcharge, even if
                                                                    // totalTaxesForInfant is positive.
                                                                    infantTaxOutput.Add(new TaxBreakDown() { PassengerType = "INF", taxBreakDownDetails = infantTaxBreakDownDetail, TaxValue = getPassSumm?.price?.alternatives?[0]?[0]?.amount != null ? getPassSumm.price.alternatives[0][0].amount : 0 });
                                                                }
                                                                if (infantYqTaxBreakDownDetail.Count > 0)
                                                                {
                                                                    // Surcharge groups are kept per type, so they can be
                                                                    // emitted after the Surcharges header in adult,
                                                                    // child, infant order.
                                                                    infantTaxInfo.Add(new TaxBreakDown() { PassengerType = "INF", taxBreakDownDetails = infantYqTaxBreakDownDetail, TaxValue = surchargeForInfant });
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // For ancillaries, the header total comes from the
                                            // first price. Each label row below sums its own items
                                            // instead.
                                            if (string.Equals(passSumm?.label, "ancillariesPrice", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // The repeated passSumm null checks have no effect,
                                                // since a matched label already implies passSumm is
                                                // non-null.
                                                if (passSumm != null)
                                                    if (passSumm?.price?.alternatives?.Count > 0)
                                                    {
                                                        if (passSumm != null)
                                                        {
                                                            // alternatives[0][0] is indexed without a length
                                                            // check, so an empty first alternative throws.
                                                            ancillariesTotal = (passSumm?.price?.alternatives?[0]?[0]?.amount != null) ? passSumm.price.alternatives[0][0].amount : 0;
                                                            if (string.Equals(passSumm?.price?.alternatives[0]?[0]?.currency, Keys.FFcurrency, StringComparison.OrdinalIgnoreCase))
                                                                ancillariesCurrency = Resources.Miles;
                                                            else
                                                                ancillariesCurrency = passSumm?.price?.alternatives[0]?[0]?.currency != null ? passSumm.price.alternatives[0][0].currency : string.Empty;
                                                        }
                                                    }
                                                // The list is reset for each ancillariesPrice
                                                // element, so only the last such element's items are
                                                // shown.
                                                ancillartList = new List<MyTripDetails>();
                                                // A missing or empty sub-element list leaves
                                                // ancillartList empty after the reset, so no label
                                                // rows follow the Ancillaries header.
                                                if (passSumm?.subElements != null && passSumm?.subElements.Count > 0)
                                                {
                                                    // Each ancillary item keeps its label, its rounded
                                                    // price text and its passenger type. A missing
                                                    // passenger type becomes an empty string.
                                                    foreach (var bagType in passSumm?.subElements)
                                                    {
                                                        MyTripDetails ancillaryDetail = new MyTripDetails();
                                                        ancillaryDetail.LabelName = bagType.label;
                                                        // The price is stored as a formatted string (rounded
                                                        // up, with group separators) and parsed back into a
                                                        // number below.
                                                        ancillaryDetail.Price = string.Format("{0:n0}", Math.Ceiling((bagType.price?.alternatives?[0] != null ? bagType.price.alternatives[0].Sum(x => x.amount) : 0)));
                                                        ancillaryDetail.PassengerType = bagType?.breakdownElementAssignment?.passengerType != null ? bagType.breakdownElementAssignment.passengerType : string.Empty;
                                                        ancillartList.Add(ancillaryDetail);
                                                    }
                                                }
                                            }
                                            // Seats follow the ancillary pattern: the header total
                                            // comes from the first price, there is one row per
                                            // seat item, and the list is reset for each seatsPrice
                                            // element.
                                            if (string.Equals(passSumm?.label, "seatsPrice", StringComparison.OrdinalIgnoreCase))
                                            {
                                                if (passSumm != null)
                                                    if (passSumm?.price?.alternatives.Count > 0)
                                                    {
                                                        if (passSumm != null)
                                                        {
                                                            // Here, unlike the other rows, seats.price... has no
                                                            // currency check per item. The currency is appended
                                                            // to each seat row's price.
                                                            reserveSeatsTotal = (passSumm?.price?.alternatives?[0]?[0].amount != null) ? passSumm.price.alternatives[0][0].amount : 0;
                                                            // reserveSeatCurrency applies only to the Reserve
                                                            // Seat header. Each seat row carries the currency of
                                                            // its own first price instead.
                                                            if (string.Equals(passSumm?.price?.alternatives[0]?[0]?.currency, Keys.FFcurrency, StringComparison.OrdinalIgnoreCase))
                                                                reserveSeatCurrency = Resources.Miles;
                                                            else
                                                                reserveSeatCurrency = passSumm?.price?.alternatives[0]?[0]?.currency != null ? passSumm.price.alternatives[0][0].currency : string.Empty;
                                                        }
                                                    }
                                                seatList = new List<MyTripDetails>();
                                                if (passSumm?.subElements != null && passSumm?.subElements.Count > 0)
                                                {
                                                    foreach (var seats in passSumm?.subElements)
                                                    {
                                                        MyTripDetails seatsDetails = new MyTripDetails();
                                                        seatsDetails.LabelName = seats.label;
                                                        // The passenger type becomes the front part of the
                                                        // row key built later. A missing type leaves the key
                                                        // as the seat label alone.
                                                        seatsDetails.PassengerType = seats?.breakdownElementAssignment?.passengerType != null ? seats.breakdownElementAssignment.passengerType : string.Empty;
                                                        // The seat price text is rendered as it stands, for
                                                        // example "25 EUR", and it is not summed again
                                                        // later.
                                                        seatsDetails.Price = string.Format("{0:n0} {1}", (int)Math.Ceiling((seats.price?.alternatives?[0] != null ? seats.price.alternatives[0].Sum(x => x.amount) : 0)), seats.price?.alternatives?[0]?[0]?.currency != null ? seats.price.alternatives[0][0].currency : string.Empty);
                                                        seatList.Add(seatsDetails);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Assigning PNR RESPONSE VALUES to PROPERTIES
                                    TotalBaseFare = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(totalBaseFare));
                                    // Both figures use the invariant culture and are rounded up,
                                    // so taxes of 1499.01 show as "1,500".
                                    TotalTax = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(totalTaxes));
                                    // Only the base fare currency becomes a property. The tax,
                                    // ancillary, seat and total currencies are used only inside
                                    // the rows.
                                    TotalBaseFareCurrency = currency;
                                    // The counts come from the tax sub-elements, not from
                                    // PassengersList, so the "(xN)" in a header can differ from
                                    // the number of names listed under it.
                                    adultLabel = string.Format("{0} (x{1})", Resources.Adult, NumberofAdult.ToString());
                                    childLabel = string.Format("{0} (x{1})", Resources.Child, NumberofChild.ToString());
                                    infantLabel = string.Format("{0} (x{1})", Resources.Infant, NumberofInfant.ToString());
                                    // A zero or missing base fare drops the Base Fare row, but the
                                    // passenger rows can still follow.
                                    if (totalBaseFare > 0)
                                    {
                                        // Rows are added in display order: base fare, passenger
                                        // groups, taxes, per-type taxes, surcharges, ancillaries,
                                        // seats, total. Reordering these blocks changes the
                                        // screen.
                                        TotalFareBreakDown.Add(new FareBreakDown() { EnKey = "BaseFare", Label = Resources.BaseFare, Value = $"{(int)Math.Ceiling(totalBaseFare):n0} {currency}", IsHeader = true });
                                    }
                                    if (PassengersList.Count > 0)
                                    {
                                        // Groups come in the order they were added above, so
                                        // adults always come before children and infants.
                                        foreach (var pax in PassengersList)
                                        {
                                            if (pax.PassType.Equals("ADT", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // Numbering restarts for each group, so two adults
                                                // and one child give A1, A2 and C1.
                                                int index = 0;
                                                // The header row shows the label with its (xN) count
                                                // and an empty Value, and it is flagged with
                                                // IsHeader.
                                                TotalFareBreakDown.Add(new FareBreakDown() { Label = adultLabel, Value = "", IsHeader = true });
                                                foreach (var passName in pax.passDetails)
                                                {
                                                    index++;
                                                    // Name rows have no Value and no EnKey, only the
                                                    // numbered first and last name.
                                                    TotalFareBreakDown.Add(new FareBreakDown() { Label = $"A{index.ToString()} - {passName.FirstName} {passName.LastName}" });
                                                }
                                            }
                                            else if (pax.PassType.Equals("CHD", StringComparison.OrdinalIgnoreCase))
                                            {
                                                int index = 0;
                                                // The child header uses childLabel, so its count is
                                                // the CHD quantity from the tax elements.
                                                TotalFareBreakDown.Add(new FareBreakDown() { Label = childLabel, Value = "", IsHeader = true });
                                                foreach (var passName in pax.passDetails)
                                                {
                                                    index++;
                                                    TotalFareBreakDown.Add(new FareBreakDown() { Label = $"C{index.ToString()} - {passName.FirstName} {passName.LastName}" });
                                                }
                                            }
                                            else if (pax.PassType.Equals("INF", StringComparison.OrdinalIgnoreCase))
                                            {
                                                int index = 0;
                                                TotalFareBreakDown.Add(new FareBreakDown() { Label = infantLabel, Value = "", IsHeader = true });
                                                foreach (var passName in pax.passDetails)
                                                {
                                                    index++;
                                                    TotalFareBreakDown.Add(new FareBreakDown() { Label = $"I{index.ToString()} - {passName.FirstName} {passName.LastName}" });
                                                }
                                            }
                                        }
                                    }
                                    if (totalTaxes > 0)
                                    {
                                        // The Taxes row shows the total taxes minus all
                                        // surcharges. For example, 300 total with surcharges of
                                        // 120 and 40 shows 140.
                                        TotalFareBreakDown.Add(new FareBreakDown() { EnKey = "Taxes", Label = Resources.Taxes, Value = $"{(int)Math.Ceiling(totalTaxes - (surchargeForAdult + surchargeForChild + surchargeForInfant)):n0} {taxesCurrency}", IsLineBreak = true, IsHeader = true });
                                    }
                                    // Per-type tax groups follow the Taxes header, only for types
                                    // with a positive gross tax. A type whose tax group was never
                                    // created passes an empty list.
                                    if (totalTaxesForAdult > 0)
                                    {
                                        // The surcharge is taken off first, so the value passed on
                                        // is net. Later calls also receive the already-net adult
                                        // figure, since the adjustments happen in order.
                                        totalTaxesForAdult = totalTaxesForAdult - surchargeForAdult;
                                        PrepareTaxAndSurchanrgeListForTripSummery(adultTaxOutput, totalTaxesForAdult, totalTaxesForChild, totalTaxesForInfant, taxesCurrency);
                                    }
                                    if (totalTaxesForChild > 0)
                                    {
                                        // For example, a child gross tax of 200 with a surcharge
                                        // of 61 becomes 139 before the call.
                                        totalTaxesForChild = totalTaxesForChild - surchargeForChild;
                                        PrepareTaxAndSurchanrgeListForTripSummery(childTaxOutput, totalTaxesForAdult, totalTaxesForChild, totalTaxesForInfant, taxesCurrency);
                                    }
                                    // For example, adult 300 with surcharge 121 and infant 40
                                    // without surcharge passes 179, the net child figure and 40 on
                                    // the infant call.
                                    if (totalTaxesForInfant > 0)
                                    {
                                        totalTaxesForInfant = totalTaxesForInfant - surchargeForInfant;
                                        PrepareTaxAndSurchanrgeListForTripSummery(infantTaxOutput, totalTaxesForAdult, totalTaxesForChild, totalTaxesForInfant, taxesCurrency);
                                    }
                                    // The row appears when any type has a surcharge. Its value is
                                    // the sum of the three surcharges, each already rounded up
                                    // item by item.
                                    if (surchargeForAdult > 0 || surchargeForChild > 0 || surchargeForInfant > 0)
                                    {
                                        // The surcharges are shown in the taxes currency, since no
                                        // separate surcharge currency is read.
                                        TotalFareBreakDown.Add(new FareBreakDown() { EnKey = "Surcharges", Label = Resources.Surcharges, Value = $"{(int)Math.Ceiling(surchargeForAdult + surchargeForChild + surchargeForInfant):n0} {taxesCurrency}", IsLineBreak = true, IsHeader = true });
                                    }
                                    // Adding PNR RESPONSE VALUES TO TotalFareBreakDown LIST
                                    if (adultsTaxInfo.Count > 0)
                                    {
                                        // The surcharge groups go through the same helper, but
                                        // this time with the three surcharge totals in place of
                                        // the tax totals.
                                        PrepareTaxAndSurchanrgeListForTripSummery(adultsTaxInfo, surchargeForAdult, surchargeForChild, surchargeForInfant, taxesCurrency);
                                    }
                                    if (childTaxInfo.Count > 0)
                                    {
                                        PrepareTaxAndSurchanrgeListForTripSummery(childTaxInfo, surchargeForAdult, surchargeForChild, surchargeForInfant, taxesCurrency);
                                    }
                                    if (infantTaxInfo.Count > 0)
                                    {
                                        PrepareTaxAndSurchanrgeListForTripSummery(infantTaxInfo, surchargeForAdult, surchargeForChild, surchargeForInfant, taxesCurrency);
                                    }
                                    // A zero ancillary header total also hides the label rows,
                                    // even when ancillartList holds items.
                                    if (ancillariesTotal > 0)
                                    {
                                        // label is overwritten on each pass of the loop below and
                                        // is used only there.
                                        string label = string.Empty;
                                        TotalFareBreakDown.Add(new FareBreakDown() { EnKey = "Ancillaries", Label = Resources.Ancillaries, Value = $"{(int)Math.Ceiling(ancillariesTotal):n0} {ancillariesCurrency}", IsLineBreak = true, IsHeader = true });

                                        // Ancillaries are grouped by label, in order of first
                                        // appearance, and each label's prices are added together.
                                        var ancillariesDesc = ancillartList.Select(a => a.LabelName).Distinct();
                                        if (ancillariesDesc.ToList().Count > 0)
                                        {
                                            // ancillariesDesc is a deferred query. It runs once
                                            // for the count check and again for this loop, both
                                            // times over the same finished list.
                                            foreach (var ancillaryDis in ancillariesDesc)
                                            {
                                                double ancillariestotalPrice = ancillartList.Where(a => a.LabelName == ancillaryDis).Sum(x => Convert.ToDouble(x.Price));
                                                // The label keeps a trailing space after the
                                                // ancillary name.
                                                label = string.Format("{0} ", ancillaryDis);
                                                // EnKey is the raw ancillary label, so each distinct
                                                // label gets a distinct key.
                                                TotalFareBreakDown.Add(new FareBreakDown() { EnKey = ancillaryDis, Label = label, Value = $"{(int)Math.Ceiling(ancillariestotalPrice):n0} {ancillariesCurrency}" });
                                            }
                                        }
                                    }
                                    // Seat rows appear only under a positive seat header total. A
                                    // zero first price hides every seat row, even when seatList
                                    // has items.
                                    if (reserveSeatsTotal > 0)
                                    {
                                        TotalFareBreakDown.Add(new FareBreakDown() { EnKey = "ReserveSeat", Label = Resources.ReserveSeat, Value = $"{(int)Math.Ceiling(reserveSeatsTotal):n0} {reserveSeatCurrency}", IsLineBreak = true, IsHeader = true });
                                        if (seatList.Count > 0)
                                        {
                                            // Seats are listed one row per item in service order,
                                            // without the grouping that ancillaries get.
                                            foreach (var getSeats in seatList)
                                            {
                                                // The key combines passenger type and seat label, so
                                                // two seats with the same type and label get the
                                                // same key.
                                                string pkey = getSeats.PassengerType + getSeats.LabelName;
                                                // For example, passenger type ADT and label 12A give
                                                // the key ADT12A.
                                                TotalFareBreakDown.Add(new FareBreakDown() { EnKey = pkey, Label = getSeats.LabelName, Value = getSeats.Price });
                                            }
                                        }
                                    }
                                    // The Total row is added last, and only when the booking total
                                    // is positive. A zero total in miles or money is not shown.
                                    if (totalFareBreakDownAmount > 0)
                                    {
                                        // This row rounds the same amount as TotalPrice but
                                        // formats it with the current culture, while TotalPrice
                                        // uses the invariant one.
                                        TotalFareBreakDown.Add(new FareBreakDown() { EnKey = "Total", Label = Resources.Total, Value = $"{(int)Math.Ceiling(totalFareBreakDownAmount):n0} {totalFareCurrency}", IsLineBreak = true, IsTotal = true, IsHeader = true });
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // After a failure, PassengersList and any rows already added stay
                                // in place, and no toast is shown.
                                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
                            }

                        }
                        else
                        {
                            Extensions.ToToast(Resources.ResponseDateIsNull);
                        }
                    }
                    else { Extensions.ToToast(Resources.ResponseDateIsNull); }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }
    }
}
