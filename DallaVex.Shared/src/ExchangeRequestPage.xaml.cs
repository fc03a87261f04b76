/*
 * Code-behind for an exchange request form that turns entry focus events and button clicks into
 * pickers, and writes the picked values into ExchangeRequestPageViewModel. Each picker-style entry
 * drops its focus at once and then either opens a picker itself or awaits a view model method. The
 * three date handlers branch on platform: iOS pushes a CalendarPage, other platforms call
 * CalleTo.OpenDateTimePicker, and every callback sets one date and clears that date's error flag
 * and message. Caught exceptions are logged through Utility.ErrorLog, some with a toast.
 * ExchangeRequestPageXaml at the bottom gives the partial page its base class typed to the view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaVex.Shared.Models;
using Xamarin.Forms;
using DallaVex.Shared.UI.Templates;

namespace DallaVex.Shared
{
    public partial class ExchangeRequestPage : ExchangeRequestPageXaml
    {
        /// <summary>
        /// Sets the one-way flag and the starting booking-class font before any handler runs. If
        /// InitializeComponent throws, the error is toasted and logged, and the event wiring below
        /// still runs afterwards.
        /// </summary>
        public ExchangeRequestPage()
        {
            try
            {
                InitializeComponent();
                ViewModel.IsOneWaySelected = true;
                // Starts at 14; BookingClass_Tabbed raises it to 16 once a class is chosen.
                bookingClassText.FontSize = 14;
            }
            catch (Exception ex)
            {
                ex.Message.ToToast();
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
            // The country code entry works as a picker trigger: it drops focus straight away and
            // opens a modal picker, but only when the view model already holds a code list.
            etyCountryCode.Focused += async (object sender, FocusEventArgs e) =>
            {
                etyCountryCode.Unfocus();
                if (ViewModel.CountryCodeList != null)
                {
                    var popUpList = new List<PopupDataPickerModel>();
                    // Copies each item's Id, Name, Value and NameEN into PopupDataPickerModel, the
                    // item type the picker takes.
                    popUpList.AddRange(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel { Id = item.Id, Name = item.Name, Value = item.Value, NameEN = item.NameEN }));
                    var popupDataPickerPage = new PopupDataPickerPage(popUpList, DallaVex.Shared.Resources.CountryCode, (item) =>
                    {
                        // Stores the display code with a leading plus, e.g. a picked Value of 44
                        // gives "+44", and rebuilds the pick as a CountryPhoneCode in
                        // CountryCodeObj.
                        ViewModel.CountryCode = "+" + item.Value;
                        ViewModel.CountryCodeObj = new CountryPhoneCode { Id = item.Id, Value = item.Value, Name = item.Name, NameEN = item.NameEN };
                    }, false, false);

                    popupDataPickerPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);
                }
            };

            // These three entries follow the same pattern through named handlers: drop focus, then
            // let the view model run the option flow.
            etySelectFlightTime.Focused += EtySelectFlightTime_Focused;
            bookingClassText.Focused += BookingClassText_Focused;
            etyPaymentOption.Focused += EtyPaymentOption_Focused;
        }

        /// <summary>
        /// An exception escaping an async void handler has no caller to observe it, so the awaited
        /// view model call is wrapped and its failure only logged.
        /// </summary>
        async void EtyPaymentOption_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                etyPaymentOption.Unfocus();
                await ViewModel.PaymentOptionClicked();

            }
            catch (Exception ex)
            {
                // The log tag is the full type name plus the short name, e.g.
                // "DallaVex.Shared.ExchangeRequestPage.ExchangeRequestPage", so it names the page
                // and not the handler.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        async void BookingClassText_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                bookingClassText.Unfocus();
                await ViewModel.BookingClassOptionClicked();

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        async void EtySelectFlightTime_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                etySelectFlightTime.Unfocus();
                await ViewModel.FlightTimeOptionClicked();

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// The original travel date may lie in the past: both branches allow from 625 days before
        /// now up to 12 months ahead.
        /// </summary>
        private async void DepartureDateButton_Clicked(object source, System.EventArgs eventArgs)
        {
            try
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    // With TripType.OneWay only the callback's first date is used; returnDate is
                    // ignored.
                    var calendarPage = new CalendarPage(TripType.OneWay, (departureDate, returnDate) =>
                    {

                        // Clearing the flag and message together with the date removes any earlier
                        // validation error as soon as a date is picked.
                        ViewModel.OriginalTravelDate = departureDate;
                        ViewModel.OriginalTravelHasError = false;
                        ViewModel.OriginalTravelErrorMessage = null;
                    }, null, null, DateTime.Now.AddDays(-625), DateTime.Now.AddMonths(12), DateTime.Now.AddDays(-625));

                    calendarPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(calendarPage);
                }
                else
                {
                    // Single selection returns the picked date as DepartureDateTime, using the
                    // same bounds as the iOS branch.
                    await CalleTo.OpenDateTimePicker((eTCalendarResoponseModel) =>

                    {
                        ViewModel.OriginalTravelDate = eTCalendarResoponseModel.DepartureDateTime;
                        ViewModel.OriginalTravelHasError = false;
                        ViewModel.OriginalTravelErrorMessage = null;
                    }, DateSelectionMode.SingleSelection, minDate: DateTime.Now.AddDays(-625), maxDate: DateTime.Now.AddMonths(12));
                }

            }
            catch (Exception ex)
            {
                // Shows a generic message rather than the exception text that the constructor
                // shows.
                DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain.ToToast();
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
        }

        /// <summary>
        /// The new travel date cannot be in the past: the range runs from now to 12 months ahead on
        /// both branches.
        /// </summary>
        private async void NewTravelDateButton_Clicked(object source, System.EventArgs eventArgs)
        {
            try
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    var calendarPage = new CalendarPage(TripType.OneWay, (departureDate, returnDate) =>
                    {

                        ViewModel.NewTravelDate = departureDate;
                        ViewModel.NewTravelHasError = false;
                        ViewModel.NewTravelErrorMessage = null;
                    }, null, null, DateTime.Now, DateTime.Now.AddMonths(12));

                    calendarPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(calendarPage);
                }
                else
                {
                    await CalleTo.OpenDateTimePicker((eTCalendarResoponseModel) =>

                    {
                        ViewModel.NewTravelDate = eTCalendarResoponseModel.DepartureDateTime;
                        ViewModel.NewTravelHasError = false;
                        ViewModel.NewTravelErrorMessage = null;
                    }, DateSelectionMode.SingleSelection, minDate: DateTime.Now, maxDate: DateTime.Now.AddMonths(12));
                }

            }
            catch (Exception ex)
            {
                DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain.ToToast();
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }

        }
        /// <summary>
        /// Uses the same now-to-12-months range as the new travel date and writes ReturnTravelDate
        /// together with its own error fields.
        /// </summary>
        private async void ReturnDateButton_Clicked(object source, System.EventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    // The callback's first parameter, named returnDate here, is the single picked
                    // date; the second is unused.
                    var calendarPage = new CalendarPage(TripType.OneWay, (returnDate, returnNextDate) =>
                    {

                        ViewModel.ReturnTravelDate = returnDate;
                        ViewModel.RetrunTravelrHasError = false;
                        ViewModel.RetrunTravelErrorMessage = null;
                    }, null, null, DateTime.Now, DateTime.Now.AddMonths(12));

                    calendarPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(calendarPage);
                }
                else
                {
                    await CalleTo.OpenDateTimePicker((eTCalendarResoponseModel) =>

                    {
                        // Single selection returns the chosen date as the first date, as the iOS
                        // branch does.
                        ViewModel.ReturnTravelDate = eTCalendarResoponseModel.DepartureDateTime;
                        ViewModel.RetrunTravelrHasError = false;
                        ViewModel.RetrunTravelErrorMessage = null;
                    }, DateSelectionMode.SingleSelection, minDate: DateTime.Now, maxDate: DateTime.Now.AddMonths(12));
                }

            }
            catch (Exception ex)
            {
                DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain.ToToast();
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }

        }

        /// <summary>
        /// Offers three booking class choices in an action sheet; a null result or the Cancel text
        /// leaves the view model and styling unchanged.
        /// </summary>
        private async void BookingClass_Tabbed(object sender, EventArgs e)
        {
            var items = new List<string>(new string[]{  DallaVex.Shared.Resources.BookingClassBoth,DallaVex.Shared.Resources.Economy,DallaVex.Shared.Resources.Business });
            var selection = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.BookingClass, DallaVex.Shared.Resources.Cancel, null, items.ToArray());

            // Compares against the localized Cancel text without regard to case, because the sheet
            // returns the tapped button's text.
            if (selection != null && !selection.Equals(DallaVex.Shared.Resources.Cancel, StringComparison.OrdinalIgnoreCase))
            {
                ViewModel.BookingClass = selection;
                // A chosen value is shown at 16 with the colour set through the view model,
                // against the 14 set in the constructor.
                bookingClassText.FontSize = 16;
                ViewModel.BookingClassTextColor = Color.FromHex("#030202");
            }
        }
    }

    /// <summary>
    /// Non-generic class that closes BaseContentPage over ExchangeRequestPageViewModel, so the
    /// partial page above derives from it and gets a typed ViewModel.
    /// </summary>
    public class ExchangeRequestPageXaml : BaseContentPage<ExchangeRequestPageViewModel>
    {
        public ExchangeRequestPageXaml()
        {

        }
    }
}
