/*
 * Fills the flight search from a voice request: it resolves the spoken origin and destination to
 * airports, writes them into the shared search criteria of BookingGlobalVariables, and sets the
 * view model's departure date, return date, trip type and passenger counts. The airport page that
 * is active when the request arrives picks the path: on AirportSearchPage the criteria are stored
 * after the dates are set and the page is popped, while on any other page they are stored first
 * and the flight search page is told to refresh. Both paths apply the same passenger limit, and
 * both end with a check that the stored criteria carry a SearchId. Any exception hides the loading
 * indicator and is logged, so a caller never sees it.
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
        /// <summary>
        /// Needs both airport names; DepartureTime equal to DateTime.MinValue means "no date given"
        /// and a null ReturnTime means a one-way trip.
        /// </summary>
        public async Task VoiceSearch_Event(FlightSearchVoiceRecognitionModel flightSearchVoiceRecognitionModel)
        {
            // Whitespace-only airport names count as missing and go straight to the alert at the
            // end, without a lookup.
            if (flightSearchVoiceRecognitionModel != null && !string.IsNullOrWhiteSpace(flightSearchVoiceRecognitionModel.OriginAirport) && !string.IsNullOrWhiteSpace(flightSearchVoiceRecognitionModel.DestinationAirport))
            {
                try
                {
                    // Taken once before any await, so the branch choices below follow the page
                    // that was active when the request arrived, not whatever page is on top after
                    // pops.
                    Page currentPage = PageService.GetPageServiceInstance.GetActivePage();
                    UserDialogs.Instance.ShowLoading();

                    // The second argument is passed as false for both lookups; the result's
                    // MatchingAirports list drives every choice below.
                    var fromResults = await DallaVex.Shared.DallaVex.NetProvider.ScanAirportAsync(flightSearchVoiceRecognitionModel.OriginAirport, false);
                    var fromAirport = new Airport();
                    bool isSameAirport = false;
                    // Only the airport search form compares the spoken origin with the current
                    // From stop; on other pages isSameAirport stays false.
                    if (currentPage is AirportSearchFormPage && !(fromResults?.MatchingAirports == null || fromResults.MatchingAirports.Count == 0))
                    {
                        // The From stop is the one whose ScanAirportStyle is From in the shared
                        // criteria.
                        var cuurentFromStop = BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria.Stops.FirstOrDefault(x => x.ScanAirportStyle == ScanAirportStyle.From);

                        // Sets isSameAirport when any match has the current From airport's code;
                        // e.g. a current From of ADD and matches [ADD, ADA] gives true at the
                        // first match.
                        for (int i = 0; i < fromResults.MatchingAirports.Count; i++)
                        {

                            if (cuurentFromStop.Airport.AirportCode == fromResults.MatchingAirports[i].AirportCode)
                            {
                                isSameAirport = true;
                                break;
                            }
                        }

                        // When the origin is unchanged the choice below is made but never written,
                        // so the From stop keeps its airport and the criteria object stays as it
                        // was.
                        if (isSameAirport)
                        {

                            // Prefers the first airport marked as a favourite and falls back to
                            // the first match; the same rule picks the destination further down.
                            fromAirport = fromResults.MatchingAirports.FirstOrDefault(x => x.IsFavAirport) != null ? fromResults.MatchingAirports.FirstOrDefault(x => x.IsFavAirport) : fromResults.MatchingAirports.FirstOrDefault();
                        }
                        else
                        {
                            // A different origin pops the page through the page service before the
                            // new From airport is written below.
                            await PageService.GetPageServiceInstance.OnPopScopedAsync();

                        }
                    }
                    // A null or empty origin lookup stops here with the same message as the
                    // destination below, before anything is written into the search criteria.
                    if (fromResults?.MatchingAirports == null || fromResults.MatchingAirports.Count == 0)
                    {
                        UserDialogs.Instance.HideLoading();
                        PageService.GetPageServiceInstance.DisplayAlert("", Resources.Resources.OopsErrorMessage, Resources.Resources.Okey);
                        return;
                    }

                    // Outside the airport search form isSameAirport stays false, so this always
                    // runs there.
                    if (isSameAirport == false)
                    {
                        fromAirport = fromResults.MatchingAirports.FirstOrDefault(x => x.IsFavAirport) != null ? fromResults.MatchingAirports.FirstOrDefault(x => x.IsFavAirport) : fromResults.MatchingAirports.FirstOrDefault();
                        // Builds new criteria from the current ones with the From stop set to the
                        // chosen airport, then replaces the shared criteria.
                        var fromSearchCriteria = BookingGlobalVariables.CreateVoiceSearchCriteria(ScanAirportStyle.From,
                                                BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria, fromAirport);
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria = fromSearchCriteria;
                    }


                    // The origin is already written when this lookup runs, so a failed destination
                    // lookup below leaves the new origin in the shared criteria.
                    var toResults = await DallaVex.Shared.DallaVex.NetProvider.ScanAirportAsync(flightSearchVoiceRecognitionModel.DestinationAirport, false);
                    var toAirport = new Airport();

                    // A null toResults, a null list or an empty list all show the alert.
                    if (toResults?.MatchingAirports == null || toResults.MatchingAirports.Count == 0)
                    {
                        UserDialogs.Instance.HideLoading();
                        PageService.GetPageServiceInstance.DisplayAlert("", Resources.Resources.OopsErrorMessage, Resources.Resources.Okey);
                        return;

                    }

                    // AirportSearchPage takes this path; any other active page, including the
                    // search form, takes the else branch.
                    if (currentPage is AirportSearchPage)
                    {

                        //To destination
                        toAirport = toResults.MatchingAirports.FirstOrDefault(x => x.IsFavAirport) != null ? toResults.MatchingAirports.FirstOrDefault(x => x.IsFavAirport) : toResults.MatchingAirports.FirstOrDefault();
                        var searchCriteria = BookingGlobalVariables.CreateVoiceSearchCriteria(ScanAirportStyle.To,
                                                BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria, toAirport);

                        // No spoken date means today.
                        DepartureDate = flightSearchVoiceRecognitionModel.DepartureTime != DateTime.MinValue ? flightSearchVoiceRecognitionModel.DepartureTime : DateTime.Now;
                        // This adjusted date, not DepartureDate, is the base for a default return
                        // date; DepartureDate itself is adjusted the same way further down.
                        var calendarDepartureDate = Common.GetCalendarFirstAvailableDate(DepartureDate, BookingGlobalVariables.GetGlobalVariablesInstance.AppResource.IB_BOOKING_RULES.temporaryAddInDays);


                        // new DateTime() is DateTime.MinValue, which the check below treats as "no
                        // return date".
                        var returnDate = flightSearchVoiceRecognitionModel.ReturnTime ?? new DateTime();

                        // With no return date these texts first show MinValue ("01/01" and its
                        // long form) and are overwritten just below.
                        ReturnMonthDay = returnDate.ToString("dd/MM", Resources.Resources.Culture);
                        ReturnMonthDayColor = Color.Black;

                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            ReturnDateLong = etCalenar.FormatDate(returnDate, EthiopianCalendarFormat.ShortFormat);
                        }
                        else
                        {
                            ReturnDateLong = returnDate.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                        }
                        ReturnDateLongColor = Color.Black;

                        // Only the date part is compared, so a spoken return on any other day is
                        // kept as spoken.
                        if (returnDate.Date == DateTime.MinValue.Date)
                        {
                            // The default gap is 5 days when the calendar reports a special return
                            // rule, otherwise the configured number of days.
                            var returnTime = Common.GetCalendarReturnDateIsSpecial(true) ? 5 : Settings.Current.NumberOfDaysAddedForFlightSearchReturnDate;

                            // E.g. an adjusted departure of 10 March with a configured gap of 7
                            // gives a return of 17 March, shown as "17/03".
                            ReturnDate = calendarDepartureDate.AddDays(returnTime);

                            ReturnMonthDay = ReturnDate.ToString("dd/MM", Resources.Resources.Culture);
                            ReturnMonthDayColor = Color.Black;

                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                ReturnDateLong = etCalenar.FormatDate(ReturnDate, EthiopianCalendarFormat.ShortFormat);
                            }
                            else
                            {
                                ReturnDateLong = ReturnDate.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                            }


                        }
                        else
                        {
                            // A spoken return date is used as it is, without the
                            // first-available-date adjustment applied to departures.
                            ReturnDate = returnDate;
                        }


                        // The trip type follows only whether ReturnTime was given, not the default
                        // return date computed above.
                        TripType = flightSearchVoiceRecognitionModel.ReturnTime != null ? TripType.RoundTrip : TripType.OneWay;

                        // Same call and arguments as calendarDepartureDate, so the shown departure
                        // and the base of the default return come from one rule.
                        DepartureDate = Common.GetCalendarFirstAvailableDate(DepartureDate, BookingGlobalVariables.GetGlobalVariablesInstance.AppResource.IB_BOOKING_RULES.temporaryAddInDays);

                        DepartureMonthDay = DepartureDate.ToString("dd/MM", Resources.Resources.Culture);

                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateLong = etCalenar.FormatDate(DepartureDate, EthiopianCalendarFormat.ShortFormat);
                        }
                        else
                        {

                            DepartureDateLong = DepartureDate.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                        }
                        DepartureMonthDayColor = Color.Black;
                        DepartureDateLongColor = Color.Black;


                        // Stored here, after the dates are set; the else branch stores its
                        // criteria before setting its dates.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria = searchCriteria;

                        var searchCriteriaUpdate = BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria;

                        // Counts the view model already holds are kept; only zero counts are
                        // filled from the stored criteria.
                        if (NumberOfAdultForPassengerSelection == 0)
                            NumberOfAdultForPassengerSelection = searchCriteriaUpdate.NumberOfAdults;
                        if (NumberOfChild == 0)
                            NumberOfChild = searchCriteriaUpdate.NumberOfChildren;
                        if (NumberOfInfantForPassengerSelection == 0)
                            NumberOfInfantForPassengerSelection = searchCriteriaUpdate.NumberOfInfants;


                        // E.g. 2 adults, 1 child and 1 infant give 4; with a configured limit of 3
                        // the counts are cleared and the search stops.
                        var adultCountUpdate = NumberOfAdultForPassengerSelection + NumberOfChild + NumberOfInfantForPassengerSelection;

                        // If adults, children and infants together exceed the configured passenger
                        // limit, all three counts are cleared, the loading indicator is hidden and
                        // the search stops; the updated airports and dates stay in place.
                        if (adultCountUpdate > Shared.Settings.Current.NumberOfPassengers)
                        {
                            NumberOfAdultForPassengerSelection = 0;
                            NumberOfChild = 0;
                            NumberOfInfantForPassengerSelection = 0;

                            UserDialogs.Instance.HideLoading();
                            await PageService.GetPageServiceInstance.DisplayAlert("", Resources.Resources.ExceedNumberOfPassengers, Resources.Resources.Okey);
                            return;
                        }

                        string adultStr = "";
                        string childStr = "";
                        string infantStr = "";

                        // The plural label is used only above 1, so a count of 0 or 1 takes the
                        // singular label, e.g. "0" with the Infant text.
                        if (NumberOfAdultForPassengerSelection > 1)
                        {
                            adultStr = string.Format("{0} {1}", NumberOfAdultForPassengerSelection, Resources.Resources.Adults);
                        }
                        else
                        {
                            adultStr = string.Format("{0} {1}", NumberOfAdultForPassengerSelection, Resources.Resources.Adult);
                        }

                        if (NumberOfChild > 1)
                        {
                            childStr = string.Format("{0} {1}", NumberOfChild, Resources.Resources.Children);
                        }
                        else
                        {
                            childStr = string.Format("{0} {1}", NumberOfChild, Resources.Resources.Child);
                        }

                        if (NumberOfInfantForPassengerSelection > 1)
                        {
                            infantStr = string.Format("{0} {1}", NumberOfInfantForPassengerSelection, Resources.Resources.Infants);
                        }
                        else
                        {
                            infantStr = string.Format("{0} {1}", NumberOfInfantForPassengerSelection, Resources.Resources.Infant);
                        }

                        // With 2 adults, 1 child and 0 infants this reads "2" Adults, "1" Child,
                        // "0" Infant, each label taken from the resources and joined by ", ".
                        PassengerSelectionText = adultStr + ", " + childStr + ", " + infantStr;
                        // The counts go back into the shared criteria, so the criteria match the
                        // text shown.
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria.NumberOfAdults = NumberOfAdultForPassengerSelection;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria.NumberOfChildren = NumberOfChild;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria.NumberOfInfants = NumberOfInfantForPassengerSelection;


                        UserDialogs.Instance.HideLoading();
                        // Leaves the airport page after the loading indicator is hidden; this path
                        // sends no message to the search page.
                        await CurrentPage.Navigation.PopAsync();
                    }
                    else
                    {

                        //Update means its running in the search form page
                        toAirport = toResults.MatchingAirports.FirstOrDefault(x => x.IsFavAirport) != null ? toResults.MatchingAirports.FirstOrDefault(x => x.IsFavAirport) : toResults.MatchingAirports.FirstOrDefault();
                        // Same destination rule as on AirportSearchPage, but the criteria are
                        // stored at once, before any date is set.
                        var searchCriteria = BookingGlobalVariables.CreateVoiceSearchCriteria(ScanAirportStyle.To,
                                                BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria, toAirport);
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria = searchCriteria;

                        // Same date defaults as the other branch: no spoken departure means today,
                        // no spoken return means MinValue.
                        var beginDate = flightSearchVoiceRecognitionModel.DepartureTime != DateTime.MinValue ? flightSearchVoiceRecognitionModel.DepartureTime : DateTime.Now;
                        var endDate = flightSearchVoiceRecognitionModel.ReturnTime ?? new DateTime();

                        DepartureDate = beginDate;
                        var calendarDepartureDate = Common.GetCalendarFirstAvailableDate(DepartureDate, BookingGlobalVariables.GetGlobalVariablesInstance.AppResource.IB_BOOKING_RULES.temporaryAddInDays);


                        // Shows the raw return date first; the MinValue case below overwrites
                        // these texts with the default return.
                        ReturnMonthDay = endDate.ToString("dd/MM", Resources.Resources.Culture);
                        ReturnMonthDayColor = Color.Black;

                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            ReturnDateLong = etCalenar.FormatDate(endDate, EthiopianCalendarFormat.ShortFormat);
                        }
                        else
                        {
                            ReturnDateLong = endDate.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                        }
                        ReturnDateLongColor = Color.Black;

                        // The default return is the adjusted departure plus 5 days or the
                        // configured gap, as in the other branch.
                        if (endDate.Date == DateTime.MinValue.Date)
                        {
                            // The special-return check and the fallback setting are read fresh on
                            // each request.
                            var returnTime = Common.GetCalendarReturnDateIsSpecial(true) ? 5 : Settings.Current.NumberOfDaysAddedForFlightSearchReturnDate;

                            ReturnDate = calendarDepartureDate.AddDays(returnTime);

                            ReturnMonthDay = ReturnDate.ToString("dd/MM", Resources.Resources.Culture);
                            ReturnMonthDayColor = Color.Black;

                            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                            {
                                ReturnDateLong = etCalenar.FormatDate(ReturnDate, EthiopianCalendarFormat.ShortFormat);
                            }
                            else
                            {
                                ReturnDateLong = ReturnDate.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                            }


                        }
                        else
                        {
                            ReturnDate = endDate;
                        }
                        // RoundTrip only when a return time was spoken, even though a default
                        // return date is always filled in.
                        TripType = flightSearchVoiceRecognitionModel.ReturnTime != null ? TripType.RoundTrip : TripType.OneWay;
                        DepartureDate = Common.GetCalendarFirstAvailableDate(DepartureDate, BookingGlobalVariables.GetGlobalVariablesInstance.AppResource.IB_BOOKING_RULES.temporaryAddInDays);

                        DepartureMonthDay = DepartureDate.ToString("dd/MM", Resources.Resources.Culture);

                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            DepartureDateLong = etCalenar.FormatDate(DepartureDate, EthiopianCalendarFormat.ShortFormat);
                        }
                        else
                        {

                            DepartureDateLong = DepartureDate.ToString("ddd, dd MMM yyyy", Resources.Resources.Culture);
                        }
                        DepartureMonthDayColor = Color.Black;
                        DepartureDateLongColor = Color.Black;


                        // Read after the store above, so zero passenger counts come from the
                        // criteria just written.
                        var searchCriteriaUpdate = BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria;

                        if (NumberOfAdultForPassengerSelection == 0)
                            NumberOfAdultForPassengerSelection = searchCriteriaUpdate.NumberOfAdults;
                        if (NumberOfChild == 0)
                            NumberOfChild = searchCriteriaUpdate.NumberOfChildren;
                        if (NumberOfInfantForPassengerSelection == 0)
                            NumberOfInfantForPassengerSelection = searchCriteriaUpdate.NumberOfInfants;


                        // Same limit as the other branch; a request over it leaves the new
                        // airports and dates stored but the counts at zero.
                        var adultCountUpdate = NumberOfAdultForPassengerSelection + NumberOfChild + NumberOfInfantForPassengerSelection;

                        if (adultCountUpdate > Shared.Settings.Current.NumberOfPassengers)
                        {
                            NumberOfAdultForPassengerSelection = 0;
                            NumberOfChild = 0;
                            NumberOfInfantForPassengerSelection = 0;

                            UserDialogs.Instance.HideLoading();
                            await PageService.GetPageServiceInstance.DisplayAlert("", Resources.Resources.ExceedNumberOfPassengers, Resources.Resources.Okey);
                            return;
                        }

                        string adultStr = "";
                        string childStr = "";
                        string infantStr = "";

                        if (NumberOfAdultForPassengerSelection > 1)
                        {
                            adultStr = string.Format("{0} {1}", NumberOfAdultForPassengerSelection, Resources.Resources.Adults);
                        }
                        else
                        {
                            adultStr = string.Format("{0} {1}", NumberOfAdultForPassengerSelection, Resources.Resources.Adult);
                        }

                        if (NumberOfChild > 1)
                        {
                            childStr = string.Format("{0} {1}", NumberOfChild, Resources.Resources.Children);
                        }
                        else
                        {
                            childStr = string.Format("{0} {1}", NumberOfChild, Resources.Resources.Child);
                        }

                        if (NumberOfInfantForPassengerSelection > 1)
                        {
                            infantStr = string.Format("{0} {1}", NumberOfInfantForPassengerSelection, Resources.Resources.Infants);
                        }
                        else
                        {
                            infantStr = string.Format("{0} {1}", NumberOfInfantForPassengerSelection, Resources.Resources.Infant);
                        }

                        // The text and the stored counts are set together so the form and the
                        // criteria agree.
                        PassengerSelectionText = adultStr + ", " + childStr + ", " + infantStr;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria.NumberOfAdults = NumberOfAdultForPassengerSelection;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria.NumberOfChildren = NumberOfChild;
                        BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria.NumberOfInfants = NumberOfInfantForPassengerSelection;


                        // Tells the flight search page through MessagingCenter to pick up the
                        // updated criteria; the message has an empty string as sender and the enum
                        // name as key.
                        MessagingCenter.Send<string>(string.Empty, MessageKeys.FlightSearchVoiceRecognitionToFlightSearchPage.ToString());
                        UserDialogs.Instance.HideLoading();
                    }

                    #region CheckSearchCriteria

                    // Both branches reach this check unless they returned early; a SearchId of 0
                    // on the stored criteria asks the user to wait and try again, and changes
                    // nothing else.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SearchCriteria.SearchId == 0)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PageService.GetPageServiceInstance.DisplayAlert(Resources.Resources.Pleasewait, Resources.Resources.TryAfetrAFewSeconds, Resources.Resources.Okey);
                        return;
                    }
                    // The loading indicator is hidden on every exit, including this normal one.
                    UserDialogs.Instance.HideLoading();
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any failure, such as a lookup or navigation error, only hides the indicator
                    // and logs; the user gets no alert, and whatever was already written into the
                    // criteria stays.
                    UserDialogs.Instance.HideLoading();
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                }
            }
            else
            {
                // Reached only when the request or one of its airport names is missing; nothing is
                // looked up or changed.
                await PageService.GetPageServiceInstance.DisplayAlert("", Resources.Resources.OopsErrorMessage, Resources.Resources.Okey);
            }
        }
    }
}
