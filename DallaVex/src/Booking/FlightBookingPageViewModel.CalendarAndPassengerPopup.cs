/*
 * Drives the flight booking form's toggles, date pickers and passenger popup, writing results back
 * into the view model's bound properties. The iOS and Android date methods both work out an
 * allowed departure window, then open a platform picker with a callback. That window runs from
 * today to one year ahead, unless the globally shared SelectedFullFlightDetails marks an exchange
 * flight. Each picker callback fills in the display text and colours for the chosen dates, or
 * resets the return fields to their placeholder. The passenger popup likewise returns the three
 * counts through a callback, which builds the summary text and closes the popup.
 */
using Acr.UserDialogs;
using DallaVex.Shared;
using DallaVex.Shared.ViewModels;
using HtmlAgilityPack;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Xamarin.Forms;
using DallaVex.Shared.Helpers;
using static DallaVex.Shared.EthiopianCalendarFormatter;
using System.Collections.Generic;
using DallaVex.Booking.Exchange;
using DallaVex.Shared.Models;
using Resources = DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class FlightBookingPageViewModel : BaseViewModel
    {
        private void MilesChecked_Clicked()
        {
            // Flips AwardBooking between true and false on each click.
            if (AwardBooking == false)
            {
                this.AwardBooking = true;
            }
            else
            {
                this.AwardBooking = false;
            }
        }
        private async Task CheapestFares_Clicked()
        {
            // Without a connection the user gets the network error message and the cheapest fares
            // page is not opened.
            if (CrossConnectivity.Current.IsConnected == false)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            await PageService.GetPageServiceInstance.OnPushAsync(new CheapestFaresPage());
        }

        public async Task GetFlightDateFromiOS()
        {
            try
            {
                // The stored dates are copied into nullable locals so that unset dates can be
                // passed to the calendar as null.
                DateTime? departureDate = this.DepartureDate;
                DateTime? returnDate = this.ReturnDate;

                // The placeholder text means no departure has been picked yet, so the calendar
                // opens without a preselected date.
                if (this.DepartureDateLong == Resources.Resources.SelectDepart)
                {
                    departureDate = null;
                }
                if (this.ReturnDateLong == Resources.Resources.SelectReturn)
                {
                    returnDate = null;
                }

                // Default selectable window is now to one year ahead; only an exchange flight
                // changes it below.
                DateTime departureMinDate = DateTime.Now;
                DateTime departureMaxDate = DateTime.Now.AddYears(1);

                SelectedFullFlightDetails fullFlightDetails = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;

                // The null-conditional check keeps the defaults both when no flight details are
                // stored and when the flight is not an exchange.
                if (fullFlightDetails?.IsExchangeFlight == true)
                {
                    if (fullFlightDetails.ExchangeType == ExchangeType.Outbound)
                    {
                        //Setting Departure Date
                        departureMinDate = this.DepartureMinimumDate;
                        // For an outbound exchange the latest date is OriginalHiddenDate4Xchange
                        // when set. For example, with that date ten days ahead, departures are
                        // limited to DepartureMinimumDate up to those ten days.
                        departureMaxDate = fullFlightDetails.OriginalHiddenDate4Xchange.HasValue? fullFlightDetails.OriginalHiddenDate4Xchange.GetValueOrDefault() :DateTime.Now.AddYears(1);
                    }
                    else if (fullFlightDetails.ExchangeType == ExchangeType.Inbound)
                    {
                        // For an inbound exchange the earliest date becomes
                        // OriginalHiddenDate4Xchange, or now if unset, while the maximum stays one
                        // year ahead.
                        departureMinDate = fullFlightDetails.OriginalHiddenDate4Xchange.HasValue ? fullFlightDetails.OriginalHiddenDate4Xchange.GetValueOrDefault() : DateTime.Now;
                    }
                    else
                    {
                        departureMinDate = this.DepartureMinimumDate;
                    }
                }

                // The callback's departureDate is a plain date but returnDate is nullable, because
                // a one-way pick yields no return; the lambda parameters shadow the locals above.
                CalendarPage calendar = new CalendarPage(TripType, (departureDate, returnDate) =>
                {
                    // Short day/month form, e.g. 5 March becomes "05/03" (subject to the resource
                    // culture).
                    this.DepartureMonthDay = departureDate.ToString("dd/MM", Resources.Resources.Culture);

                    // The long text follows the user's calendar setting: Ethiopian short format or
                    // the Gregorian "ddd, dd MMM yyyy".
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        this.DepartureDateLong = etCalenar.FormatDate(departureDate, EthiopianCalendarFormat.ShortFormat);
                    }
                    else
                    {
                        this.DepartureDateLong = departureDate.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);

                    }
                    // Black marks the departure fields as filled, replacing the inactive
                    // placeholder colour.
                    this.DepartureMonthDayColor = Color.Black;
                    this.DepartureDateLongColor = Color.Black;

                    this.DepartureDate = departureDate;

                    // A return is applied only on a round trip that actually got a return date;
                    // otherwise the return fields go back to the placeholder.
                    if (this.TripType == TripType.RoundTrip && returnDate.HasValue)
                    {
                        this.ReturnMonthDay = returnDate.Value.ToString("dd/MM", Resources.Resources.Culture);
                        this.ReturnMonthDayColor = Color.Black;
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            this.ReturnDateLong = etCalenar.FormatDate(returnDate.Value, EthiopianCalendarFormat.ShortFormat);
                        }
                        else
                        {
                            this.ReturnDateLong = returnDate.Value.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                        }
                        this.ReturnDateLongColor = Color.Black;
                        this.ReturnDate = returnDate.Value;
                    }
                    else
                    {
                        this.ReturnMonthDay = this.todayDatePlusFive.ToString("dd/MM", Resources.Resources.Culture);
                        // ReturnDate itself is left unchanged here, so the SelectReturn text is
                        // what marks the return as unset on the next opening.
                        this.ReturnDateLong = Resources.Resources.SelectReturn;
                        this.ReturnMonthDayColor = this.inactiveFontColor;
                        this.ReturnDateLongColor = this.inactiveFontColor;
                    }

                }, departureDate, returnDate, departureMinDate, departureMaxDate);
                calendar.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushAsync(calendar);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers always see a completed task and no
                // calendar on failure.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        public async Task GetFlightDateFromAndroid(bool isdeparture)
        {
            try
            {
                if (exchangeTypeForDatePicker == ExchangeType.Inbound)
                {
                    isdeparture = false;
                }
                DateTime? departureDate = this.DepartureDate;
                DateTime? returnDate = this.ReturnDate;
                // Unlike the iOS path, a date is passed as null only when the placeholder is shown
                // and the property still holds the default DateTime (year 1).
                if (this.DepartureDateLong == Resources.Resources.SelectDepart)
                {
                    if (this.DepartureDate.Year == 1)
                    {
                        departureDate = null;

                    }
                }
                if (this.ReturnDateLong == Resources.Resources.SelectReturn)
                {
                    if (this.ReturnDate.Year == 1)
                    {
                        returnDate = null;
                    }
                }
                // Same window rules as the iOS method: today to one year ahead, narrowed for
                // outbound or inbound exchanges.
                DateTime departureMinDate = DateTime.Now;
                DateTime departureMaxDate = DateTime.Now.AddYears(1);

                SelectedFullFlightDetails fullFlightDetails = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;

                if (fullFlightDetails?.IsExchangeFlight==true)
                {
                    if (fullFlightDetails.ExchangeType == ExchangeType.Outbound)
                    {
                        //Setting Departure Date
                        departureMinDate = this.DepartureMinimumDate;
                        departureMaxDate = fullFlightDetails.OriginalHiddenDate4Xchange.HasValue ? fullFlightDetails.OriginalHiddenDate4Xchange.GetValueOrDefault() : DateTime.Now.AddYears(1);
                    }
                    else if (fullFlightDetails.ExchangeType == ExchangeType.Inbound)
                    {
                        departureMinDate = fullFlightDetails.OriginalHiddenDate4Xchange.HasValue ? fullFlightDetails.OriginalHiddenDate4Xchange.GetValueOrDefault() : DateTime.Now;
                    }
                    else
                    {
                        departureMinDate = this.DepartureMinimumDate;
                    }
                }

                // The picker asks for a date range on round trips and a single date otherwise. Its
                // arguments come in a different order from CalendarPage: minimum, departure,
                // return, maximum.
                await CalleTo.OpenDateTimePicker(eTCalendarResoponseModel =>
                {
                    // The response model always carries a departure date, which is written to both
                    // text fields and the DepartureDate property.
                    this.DepartureMonthDay = eTCalendarResoponseModel.DepartureDateTime.ToString("dd/MM", Resources.Resources.Culture);

                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        this.DepartureDateLong = etCalenar.FormatDate(eTCalendarResoponseModel.DepartureDateTime, EthiopianCalendarFormat.ShortFormat);
                    }
                    else
                    {

                        this.DepartureDateLong = eTCalendarResoponseModel.DepartureDateTime.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                    }
                    this.DepartureMonthDayColor = Color.Black;
                    this.DepartureDateLongColor = Color.Black;

                    this.DepartureDate = eTCalendarResoponseModel.DepartureDateTime;

                    // Only range mode returns a usable ReturnDateTime; in single-date mode the
                    // return fields are reset to the placeholder.
                    if (eTCalendarResoponseModel.DateSelectionMode == DateSelectionMode.SingleDateRange)
                    {
                        this.ReturnMonthDay = eTCalendarResoponseModel.ReturnDateTime.ToString("dd/MM", Resources.Resources.Culture);
                        this.ReturnMonthDayColor = Color.Black;
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            this.ReturnDateLong = etCalenar.FormatDate(eTCalendarResoponseModel.ReturnDateTime, EthiopianCalendarFormat.ShortFormat);
                        }
                        else
                        {
                            this.ReturnDateLong = eTCalendarResoponseModel.ReturnDateTime.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                        }
                        this.ReturnDateLongColor = Color.Black;
                        // Note that DepartureDate and ReturnDate are set directly from the
                        // response, with no null handling.
                        this.ReturnDate = eTCalendarResoponseModel.ReturnDateTime;
                    }
                    else
                    {
                        this.ReturnMonthDay = this.todayDatePlusFive.ToString("dd/MM", Resources.Resources.Culture);
                        this.ReturnDateLong = Resources.Resources.SelectReturn;
                        this.ReturnMonthDayColor = this.inactiveFontColor;
                        this.ReturnDateLongColor = this.inactiveFontColor;
                    }

                }, TripType == TripType.RoundTrip ? DateSelectionMode.SingleDateRange : DateSelectionMode.OnlyDepartureDate, departureMinDate, departureDate, returnDate, departureMaxDate);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        public async Task PerpareData(DynamicLinkModel dynamicLinkModel)
        {
            // Delegates to PopulateDynamicLinkDataAsync, which fills the form from the incoming
            // link data.
            await PopulateDynamicLinkDataAsync(dynamicLinkModel);
        }
        public async Task<bool> CheckVoiceSearchEnabled()
        {
            try
            {
                // The language setting is compared as the enum member's name string, so only
                // Amharic triggers the voice configuration check.
                if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.Amharic))
                {
                    return await VoiceRecognition.GetInstance.CheckVoiceConfigAsync();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
            // Reached for every non-Amharic language and after any logged exception, so voice
            // search reads as disabled.
            return false;
        }
        void PassengerSelectionClicked()
        {
            try
            {
                // If any popup is already open, the click is ignored, which stops repeated taps
                // from stacking passenger popups.
                if (PopupNavigation.Instance.PopupStack?.Count > 0)
                {
                    return;
                }
                // The popup opens with the current counts and reports the new adult, child and
                // infant counts back through the callback.
                PopupNavigation.Instance.PushAsync(new PassengerTypeSelectionPopupPage(this.NumberOfAdultForPassengerSelection, this.NumberOfChild, this.NumberOfInfantForPassengerSelection, (noOfAdult, noOfChild, noOfInfant) =>
                {
                    string adultStr = "";
                    string childStr = "";
                    string infantStr = "";

                    // Only counts above one take the plural resource, so 0 and 1 both use the
                    // singular. For example, 2, 0, 1 gives "2 Adults, 0 Child, 1 Infant" in
                    // resource terms.
                    if (noOfAdult > 1)
                    {
                        adultStr = string.Format("{0} {1}", noOfAdult, Resources.Resources.Adults);
                    }
                    else
                    {
                        adultStr = string.Format("{0} {1}", noOfAdult, Resources.Resources.Adult);
                    }

                    if (noOfChild > 1)
                    {
                        childStr = string.Format("{0} {1}", noOfChild, Resources.Resources.Children);
                    }
                    else
                    {
                        childStr = string.Format("{0} {1}", noOfChild, Resources.Resources.Child);
                    }

                    if (noOfInfant > 1)
                    {
                        infantStr = string.Format("{0} {1}", noOfInfant, Resources.Resources.Infants);
                    }
                    else
                    {
                        infantStr = string.Format("{0} {1}", noOfInfant, Resources.Resources.Infant);
                    }

                    // All three parts are always joined with commas, zero counts included, before
                    // the stored counts are updated.
                    PassengerSelectionText = adultStr + ", " + childStr + ", " + infantStr;
                    NumberOfAdultForPassengerSelection = noOfAdult;
                    NumberOfChild = noOfChild;
                    NumberOfInfantForPassengerSelection = noOfInfant;
                    // The callback closes the popup itself once the values are saved, which clears
                    // the guard checked above.
                    PopupNavigation.Instance.PopAsync(true);

                }), true);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown while building or pushing the popup land here; they are
                // logged with the type name.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
