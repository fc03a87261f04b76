/*
 * Drives the trip-summary actions of a booked reservation: opening passenger-detail editing after
 * a seat initialization call, opening a seat-block offer page, and building, caching and showing a
 * fare and tax breakdown. The price path starts at TripTotalCost_Tapped, which clears
 * TotalFareBreakDown. When online, GetPriceBreakDown has PrepareTripSummeryTaxAndFare and
 * PrepareTaxAndSurchanrgeListForTripSummery append rows built from MyReservation, then saves them
 * under the PNR. When offline, the saved rows for the PNR are relabelled by
 * GetPriceBreakDownFomCatch. Both paths push the same price page. The methods share
 * TotalFareBreakDown, the passenger counts and labels, MyReservation and PNR, so the reservation
 * and counts need to be loaded before the breakdown is built.
 */
using System;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Xamarin.Forms;
using DallaVex.Shared;
using Fusillade;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using EthiopianCalendar;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {

        #region AddPassengerInfo

        /// <summary>
        /// Opens the passenger list page for this reservation after a seat initialization call
        /// succeeds; every failure ends in a message or toast instead of navigation.
        /// </summary>
        public async Task ChangePassengerDetailsButton_Clicked()
        {
            // Offline requests stop here with a network message, before the HUD is shown or any
            // service is created.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            // The HUD is disposed when the using block ends, so it is hidden on every return path,
            // including after an exception is logged.
            using (new HUD())
            {
                
                IMyReservationService reservationService = new MyReservationService(new ApiMyReservationService());
                try
                {
                    // Identifies the reservation by PNR and LastName; the authorization header is
                    // passed as the literal string shown.
                    var initilaizeSeatsResponse = await reservationService.PostSeatInitialization(Priority.UserInitiated, new InitializeSeatsMTORequest { PNR = PNR, LastName = LastName }, "Bearer OAUTH-TOKEN");

                    // A null response gets a failure toast, while a response whose StatusAPI is
                    // null falls through to the null-value message further down.
                    if (initilaizeSeatsResponse != null)
                    {

                        if (initilaizeSeatsResponse.StatusAPI != null)
                        {
                            // StatusAPI is compared case-insensitively against the name of
                            // OperationStatus.OK, so "ok" and "OK" both pass.
                            if (!string.Equals(initilaizeSeatsResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                            {
                                // The message joins MessageAPI and the comma-separated ErrorList
                                // entries, for example "Invalid PNR E1,E2"; with no errors the
                                // second part is empty.
                                AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", initilaizeSeatsResponse?.MessageAPI, (initilaizeSeatsResponse.ErrorList?.Count > 0 ? string.Join(",", initilaizeSeatsResponse.ErrorList) : "")));
                                return;
                            }


                            // Past reservations are refused before any global state is changed, so
                            // the cookies and flight details below stay as they were.
                            if (initilaizeSeatsResponse.pnr.IsPastReservation)
                            {
                                Resources.YouCanNotChangePassengerInfoForPastReservation.ToToast(ToastNotificationType.Error);
                                return;
                            }
                            // Stores the Sabre cookies from the response in a static holder; this
                            // becomes null when cookieSabreDataRequest is missing.
                            SabreCookieGlobalVariables.SabreCookies = initilaizeSeatsResponse?.cookieSabreDataRequest?.SabreCookies;


                            // Replaces the shared selected-flight details with an empty instance
                            // before the passenger page opens, so the page does not start from
                            // earlier flight data.
                            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = new SelectedFullFlightDetails();


                            // The full initialization response goes to the passenger list page;
                            // the second argument is null here.
                            var initializingPassengerInfoPage = new MyTripOptionPaxList(initilaizeSeatsResponse, null);

                            initializingPassengerInfoPage.BarBackgroundColor = Color.White;
                            await PageService.GetPageServiceInstance.OnPushAsync(initializingPassengerInfoPage);
                            return;
                        }
                        AppUserFreindlyMessage.NullValueMessage();
                        return;
                    }
                    else
                    {
                        Resources.FailedToInitializingPassengerInfo.ToToast(ToastNotificationType.Error);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions are logged and not rethrown, so the caller's await completes
                    // normally after a failure.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);


                }
            }

        }
        #endregion

        # region PrepareTripSummeryData

        /// <summary>
        /// GetMyReservationAsync is awaited, so the reservation is loaded before ExecuteGetSummary
        /// starts; an exception from either call is logged and the method returns normally.
        /// </summary>
        public async Task PrepareTripSummeryData()
        {
            try
            {
                // The summary is built from the reservation stored in my trips (PNR and LastName).
                await GetMyReservationAsync();
                // The passenger counts and the fare summary from the seat initialization (REEMP).
                ExecuteGetSummary(null);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<string>(ex, this.GetType().FullName, this.GetType().Name);
            }

        }







        #endregion
        /// <summary>
        /// Opens the seat-block web page only when the response passes four checks in turn: it is
        /// non-null, it has an offer URL, its status is Eligible, and StatusAPI equals the name of
        /// OperationStatus.OK.
        /// </summary>
        public async Task SeatBlockButton_Clicked()
        {
            var seatBlockResponse = await new SeatBlockAsync().SeatBlock(PNR, lastName, Paths.RetrieveReservation);
            JsonConvert.SerializeObject(seatBlockResponse);
            // The StatusAPI check further down uses ==, which is case-sensitive, unlike the
            // comparison in ChangePassengerDetailsButton_Clicked. When any check fails, the method
            // returns without a message.
            if (seatBlockResponse != null)
                if (seatBlockResponse.offerUrl != null)
                    if (seatBlockResponse.responseStatus == PlusGradeResponseStatus.Eligible)
                        if (seatBlockResponse.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                        {
                            try
                            {
                                // The page calls this callback with a flag. Only true turns off
                                // seat blocking and upgrades for this view model and pops the
                                // page; false leaves the page and both flags unchanged.
                                var seatBlockPage = new SeatBlockWebViewPage(async (seatBlocksetup) =>
                                {
                                    if (seatBlocksetup)
                                    {
                                        IsSeatBlockEnabled = false;
                                        IsUpgradeAllowed = false;

                                        await PageService.GetPageServiceInstance.OnPopAsync();
                                    }
                                }, seatBlockResponse);
                                seatBlockPage.BarBackgroundColor = Color.White;
                                await PageService.GetPageServiceInstance.OnPushAsync(seatBlockPage);
                            }
                            catch (Exception ex)
                            {
                                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                            }
                        }
        }

        /// <summary>
        /// Chooses between a fresh breakdown from the loaded reservation and a saved breakdown for
        /// this PNR, depending on connectivity.
        /// </summary>
        async Task TripTotalCost_Tapped()
        {


            try
            {

                // Clearing the collection here is required because PrepareTripSummeryTaxAndFare
                // only appends rows; without it, a second tap would show the earlier rows twice.
                TotalFareBreakDown = new ObservableCollection<FareBreakDown>();
                IBookingPriceBreakDown bookingPriceBreakdown = new BookingPriceBreakDown();
                if (!CrossConnectivity.Current.IsConnected)
                {

                    AppUserFreindlyMessage.NetworErrorMessage();
                    // Offline, the network message is shown and the saved breakdowns are still
                    // read, so a breakdown saved on an earlier online visit can be displayed.
                    var bookingPriceBreakDownList = await bookingPriceBreakdown.GetBookingPriceBreakDownAsync();

                    if (bookingPriceBreakDownList != null)
                    {
                        // Keeps only the saved lists whose PNR matches this reservation; with no
                        // match, nothing is shown beyond the network message.
                        var localPNRResult = bookingPriceBreakDownList?.Where(p => p.PNR == PNR)?.ToList();
                        if (localPNRResult.Count > 0)
                        {
                            await GetPriceBreakDownFomCatch(localPNRResult);
                        }
                    }
                }
                else
                {
                    // Online, the breakdown is always rebuilt from the reservation, and the saved
                    // copy is replaced in the process.
                    await GetPriceBreakDown();
                }






            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);

            }

        }

        /// <summary>
        /// Builds the breakdown rows, copies them into BookingPriceBreakDownList with the current
        /// passenger counts, saves that list under the PNR and pushes the price page.
        /// </summary>
        public async Task GetPriceBreakDown()
        {
            try
            {
                IBookingPriceBreakDown bookingPriceBreakdown = new BookingPriceBreakDown();
                // Appends rows to TotalFareBreakDown; it does not clear the collection first, so
                // callers reset it beforehand, as TripTotalCost_Tapped does.
                await PrepareTripSummeryTaxAndFare();
                // A new list is created on each call, so the saved copy holds only the rows from
                // this build.
                BookingPriceBreakDownList = new ObservableCollection<BookingBreakDownPNR>();
                if (TotalFareBreakDown != null)
                {
                    if (TotalFareBreakDown.Count > 0)
                    {
                        foreach (var price in TotalFareBreakDown)
                        {

                            // Rows without an English key get one when their label starts with the
                            // localized Adult, Infant or Child text. GetPriceBreakDownFomCatch
                            // later finds rows by this key, and the checks run in the order Adult,
                            // Infant, Child.
                            if (price.EnKey == null && price.Label.StartsWith(Resources.Adult, StringComparison.OrdinalIgnoreCase))
                            {

                                price.EnKey = "Adult";
                            }
                            else if (price.EnKey == null && price.Label.StartsWith(Resources.Infant, StringComparison.OrdinalIgnoreCase))
                            {
                                price.EnKey = "Infant";

                            }
                            else if (price.EnKey == null && price.Label.StartsWith(Resources.Child, StringComparison.OrdinalIgnoreCase))
                            {
                                price.EnKey = "Child";
                            }

                            // Each saved row stores the passenger counts at save time; the offline
                            // path uses these stored counts, not the counts current at display
                            // time.
                            BookingPriceBreakDownList.Add(new BookingBreakDownPNR
                            {
                                NumberofAdult = NumberofAdult,
                                NumberofChild = NumberofChild,
                                NumberofInfant = NumberofInfant,
                                EnKey = price.EnKey,
                                Label = price.Label,
                                Value = price.Value,
                                IsHeader = price.IsHeader,
                                IsLineBreak = price.IsLineBreak,
                                IsTotal = price.IsTotal
                            });
                        }

                        // Saving only happens when there is at least one row, and the navigation
                        // below sits inside the same non-empty check, so an empty breakdown opens
                        // no page.
                        if (BookingPriceBreakDownList.Count > 0)
                        {
                            await bookingPriceBreakdown.SaveBookingPriceBreakDownAsync(new BookingPriceList { PNR = PNR, bookingBreakDownPNRs = BookingPriceBreakDownList });

                        }

                        // The page receives the live TotalFareBreakDown collection, including the
                        // English keys just assigned.
                        var tripSummaryBookingPricePage = new TripSummaryBookingPricePage(TotalFareBreakDown);
                        tripSummaryBookingPricePage.BarBackgroundColor = Color.White;
                        await PageService.GetPageServiceInstance.OnPushAsync(tripSummaryBookingPricePage);
                    }
                }
            }
            catch (Exception ex)
            {

                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Rebuilds TotalFareBreakDown from saved rows, turning the stored English keys back into
        /// labels for the current culture. Rows from every matching list are appended in order.
        /// </summary>
        public async Task GetPriceBreakDownFomCatch(List<BookingPriceList> bookingPriceLists)
        {
            try
            {
                // The collection is replaced rather than cleared, so the page pushed below gets a
                // new instance.
                TotalFareBreakDown = new ObservableCollection<FareBreakDown>();
                if (bookingPriceLists != null)
                {
                    foreach (var val in bookingPriceLists)
                    {
                        foreach (var price in val.bookingBreakDownPNRs)
                        {
                            // Rows without a key keep their saved label unchanged; these are
                            // copied in the else branch at the end of the loop.
                            if (price.EnKey != null)
                            {
                                // The StartsWith test also covers the exact match, so "Adult" and
                                // "Adult (x2)" both take this branch.
                                if (price.EnKey.Equals("Adult", StringComparison.OrdinalIgnoreCase) || price.EnKey.StartsWith("Adult", StringComparison.OrdinalIgnoreCase))
                                {


                                    if (price.EnKey.StartsWith("Adult", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Drops anything from the first "(" on, so a key that
                                        // already holds a count, such as "Adult (x2)", goes back
                                        // to "Adult" before the resource lookup.
                                        price.EnKey = price.EnKey.Split('(').FirstOrDefault().Trim();
                                    }
                                     // Builds the label from the resource for the key and the
                                     // saved adult count. For example, key "Adult" with
                                     // NumberofAdult 2 gives the localized word followed by "
                                     // (x2)". The saved row's EnKey is overwritten with this text,
                                     // so later reads of the row see the label.
                                     price.EnKey = string.Format("{0} (x{1})", Resources.ResourceManager.GetString(price.EnKey, Resources.Culture), price.NumberofAdult.ToString());
                                    TotalFareBreakDown.Add(new FareBreakDown
                                    {
                                        EnKey = price.EnKey,
                                        Label = price.EnKey,
                                        IsHeader = price.IsHeader,
                                        IsLineBreak = price.IsLineBreak,
                                        IsTotal = price.IsTotal,
                                        Value = price.Value
                                    });


                                }

                                else if (price.EnKey.Equals("Child", StringComparison.OrdinalIgnoreCase) || price.EnKey.StartsWith("Child", StringComparison.OrdinalIgnoreCase))
                                {

                                    // Same stripping as the Adult branch, using the saved child
                                    // count for the label.
                                    if (price.EnKey.StartsWith("Child", StringComparison.OrdinalIgnoreCase))
                                    {
                                        price.EnKey = price.EnKey.Split('(').FirstOrDefault().Trim();
                                    }
                                    price.EnKey = string.Format("{0} (x{1})", Resources.ResourceManager.GetString(price.EnKey, Resources.Culture), price.NumberofChild.ToString());
                                    TotalFareBreakDown.Add(new FareBreakDown
                                    {
                                        EnKey = price.EnKey,
                                        Label = price.EnKey,
                                        IsHeader = price.IsHeader,
                                        IsLineBreak = price.IsLineBreak,
                                        IsTotal = price.IsTotal,
                                        Value = price.Value
                                    });
                                }
                                else if (price.EnKey.Equals("Infant", StringComparison.OrdinalIgnoreCase) || price.EnKey.StartsWith("Infant", StringComparison.OrdinalIgnoreCase))
                                {


                                    // Same stripping as the Adult branch, using the saved infant
                                    // count for the label.
                                    if (price.EnKey.StartsWith("Infant", StringComparison.OrdinalIgnoreCase))
                                    {
                                        price.EnKey = price.EnKey.Split('(').FirstOrDefault().Trim();
                                    }
                                    price.EnKey = string.Format("{0} (x{1})", Resources.ResourceManager.GetString(price.EnKey, Resources.Culture), price.NumberofInfant.ToString());
                                    TotalFareBreakDown.Add(new FareBreakDown
                                    {
                                        EnKey = price.EnKey,
                                        Label = price.EnKey,
                                        IsHeader = price.IsHeader,
                                        IsLineBreak = price.IsLineBreak,
                                        IsTotal = price.IsTotal,
                                        Value = price.Value
                                    });
                                }
                                else if (price.EnKey.Equals("Taxes", StringComparison.OrdinalIgnoreCase) ||
                                            price.EnKey.Equals("Total", StringComparison.OrdinalIgnoreCase) ||
                                            price.EnKey.Equals("BaseFare", StringComparison.OrdinalIgnoreCase) ||
                                            price.EnKey.Equals("Ancillaries", StringComparison.OrdinalIgnoreCase) ||
                                            price.EnKey.Equals("SurCharges", StringComparison.OrdinalIgnoreCase))
                                {

                                    // These five totals keys are swapped for their resource text
                                    // in the current culture, with no count attached.
                                    price.EnKey = Resources.ResourceManager.GetString(price.EnKey, Resources.Culture);
                                    TotalFareBreakDown.Add(new FareBreakDown
                                    {
                                        EnKey = price.EnKey,
                                        Label = price.EnKey,
                                        IsHeader = price.IsHeader,
                                        IsLineBreak = price.IsLineBreak,
                                        IsTotal = price.IsTotal,
                                        Value = price.Value
                                    });
                                }

                                else
                                {
                                    // Any other key is kept with its saved label. This includes
                                    // passenger-type keys such as "ADT" on tax detail rows.
                                    TotalFareBreakDown.Add(new FareBreakDown
                                    {
                                        EnKey = price.EnKey,
                                        Label = price.Label,
                                        IsHeader = price.IsHeader,
                                        IsLineBreak = price.IsLineBreak,
                                        IsTotal = price.IsTotal,
                                        Value = price.Value
                                    });
                                }
                            }
                            else
                            {

                                TotalFareBreakDown.Add(new FareBreakDown
                                {
                                    EnKey = price.EnKey,
                                    Label = price.Label,
                                    IsHeader = price.IsHeader,
                                    IsLineBreak = price.IsLineBreak,
                                    IsTotal = price.IsTotal,
                                    Value = price.Value
                                });

                            }
                        }

                    }
                    // The page is pushed whenever the argument is non-null, even when no rows were
                    // added.
                    var tripSummaryBookingPricePage = new TripSummaryBookingPricePage(TotalFareBreakDown);
                    tripSummaryBookingPricePage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(tripSummaryBookingPricePage);
                }
            }

            catch (Exception ex)
            {

                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        #region MyReservationTotalFareBreakDown
        /// <summary>
        /// Appends fare header rows built from MyReservation, followed by each header's tax rows,
        /// to TotalFareBreakDown without clearing it first.
        /// </summary>
        public async Task PrepareTripSummeryTaxAndFare()
        {
            var fareBreakDown = new List<FareBreakDown>();
            var taxBreakDown = new List<TaxBreakDown>();
            try
            {
                // The labels carry the current counts, for example "Adult (x2)". They are stored
                // in shared fields because the loop below and
                // PrepareTaxAndSurchanrgeListForTripSummery match rows by comparing against them.
                adultLabel = string.Format("{0} (x{1})", Resources.Adult, NumberofAdult.ToString());
                childLabel = string.Format("{0} (x{1})", Resources.Child, NumberofChild.ToString());
                infantLabel = string.Format("{0} (x{1})", Resources.Infant, NumberofInfant.ToString());

                // With no reservation loaded, no rows are added and only the labels above are
                // updated.
                if (MyReservation != null)
                {

                    if (MyReservation.flightSegments != null)
                        if (MyReservation.flightSegments.Count > 0)
                            foreach (var segment in MyReservation.flightSegments)
                            {
                                if (segment.flight != null)
                                {

                                    var fareDetails = segment?.flight?.fareDetails;
                                    // Each segment with a flight adds its own header rows, so a
                                    // reservation with several flown segments gets one set of
                                    // headers per segment.
                                    if (fareDetails.Count > 0)
                                    {
                                        // Adds up totalFareAmount over every ADT passenger fare in
                                        // every fare detail of the segment. The child and infant
                                        // sums below work the same way with CHD and INF.
                                        var TotalAdultFare = fareDetails.Sum(s => s.passengerFares.Where(p => p.PaxType == PassengerTypeCode.ADT).Sum(sp => sp.totalFareAmount));
                                        if (TotalAdultFare > 0)
                                        {
                                            // The n0 format rounds to whole units with group
                                            // separators. For example, 12345.6 becomes "12,346" in
                                            // an English culture, followed by the currency code
                                            // and a trailing space. A type whose total is zero
                                            // gets no row.
                                            fareBreakDown.Add(new FareBreakDown { EnKey = "Adult", Label = adultLabel, Value = string.Format("{0:n0} {1} ", TotalAdultFare, MyReservation.currencyCode), IsHeader = true });
                                        }
                                        var TotalChildFare = fareDetails.Sum(s => s.passengerFares.Where(p => p.PaxType == PassengerTypeCode.CHD).Sum(sp => sp.totalFareAmount));
                                        if (TotalChildFare > 0)
                                        {
                                            fareBreakDown.Add(new FareBreakDown { EnKey = "Child", Label = childLabel, Value = string.Format("{0:n0} {1} ", TotalChildFare, MyReservation.currencyCode), IsHeader = true });
                                        }
                                        var TotalInfantFare = fareDetails.Sum(s => s.passengerFares.Where(p => p.PaxType == PassengerTypeCode.INF).Sum(sp => sp.totalFareAmount));
                                        if (TotalInfantFare > 0)
                                        {
                                            fareBreakDown.Add(new FareBreakDown { EnKey = "Infant", Label = infantLabel, Value = string.Format("{0:n0} {1} ", TotalInfantFare, MyReservation.currencyCode), IsHeader = true });
                                        }
                                    }
                                }
                                else if (segment?.flight == null && MyReservation.NumberOfAncillaryOnly > 0 && MyReservation.PriceBreakdowns != null)
                                {
                                    // Segments without a flight take this branch only when the
                                    // reservation has ancillary-only items and a non-null
                                    // PriceBreakdowns. Its rows are added once for each such
                                    // segment.
                                    if (MyReservation.PriceBreakdowns != null)
                                        foreach (var price in MyReservation.PriceBreakdowns)
                                        {
                                            // Under the am-ET culture, the Taxes, Total, BaseFare,
                                            // SurCharges and Ancillaries rows are labelled with
                                            // the enum name instead of the stored label. Other
                                            // keys, and any key in other cultures, keep the stored
                                            // label.
                                            if (price.EnKey.Equals(EnActionType.Taxes.ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                && string.Equals(Settings.Current.Culture, "am-ET", StringComparison.OrdinalIgnoreCase))
                                            {
                                                fareBreakDown.Add(new FareBreakDown { EnKey = price.EnKey, Label = EnActionType.Taxes.ToString(), Value = price.Value, IsHeader = price.IsHeader, IsLineBreak = price.IsLineBreak, IsTotal = price.IsTotal });
                                            }

                                            else if (price.EnKey.Equals(EnActionType.Total.ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                       && string.Equals(Settings.Current.Culture, "am-ET", StringComparison.OrdinalIgnoreCase))
                                            {
                                                fareBreakDown.Add(new FareBreakDown { EnKey = price.EnKey, Label = EnActionType.Total.ToString(), Value = price.Value, IsHeader = price.IsHeader, IsLineBreak = price.IsLineBreak, IsTotal = price.IsTotal });
                                            }
                                            else if (price.EnKey.Equals(EnActionType.BaseFare.ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                         && string.Equals(Settings.Current.Culture, "am-ET", StringComparison.OrdinalIgnoreCase))
                                            {
                                                fareBreakDown.Add(new FareBreakDown { EnKey = price.EnKey, Label = EnActionType.BaseFare.ToString(), Value = price.Value, IsHeader = price.IsHeader, IsLineBreak = price.IsLineBreak, IsTotal = price.IsTotal });
                                            }
                                            else if (price.EnKey.Equals(EnActionType.SurCharges.ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                        && string.Equals(Settings.Current.Culture, "am-ET", StringComparison.OrdinalIgnoreCase))
                                            {
                                                fareBreakDown.Add(new FareBreakDown
                                                {
                                                    EnKey = price.EnKey,
                                                    Label = EnActionType.SurCharges.ToString(),
                                                    Value = price.Value,
                                                    IsHeader = price.IsHeader,
                                                    IsLineBreak = price.IsLineBreak,
                                                    IsTotal = price.IsTotal
                                                });
                                            }
                                            else if (price.EnKey.Equals(EnActionType.Ancillaries.ToString(), StringComparison.CurrentCultureIgnoreCase)
                                                        && string.Equals(Settings.Current.Culture, "am-ET", StringComparison.OrdinalIgnoreCase))
                                            {
                                                fareBreakDown.Add(new FareBreakDown
                                                {
                                                    EnKey = price.EnKey,
                                                    Label = EnActionType.Ancillaries.ToString(),
                                                    Value = price.Value,
                                                    IsHeader = price.IsHeader,
                                                    IsLineBreak = price.IsLineBreak,
                                                    IsTotal = price.IsTotal
                                                });
                                            }
                                            else
                                            {
                                                // This branch also catches the five known keys when
                                                // the culture is not am-ET, so those rows keep their
                                                // stored labels.
                                                fareBreakDown.Add(new FareBreakDown { EnKey = price.EnKey, Label = price.Label, Value = price.Value, IsHeader = price.IsHeader, IsLineBreak = price.IsLineBreak, IsTotal = price.IsTotal });
                                            }
                                        }
                                }
                            }
                }

                // Each header is added to TotalFareBreakDown just before its tax rows, so each
                // passenger type's taxes are listed directly under it.
                if (fareBreakDown.Count > 0)
                {
                    foreach (var i in fareBreakDown)
                    {
                        TotalFareBreakDown.Add(i);

                        // Only rows whose label equals one of the three passenger labels, and
                        // whose count is above zero, get tax rows.
                        if ((i.Label == adultLabel && NumberofAdult > 0)
                            || (i.Label == childLabel && NumberofChild > 0)
                            || (i.Label == infantLabel && NumberofInfant > 0))
                        {
                            // A header without an English key, or a reservation whose first
                            // segment has no tax breakdown, keeps its header but gets no tax rows.
                            if (i.EnKey == null) continue;
                            // Tax rows always come from the first flight segment, whichever
                            // segment produced the header.
                            taxBreakDown = MyReservation?.flightSegments?.FirstOrDefault()?.TaxBreakDown;
                            if (taxBreakDown == null) continue;
                            // Only this passenger type's entries are passed, with zero totals, so
                            // its tax rows follow the header already added without a second one.
                            var paxType = i.Label == adultLabel ? "ADT" : i.Label == childLabel ? "CHD" : "INF";
                            // Because only ADT, CHD or INF entries are passed, the default case in
                            // the called method is never reached from here.
                            PrepareTaxAndSurchanrgeListForTripSummery(taxBreakDown.Where(t => t.PassengerType == paxType).ToList(), adultTotal: 0, childTotal: 0, infantTotal: 0, currCode: MyReservation?.currencyCode);


                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog<string>(ex, this.GetType().FullName, this.GetType().Name);
            }
        }


        #endregion

        #region PrepareTaxAndSurchanrgeListForTripSummery(

        /// <summary>
        /// Appends one optional header per passenger type, plus a row for each tax detail, to
        /// TotalFareBreakDown. A total that is zero or negative produces no header for its type.
        /// </summary>
        public void PrepareTaxAndSurchanrgeListForTripSummery(
          List<TaxBreakDown> fareBreakDown,
          double adultTotal,
          double childTotal,
          double infantTotal, string currCode = null)
        {
            try
            {
                if (fareBreakDown != null)
                {
                    var orderedFareBreakDown = fareBreakDown.OrderBy(t => t.PassengerType);
                    foreach (var tax in fareBreakDown)
                    {
                        // The switch reads the entries in list order; the header for a type is
                        // added at the first entry of that type.
                        switch (tax.PassengerType)
                        {
                            case "ADT":
                                // Adds the header only at the first ADT entry, then zeroes the
                                // total so later ADT entries add no second header. For example,
                                // with adultTotal 1500.2 and two ADT entries, one header "1,501"
                                // plus the currency is added, because Math.Ceiling rounds up.
                                if (adultTotal > 0)
                                {
                                    TotalFareBreakDown.Add(new FareBreakDown { EnKey = adultLabel, Label = adultLabel, Value = string.Format("{0:n0} {1}", Math.Ceiling(adultTotal), currCode), IsHeader = true });
                                }
                                // Zeroing happens even when no header was added, so the rule of at
                                // most one header per type holds for every total.
                                adultTotal = 0;
                                break;
                            case "CHD":
                                if (childTotal > 0)
                                {
                                    TotalFareBreakDown.Add(new FareBreakDown { EnKey = childLabel, Label = childLabel, Value = string.Format("{0:n0} {1}", Math.Ceiling(childTotal), currCode), IsHeader = true });
                                }
                                childTotal = 0;
                                break;
                            case "INF":
                                if (infantTotal > 0)
                                {
                                    TotalFareBreakDown.Add(new FareBreakDown { EnKey = infantLabel, Label = infantLabel, Value = string.Format("{0:n0} {1}", Math.Ceiling(infantTotal), currCode), IsHeader = true });
                                }
                                infantTotal = 0;
                                break;

                            // Passenger types other than the three known codes get a header
                            // showing their own TaxValue, and the header is repeated for each such
                            // entry.
                            default:
                                TotalFareBreakDown.Add(new FareBreakDown { EnKey = tax.PassengerType, Label = tax.PassengerType, Value = string.Format("{0:n0} {1}", tax.TaxValue, currCode), IsHeader = true });
                                break;
                        }

                        // Detail rows follow whichever header was added for their entry, or follow
                        // the earlier rows when no header was added.
                        if (tax.taxBreakDownDetails != null)
                        {
                            if (tax.taxBreakDownDetails?.Count > 0)
                            {
                                foreach (var taxDetail in tax.taxBreakDownDetails)
                                {
                                    // Detail rows use the passenger type as their key and copy the
                                    // tax name and value as given; the value is not reformatted
                                    // with the currency code.
                                    TotalFareBreakDown.Add(new FareBreakDown { EnKey = tax.PassengerType, Label = taxDetail.taxName, Value = taxDetail.taxValue });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, the input list is logged with the exception. Rows already appended
                // stay in TotalFareBreakDown.
                Utility.ErrorLog<List<TaxBreakDown>>(ex, this.GetType().FullName + "." + this.GetType().Name, fareBreakDown);
            }
        }

        #endregion
    }
}
