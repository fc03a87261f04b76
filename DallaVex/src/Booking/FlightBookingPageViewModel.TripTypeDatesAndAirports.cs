/*
 * Drives the flight search form's trip-type switch, date pickers and airport pickers, and prepares
 * the exchange flow for an existing booking. Trip-type taps reset the allowed date windows and
 * toggle the one-way, round-trip and multi-city flags and label colours. The date handlers then
 * write display strings and colours for departure and return, using an iOS calendar page or a
 * platform date picker. PrepareExchange calls the exchange service with PNR and LastName; on an OK
 * status it hands the exchange direction to ConstructExchangeUI, asking ChooseWhatToExchange first
 * for round trips. The airport handlers push a modal picker whose callback writes the chosen
 * airport into the shared departure or arrival properties, and what each handler does depends on
 * the trip type and IsExchangeFlight set earlier.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;


using Fusillade;

using Plugin.Connectivity;

using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Application = Xamarin.Forms.Application;

using Newtonsoft.Json;

using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using DallaVex.Booking.Exchange;
using DallaVex.Booking.Helpers;

using Microsoft.CognitiveServices.Speech;
using Microsoft.CognitiveServices.Speech.Audio;


namespace DallaVex.Booking
{
    public partial class FlightBookingPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Switches the form between trip types. The string is matched case-insensitively against
        /// "RoundTrip" and "OneWay"; any other non-null value selects multi-city. A null value
        /// changes no flag or colour, though the date windows below are still reset for a normal
        /// booking.
        /// </summary>
        private void TripTypeButton_Clicked(string tripType)
        {
            // Exchange bookings keep whatever date limits they already have. The return window
            // ends one day after the departure window (330 against 329 days from now), so a
            // departure on the last allowed day can still be paired with a next-day return.
            if (!IsExchangeFlight)
            {
                DepartureMinimumDate = todayDate;
                DepartureMaximumDate = DateTime.Now.AddDays(329);
                ReturnMinimumDate = todayDate;
                ReturnMaximumDate = DateTime.Now.AddDays(330);
            }

            if (tripType != null)
            {
                if (tripType.Equals("RoundTrip", StringComparison.OrdinalIgnoreCase))
                {
                    // The selected tab takes the etColor theme resource and the other two take the
                    // fixed hex colour; each branch below follows the same pattern.
                    OneWayLabelColor = Color.FromHex("#8e8e8e");
                    RoundTripLabelColor = (Color)Application.Current.Resources["etColor"];
                    MultiCityLabelColor = Color.FromHex("#8e8e8e");
                    FASingleArrow = false;
                    IsRoundTrip = true;
                    IsOneWay = false;
                    IsMultiCities = false;
                    TripType = TripType.RoundTrip;

                    // Writes only when the text differs, so a round-trip tap after multi-city
                    // restores the label that was replaced by AddAnotherFlight.
                    if (FindFlightsButtonText != Resources.FindFlights)
                    {
                        FindFlightsButtonText = Resources.FindFlights;
                    }
                }
                else if (tripType.Equals("OneWay", StringComparison.OrdinalIgnoreCase))
                {

                    OneWayLabelColor = (Color)Application.Current.Resources["etColor"];
                    RoundTripLabelColor = Color.FromHex("#8e8e8e");
                    MultiCityLabelColor = Color.FromHex("#8e8e8e");
                    FASingleArrow = true;
                    IsOneWay = true;
                    IsRoundTrip = false;
                    IsMultiCities = false;
                    TripType = TripType.OneWay;

                    // One-way has no return, so the return fields go back to their placeholder:
                    // todayDatePlusFive as month-day, the SelectReturn prompt as long text, both
                    // inactive. ReturnDate itself is not cleared. The SelectReturn text is the
                    // marker that DepartureDateChange and the iOS calendar path test to see that
                    // no return is chosen.
                    ReturnMonthDay = todayDatePlusFive.ToString("dd/MM", Resources.Culture);
                    ReturnDateLong = Resources.SelectReturn;
                    ReturnMonthDayColor = inactiveFontColor;
                    ReturnDateLongColor = inactiveFontColor;

                    if (FindFlightsButtonText != Resources.FindFlights)
                    {
                        FindFlightsButtonText = Resources.FindFlights;
                    }
                }
                else
                {
                    MultiCityLabelColor = (Color)Application.Current.Resources["etColor"];
                    RoundTripLabelColor = Color.FromHex("#8e8e8e");
                    OneWayLabelColor = Color.FromHex("#8e8e8e");
                    FASingleArrow = true;
                    IsMultiCities = true;
                    IsOneWay = false;
                    IsRoundTrip = false;
                    TripType = TripType.MultiStop;

                    // Multi-city relabels the main button to AddAnotherFlight, which the other two
                    // branches switch back, and resets the return fields exactly as one-way does.
                    FindFlightsButtonText = Resources.AddAnotherFlight;
                    ReturnMonthDay = todayDatePlusFive.ToString("dd/MM", Resources.Culture);
                    ReturnDateLong = Resources.SelectReturn;
                    ReturnMonthDayColor = inactiveFontColor;
                    ReturnDateLongColor = inactiveFontColor;
                }
            }
        }
        // Show when tapped return date
        private void ReturnDateButton_Clicked(DatePicker returnDatePicker)
        {

            // Unfocusing first makes the following Focus call open the picker again even when it
            // already holds focus.
            if (returnDatePicker.IsFocused)
            {
                returnDatePicker.Unfocus();
            }

            returnDatePicker.Focus();

        }

        //Show when tapped departure date
        private async Task DepartureDateButton_Clicked(DatePicker departureDatePicker)
        {

            // Both platform paths share one catch, which logs the error and shows the generic
            // retry toast.
            try
            {
                // On iOS a full calendar page replaces the native picker; other platforms focus
                // the DatePicker passed in.
                if (Device.RuntimePlatform == "iOS")
                {
                    DateTime? defaultDepartureDate = DepartureDate;
                    DateTime? defaultReturnDate = ReturnDate;
                    // The calendar range runs from now to one year ahead, separate from the 329
                    // and 330 day limits that TripTypeButton_Clicked puts on the pickers.
                    DateTime minDate = DateTime.Now;
                    DateTime maxDate = DateTime.Now.AddYears(1);
                    // Placeholder labels mean nothing has been picked yet, so the calendar opens
                    // with no preselected date instead of the stored DepartureDate or ReturnDate.
                    if (DepartureDateLong == Resources.SelectDepart)
                    {
                        defaultDepartureDate = null;
                    }
                    if (ReturnDateLong == Resources.SelectReturn)
                    {
                        defaultReturnDate = null;
                    }
                    var calendarPage = new CalendarPage(TripType, (departureDate, returnDate) =>
                    {
                        // If the new departure falls after the stored return date, ReturnDate is
                        // moved up to it first, so the stored pair never has return before
                        // departure. Example: stored return on day 10, picked departure on day 12,
                        // ReturnDate becomes day 12.
                        if (departureDate > ReturnDate)
                        {

                            ReturnDate = departureDate;
                        }

                        DepartureMonthDay = departureDate.ToString("dd/MM", Resources.Culture);
                        // The Ethiopian-calendar setting chooses between etCalenar formatting and
                        // the culture's "ddd, dd MMM yyyy" format; the short "dd/MM" text always
                        // uses the culture.
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateLong = etCalenar.FormatDate(departureDate, EthiopianCalendarFormat.EEE__dd_MMM__yyyy);
                        }
                        else
                        {
                            DepartureDateLong = departureDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                        }
                        DepartureMonthDayColor = Color.Black;
                        DepartureDateLongColor = Color.Black;
                        DepartureDate = departureDate;

                        // A return date from the calendar is applied only for round trips. For
                        // other trip types, or when no return came back, the return fields show
                        // the placeholder while ReturnDate keeps its value, including any move
                        // made above.
                        if (TripType == TripType.RoundTrip && returnDate != null)
                        {
                            ReturnMonthDay = returnDate.Value.ToString("dd/MM", Resources.Culture);
                            ReturnMonthDayColor = Color.Black;
                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                ReturnDateLong = etCalenar.FormatDate(returnDate.Value, EthiopianCalendarFormat.EEE__dd_MMM__yyyy);
                            }
                            else
                            {
                                ReturnDateLong = returnDate.Value.ToString("ddd, dd MMM yyyy", Resources.Culture);
                            }
                            ReturnDateLongColor = Color.Black;
                            ReturnDate = returnDate.Value;
                        }
                        else
                        {
                            ReturnMonthDay = todayDatePlusFive.ToString("dd/MM", Resources.Culture);
                            ReturnDateLong = Resources.SelectReturn;
                            ReturnMonthDayColor = inactiveFontColor;
                            ReturnDateLongColor = inactiveFontColor;
                        }

                    }, defaultDepartureDate, defaultReturnDate, minDate, maxDate);

                    calendarPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(calendarPage);
                }
                else
                {
                    if (departureDatePicker != null)
                    {
                        // Focus is requested on the main thread, with the same unfocus-then-focus
                        // step as the return picker.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (departureDatePicker.IsFocused)
                            {
                                departureDatePicker.Unfocus();
                            }

                            departureDatePicker.Focus();
                        });
                    }
                    else
                    {
                        // A missing picker shows only the generic retry toast; no date changes.
                        Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(this.GetType().FullName + "." + this.GetType().Name, departureDatePicker);
                Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Warning);
            }

        }

        /// <summary>
        /// Applies a date chosen on the departure picker to the display labels. In a round trip
        /// with a return already chosen, a departure on a later calendar day is rejected: the
        /// departure fields revert to the tommorowDate placeholder, an error toast appears and
        /// nothing else is written. Times are dropped before comparing, so the same day passes.
        /// Example: return on day 10, picking day 12 gives a positive Compare and is undone;
        /// picking day 10 is accepted.
        /// </summary>
        public void DepartureDateChange(DateTime selectedDepartureDate)
        {
            try
            {
                // When both departure labels already hold text, only the colours are reset. The
                // round-trip order check below runs in either case.
                if (!string.IsNullOrEmpty(DepartureDateLong) && !string.IsNullOrEmpty(DepartureMonthDay))
                {
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                }
                if (TripType == TripType.RoundTrip)
                {
                    // While ReturnDateLong still shows the SelectReturn prompt, ReturnDate holds
                    // no user choice, so the order rule is skipped.
                    if (DateTime.Compare(selectedDepartureDate.Date, ReturnDate.Date) > 0 && !ReturnDateLong.Equals(Resources.SelectReturn, StringComparison.OrdinalIgnoreCase))
                    {
                        DepartureMonthDay = tommorowDate.ToString("dd/MM", Resources.Culture);
                        DepartureDateLong = Resources.SelectDepart;
                        DepartureMonthDayColor = inactiveFontColor;
                        DepartureDateLongColor = inactiveFontColor;
                        Resources.DepartureDateCanNotBeAfterArrivalDate.ToToast(ToastNotificationType.Error);
                        return;
                    }
                }

                // Labels are written only once IsViewModelInitialed is true, so a date change
                // before that leaves the departure placeholder text as it is.
                if (IsViewModelInitialed)
                {
                    DepartureMonthDay = selectedDepartureDate.ToString("dd/MM", Resources.Culture);
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        DepartureDateLong = etCalenar.FormatDate(selectedDepartureDate, EthiopianCalendarFormat.EEE__dd_MMM__yyyy);
                    }
                    else
                    {
                        DepartureDateLong = selectedDepartureDate.ToString("ddd, dd MMM yyyy", Resources.Culture);
                    }
                    DepartureMonthDayColor = Color.Black;
                    DepartureDateLongColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the selected date and swallowed; labels keep whatever was
                // written before the failure.
                ex.ErrorLog(GetType().FullName + "." + GetType().Name, selectedDepartureDate);
            }
        }
        /// <summary>
        /// Asks which leg to exchange and colours the form to match: the chosen leg's airport and
        /// date fields turn black and the other leg's turn inactive, while Both turns all of them
        /// black. The answer is trimmed and matched case-insensitively against the three resource
        /// labels. Any other non-null answer pops the current page and keeps Unknown. With isEdit
        /// true the layout is rebuilt here through ConstructExchangeUI; PrepareExchange passes
        /// false and calls it itself.
        /// </summary>
        public async Task<ExchangeType> ChooseWhatToExchange(bool isEdit = true)
        {
            ExchangeType choosedExchangeType = ExchangeType.Unknown;
            try
            {
                string selectedItem = await BookingUtility.ChooseNotification(Resources.WhichFlightToChange, new string[] { Resources.DepartureFlight, Resources.ReturnFlight, Resources.BookingClassBoth });

                // The test fails only when no answer came back; an empty or blank answer passes
                // and reaches the final branch.
                if (selectedItem?.Trim() != null)
                {
                    if (selectedItem.Trim().Equals(Resources.BookingClassBoth, StringComparison.OrdinalIgnoreCase))
                    {
                        WhatToXchangeToolBarText = selectedItem;
                        choosedExchangeType = ExchangeType.Both;
                        DepartureAirportCodeColor = Color.Black;
                        DepartureAirportNameColor = Color.Black;
                        DepartureDateLongColor = Color.Black;
                        DepartureMonthDayColor = Color.Black;
                        ArrivalAirportNameColor = Color.Black;
                        ArrivalAirportCodeColor = Color.Black;
                        ReturnDateLongColor = Color.Black;
                        ReturnMonthDayColor = Color.Black;
                    }
                    else if (selectedItem.Trim().Equals(Resources.DepartureFlight, StringComparison.OrdinalIgnoreCase))
                    {
                        WhatToXchangeToolBarText = selectedItem;
                        choosedExchangeType = ExchangeType.Outbound;
                        ArrivalAirportNameColor = inactiveFontColor;
                        ArrivalAirportCodeColor = inactiveFontColor;
                        ReturnDateLongColor = inactiveFontColor;
                        ReturnMonthDayColor = inactiveFontColor;

                        DepartureAirportCodeColor = Color.Black;
                        DepartureAirportNameColor = Color.Black;
                        DepartureDateLongColor = Color.Black;
                        DepartureMonthDayColor = Color.Black;

                    }
                    else if (selectedItem.Trim().Equals(Resources.ReturnFlight, StringComparison.OrdinalIgnoreCase))
                    {
                        WhatToXchangeToolBarText = selectedItem;
                        choosedExchangeType = ExchangeType.Inbound;
                        DepartureAirportCodeColor = inactiveFontColor;
                        DepartureAirportNameColor = inactiveFontColor;
                        DepartureDateLongColor = inactiveFontColor;
                        DepartureMonthDayColor = inactiveFontColor;

                        ArrivalAirportNameColor = Color.Black;
                        ArrivalAirportCodeColor = Color.Black;
                        ReturnDateLongColor = Color.Black;
                        ReturnMonthDayColor = Color.Black;
                    }
                    else
                    {
                        await PageService.GetPageServiceInstance.OnPopAsync();
                    }
                }
                // exchangeTypeForDatePicker is overwritten on every call, Unknown included, before
                // any rebuild.
                exchangeTypeForDatePicker = choosedExchangeType;
                if (isEdit)
                {
                    await this.ConstructExchangeUI(choosedExchangeType);
                }

            }
            catch (Exception ex)
            {
                // On failure the error is logged and the type chosen before the failure, or
                // Unknown, is returned.
                ex.ErrorLog(GetType().FullName + "." + GetType().Name, isEdit);
            }
            return choosedExchangeType;
        }
        /// <summary>
        /// Starts an exchange for the booking identified by PNR and LastName. Without a connection
        /// it shows an error and returns before touching any state. Otherwise it clears earlier
        /// results, maps the class setting, calls InitializeExchangeAsync and, for an OK status,
        /// hands a one-way or round-trip booking to ConstructExchangeUI. Each failure path except
        /// an exception ends in an error dialog whose text ends with ContactET.
        /// </summary>
        public async Task PrepareExchange(IList<ToolbarItem> ToolbarItems)
        {
            if (!(CrossConnectivity.Current.IsConnected))
            {
                await BookingUtility.ErrorNotification(Resources.Error, Resources.ThereIsNoInternetConnectionPleaseConnectAndTryAgain);
                return;
            }

            try
            {
                // Results of a previous attempt are cleared before the request, so a failed
                // attempt shows no stale message or flight list.
                MessageDisplay = string.Empty;
                FlightList = new ObservableCollection<ExchangeFlight>();
                // Setting value "1" maps to Economy and "2" to Business; any other value leaves
                // BookingClass unchanged.
                if (Settings.Current.ChooseFlightClass.Equals("1"))
                {
                    BookingClass = Resources.Economy;
                }
                else if (Settings.Current.ChooseFlightClass.Equals("2"))
                {
                    BookingClass = Resources.Business;
                }
                // Once the response carries a status, the hud is disposed early, before any dialog
                // or UI rebuild below; otherwise the using block disposes it on exit.
                using (var hud = new HUD())
                {
                    ExchangeInitializeResponse exchangeInitializeResponseResult = await exchangeService.InitializeExchangeAsync(Priority.UserInitiated, new ExchangeInitializeRequest()
                    {
                        PNR = PNR,
                        lastName = LastName
                    },
                                                        "Bearer OAUTH-TOKEN");

                    // The response stays in the field even when its status is not OK, and the
                    // catch block logs it.
                    exchangeInitializeResponse = exchangeInitializeResponseResult;
                    if (exchangeInitializeResponse?.StatusAPI != null)
                    {
                        hud.Dispose();

                        // Success means StatusAPI equals the name of OperationStatus.OK, compared
                        // case-insensitively, so "ok" and "OK" both pass.
                        if (!string.Equals(exchangeInitializeResponse.StatusAPI, Enum.GetName(typeof(DallaVex.Shared.OperationStatus), Shared.OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                        {
                            // "Session Expired" takes the session-expired flow; any other message
                            // shows the API message followed by the comma-joined ErrorList. Both
                            // then fall through to the error dialog. Example: message "Invalid
                            // PNR" with errors E1 and E2 gives "Invalid PNR E1,E2", then a line
                            // break and ContactET.
                            if (exchangeInitializeResponse.MessageAPI != null && exchangeInitializeResponse.MessageAPI.Equals("Session Expired", StringComparison.OrdinalIgnoreCase))
                            {
                                await BookingUtility.BookingSessionExpired(false);
                            }
                            else
                            {
                                DallaVex.Shared.AppUserFreindlyMessage.StatusNotOkMessage(string.Format("{0} {1}", exchangeInitializeResponse?.MessageAPI,
                                    (exchangeInitializeResponse.ErrorList?.Count > 0 ? string.Join(",", exchangeInitializeResponse.ErrorList) : "")));
                            }

                            MessageDisplay = string.Format("{0} {1}", exchangeInitializeResponse?.MessageAPI,
                                (exchangeInitializeResponse.ErrorList?.Count > 0 ? string.Join(",", exchangeInitializeResponse.ErrorList) : ""));

                            MessageDisplay = MessageDisplay + "\n" + Resources.ContactET;

                            await DallaVex.Booking.Helpers.BookingUtility.ErrorNotification(Resources.Error, MessageDisplay);
                            return;
                        }
                        else
                        {
                            // Only one-way and round-trip bookings can be exchanged; any other
                            // trip type gets the ExchangeNotApplicable toast and dialog.
                            if ((exchangeInitializeResponse.TripType == Shared.TripTypeExch.OneWay) || (exchangeInitializeResponse.TripType == Shared.TripTypeExch.RoundTrip))
                            {
                                if (exchangeInitializeResponse.TripType == Shared.TripTypeExch.RoundTrip)
                                {
                                    // isEdit is false, so ChooseWhatToExchange does not build the
                                    // UI; it is built once here with its answer, Unknown included.
                                    var tempExchangeUI = await ChooseWhatToExchange(false);
                                    await ConstructExchangeUI(tempExchangeUI);
                                }
                                else
                                {
                                    // For one-way bookings the toolbar is cut to its first item.
                                    // Index 2 is removed before index 1 so the first removal does
                                    // not shift the second: A, B, C becomes A, B and then A; with
                                    // two items only the second step runs.
                                    if (ToolbarItems.Count > 2)
                                    {
                                        ToolbarItems.RemoveAt(2);
                                    }
                                    if (ToolbarItems.Count > 1)
                                    {
                                        ToolbarItems.RemoveAt(1);
                                    }
                                    await ConstructExchangeUI(ExchangeType.Outbound);
                                }
                            }
                            else
                            {
                                Resources.ExchangeNotApplicable.ToToast(ToastNotificationType.Warning);

                                MessageDisplay = Resources.ExchangeNotApplicable;

                                MessageDisplay = MessageDisplay + "\n" + Resources.ContactET;

                                await DallaVex.Booking.Helpers.BookingUtility.ErrorNotification(Resources.Error, MessageDisplay);
                                return;
                            }
                        }

                    }
                    else
                    {
                        // A response without StatusAPI lands here; MessageDisplay was cleared
                        // above, so the dialog text is a line break followed by ContactET.
                        MessageDisplay = MessageDisplay + "\n" + Resources.ContactET;
                        DallaVex.Shared.AppUserFreindlyMessage.NullValueMessage();
                        await DallaVex.Booking.Helpers.BookingUtility.ErrorNotification(Resources.Error, MessageDisplay);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(this.GetType().FullName + "." + this.GetType().Name, exchangeInitializeResponse);
                // Exceptions show their raw message, without the ContactET text.
                await DallaVex.Booking.Helpers.BookingUtility.ErrorNotification(Resources.Error, ex.Message);
            }
        }
        /// <summary>
        /// Marks the airport as recently used with the current time and passes it to the
        /// recent-airports cache. The object itself is modified, so the same instance stored in
        /// DepartureAirport afterwards carries IsRecent and the timestamp.
        /// </summary>
        private async Task AirportChangedAsync(Airport airport)
        {
            airport.IsRecent = true;
            airport.RecentSelectedTime = DateTime.Now;
            await _iAirportService.CacheRecentAirportsAsync(airport);
        }
        /// <summary>
        /// Opens the departure airport picker unless IsBusy is set; an empty airportType opens
        /// nothing. The picker's callback does the work. In a normal booking it caches the airport
        /// as recent, stores it in every departure field, recomputes IsOriginAndDestinationSelected
        /// and closes the modal. In an exchange it stores only a non-null airport and sets
        /// HasChange by comparing its code with PrevDepartureAirport.
        /// </summary>
        private async Task SelectDepartureAirportButton_Clicked(string airportType)
        {
            if (IsBusy)
            {
                return;
            }

            try
            {
                using (new Busy(this))
                {
                    if (!string.IsNullOrEmpty(airportType))
                    {

                        IAZDepartureAirport iAZAirport = new AZAirport();
                        iAZAirport.SelectedArrivalAirport = ArrivalAirport;
                        iAZAirport.PrevDepartureAirport = DepartureAirport;

                        AirportPickerTabbedPage AZAirporetPage;

                        if (!IsExchangeFlight) //For normal booking
                        {
                            // The picker gets the opposite end as context: for "Arrival" the
                            // current departure code and name, otherwise the arrival's. The last
                            // argument is true here and false in the arrival picker.
                            AZAirporetPage = new AirportPickerTabbedPage(iAZAirport, async (selectedAirport) =>
                            {
                                // Before the departure is stored, an empty arrival can be filled
                                // from the DefaultAirport setting if that setting holds a code in
                                // parentheses that the arrival list for the new departure
                                // contains.
                                if (airportType == "Departure")
                                {
                                    if (!string.IsNullOrEmpty(Settings.Current.DefaultAirport))
                                    {
                                        if (string.IsNullOrEmpty(ArrivalAirport?.AirportShortName) && Settings.Current.DefaultAirport.Length > 4)
                                        {
                                            // This list is requested for the newly selected
                                            // departure airport. DepartureAirport is replaced
                                            // only further down.
                                            var targetAirport = await _iAirportService.GetArrivalAirportListWithFavoriteAsync(Priority.UserInitiated, selectedAirport, "Bearer OAUTH-TOKEN");

                                            // The length check makes sure three characters follow
                                            // the opening parenthesis before Substring reads them.
                                            // Example: "City (ABC)" has '(' at index 5 and 10
                                            // characters; 10 is more than 8, and Substring(6, 3)
                                            // yields "ABC", which is matched case-insensitively
                                            // against each AirportCode.
                                            if (targetAirport?.AirportList!=null && Settings.Current.DefaultAirport.Contains("(") && Settings.Current.DefaultAirport.ToCharArray().Count() > (Settings.Current.DefaultAirport.IndexOf('(') + 3))
                                            {
                                                if (targetAirport.AirportList.Where(a => a.AirportCode?.ToLower() == Settings.Current.DefaultAirport.Substring((Settings.Current.DefaultAirport.IndexOf('(') + 1), 3)?.ToLower()).FirstOrDefault() != null)
                                                {
                                                    if (Settings.Current.DefaultAirport.Contains("(") && Settings.Current.DefaultAirport.ToCharArray().Count() > (Settings.Current.DefaultAirport.IndexOf('(') + 3))
                                                    {
                                                        ArrivalAirport = targetAirport.AirportList
                                                            .Where(a => a.AirportCode.ToLower() == Settings.Current.DefaultAirport.Substring((Settings.Current.DefaultAirport.IndexOf('(') + 1), 3).ToLower()).FirstOrDefault();
                                                    }
                                                    if (ArrivalAirport != null)
                                                    {
                                                        ArrivalAirportCode = ArrivalAirport.AirportCode;
                                                        ArrivalAirportName = ArrivalAirport.AirportShortName;
                                                        ArrivalAirportFullName = ArrivalAirport.AirportName;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // The selection is cached as recent before the departure
                                // properties take it.
                                await AirportChangedAsync(selectedAirport);
                                DepartureAirport = selectedAirport;
                                DepartureAirportCode = selectedAirport?.AirportCode;
                                DepartureAirportCodeColor = Color.Black;
                                DepartureAirportName = selectedAirport?.AirportShortName;
                                DepartureAirportFullName = selectedAirport?.AirportName;
                                DepartureAirportNameColor = Color.Black;

                                // Both ends must be set for IsOriginAndDestinationSelected; a null
                                // selection clears it.
                                if (DepartureAirport != null && ArrivalAirport != null)
                                {
                                    IsOriginAndDestinationSelected = true;
                                }
                                else
                                {
                                    IsOriginAndDestinationSelected = false;
                                }

                                await PageService.GetPageServiceInstance.OnPopModalAsync();
                            }, airportType == "Arrival" ? DepartureAirport?.AirportCode : ArrivalAirport?.AirportCode, airportType == "Arrival" ? DepartureAirport?.AirportName : ArrivalAirport?.AirportName, true);
                            await PageService.GetPageServiceInstance.OnPushModalAsync(AZAirporetPage);
                        }
                        else if (IsExchangeFlight) //For Exchange
                        {
                            // In exchange mode the current departure is also passed in as
                            // selectedArrAirport, and a null selection only closes the picker,
                            // leaving every field unchanged.
                            Airport selectedArrAirport = DepartureAirport;
                            AZAirporetPage = new AirportPickerTabbedPage(iAZAirport, async (selectedAirport) =>
                            {
                                if (selectedAirport != null)
                                {
                                    DepartureAirport = selectedAirport;
                                    DepartureAirportCode = selectedAirport?.AirportCode;
                                    DepartureAirportCodeColor = Color.Black;
                                    DepartureAirportName = selectedAirport?.AirportShortName;
                                    DepartureAirportFullName = selectedAirport?.AirportName;
                                    DepartureAirportNameColor = Color.Black;
                                    // HasChange reflects only the latest pick: choosing the
                                    // original code again sets it back to false.
                                    // selectedFullFlightDetails gets the airport only when the
                                    // code differs from PrevDepartureAirport.
                                    if (PrevDepartureAirport != DepartureAirport.AirportCode)
                                    {
                                        selectedFullFlightDetails.DepartureAirport = DepartureAirport;
                                        HasChange = true;
                                    }
                                    else
                                    {
                                        HasChange = false;
                                    }

                                }
                                await PageService.GetPageServiceInstance.OnPopModalAsync();
                            }, ArrivalAirport?.AirportCode, ArrivalAirport?.AirportShortName, true, true, selectedArrAirport);
                            await PageService.GetPageServiceInstance.OnPushModalAsync(AZAirporetPage);
                        }
                        // selectedFullFlightDetails is published to BookingGlobalVariables in both
                        // modes, right after the picker is pushed.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the picker may not have opened.
                ex.ErrorLog(this.GetType().FullName + " . " + this.GetType().Name);
            }

        }
        //Show when arrival airport button or arrow image triggers
        private async Task SelectArrivalAirportButton_Clicked(string airportType)
        {
            if (IsBusy)
            {
                return;
            }

            using (new Busy(this))
            {
                if (!string.IsNullOrEmpty(airportType))
                {
                    IAZArrivalAirport iAZAirport = new AZAirport();
                    iAZAirport.SelectedDepartureAirport = DepartureAirport;
                    iAZAirport.PrevArrivalAirport = ArrivalAirport;

                    AirportPickerTabbedPage AZAirporetPage;

                    if (!IsExchangeFlight) //For normal booking
                    {

                        AZAirporetPage = new AirportPickerTabbedPage(iAZAirport, async (selectedAirport) =>
                        {
                            ArrivalAirport = selectedAirport;
                            ArrivalAirportCode = selectedAirport?.AirportCode;
                            ArrivalAirportCodeColor = Color.Black;
                            ArrivalAirportName = selectedAirport?.AirportShortName;
                            ArrivalAirportFullName = selectedAirport?.AirportName;
                            ArrivalAirportNameColor = Color.Black;

                            // Unlike the exchange callback, a null selection is stored here, which
                            // clears the arrival code and names and makes
                            // IsOriginAndDestinationSelected false.
                            if (DepartureAirport != null && ArrivalAirport != null)
                            {
                                IsOriginAndDestinationSelected = true;
                            }
                            else
                            {
                                IsOriginAndDestinationSelected = false;
                            }
                            await PageService.GetPageServiceInstance.OnPopModalAsync();
                        }, airportType == "Arrival" ? DepartureAirport?.AirportCode : ArrivalAirport?.AirportCode, airportType == "Arrival" ? DepartureAirport?.AirportName : ArrivalAirport?.AirportName, false);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(AZAirporetPage);
                    }
                    else if (IsExchangeFlight) //For Exchange
                    {
                        // The current arrival is passed to the picker as selectedDepAirport,
                        // together with the departure code and short name as context.
                        Airport selectedDepAirport = ArrivalAirport;
                        AZAirporetPage = new AirportPickerTabbedPage(iAZAirport, async (selectedAirport) =>
                        {
                            if (selectedAirport != null)
                            {
                                ArrivalAirport = selectedAirport;
                                ArrivalAirportCode = selectedAirport?.AirportCode;
                                ArrivalAirportCodeColor = Color.Black;
                                ArrivalAirportName = selectedAirport?.AirportShortName;
                                ArrivalAirportFullName = selectedAirport?.AirportName;
                                ArrivalAirportNameColor = Color.Black;

                                // As on the departure side, re-picking the original code resets
                                // HasChange to false and leaves selectedFullFlightDetails
                                // untouched.
                                if (PrevArrivalAirport != ArrivalAirport.AirportCode)
                                {
                                    selectedFullFlightDetails.ArrivalAirport = ArrivalAirport;
                                    HasChange = true;
                                }
                                else
                                {
                                    HasChange = false;
                                }

                            }
                            await PageService.GetPageServiceInstance.OnPopModalAsync();

                        }, DepartureAirport?.AirportCode, DepartureAirport?.AirportShortName, true, true, selectedDepAirport);

                        await PageService.GetPageServiceInstance.OnPushModalAsync(AZAirporetPage);
                    }

                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails = selectedFullFlightDetails;
                }
            }
        }

        /// <summary>
        /// Copies a chosen airport into the departure or arrival properties without opening a
        /// picker. airportType is matched against "Departure" case-insensitively; any other value,
        /// null included, writes the arrival side. A null airport changes nothing, and
        /// IsOriginAndDestinationSelected is recomputed only after a write.
        /// </summary>
        private void AssignAirportNameAndCode(Airport selectedAirport, string airportType)
        {
            if (selectedAirport != null)
            {
                if ("Departure".Equals(airportType, StringComparison.OrdinalIgnoreCase))
                {
                    DepartureAirport = selectedAirport;
                    DepartureAirportCode = selectedAirport?.AirportCode;
                    DepartureAirportCodeColor = Color.Black;
                    DepartureAirportName = selectedAirport?.AirportShortName;
                    DepartureAirportFullName = selectedAirport?.AirportName;
                    DepartureAirportNameColor = Color.Black;
                }
                else
                {
                    ArrivalAirport = selectedAirport;
                    ArrivalAirportCode = selectedAirport?.AirportCode;
                    ArrivalAirportCodeColor = Color.Black;
                    ArrivalAirportName = selectedAirport?.AirportShortName;
                    ArrivalAirportFullName = selectedAirport?.AirportName;
                    ArrivalAirportNameColor = Color.Black;
                }
                if (DepartureAirport != null && ArrivalAirport != null)
                {
                    IsOriginAndDestinationSelected = true;
                }
                else
                {
                    IsOriginAndDestinationSelected = false;
                }

            }
        }
    }


}
