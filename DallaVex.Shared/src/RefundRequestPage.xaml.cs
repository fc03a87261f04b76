/*
 * Code-behind for a refund request form, a smaller counterpart of the exchange page. A country
 * code entry opens a modal picker, and a button picks the original travel date. That date comes
 * from a CalendarPage on iOS and from CalleTo.OpenDateTimePicker elsewhere, and is written into
 * RefundRequestPageViewModel. Failures are toasted and logged through Utility.ErrorLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaVex.Shared.Models;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public partial class RefundRequestPage : RefundRequestPageXaml
    {
        /// <summary>
        /// If InitializeComponent throws, the exception message is toasted and logged, and the
        /// country code wiring below still runs.
        /// </summary>
        public RefundRequestPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ex.Message.ToToast();
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
            etyCountryCode.Focused += async (object sender, FocusEventArgs e) =>
            {
                etyCountryCode.Unfocus();
                if (ViewModel.CountryCodeList != null)
                {
                    var popUpList = new List<PopupDataPickerModel>();
                    popUpList.AddRange(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel { Id = item.Id, Name = item.Name, Value = item.Value, NameEN = item.NameEN }));
                    var popupDataPickerPage = new PopupDataPickerPage(popUpList, DallaVex.Shared.Resources.CountryCode, (item) =>
                     {
                         // Prefixes the picked Value with a plus, so 44 becomes "+44", and keeps
                         // the full pick in CountryCodeObj.
                         ViewModel.CountryCode = "+" + item.Value;
                         ViewModel.CountryCodeObj = new CountryPhoneCode { Id = item.Id, Value = item.Value, Name = item.Name, NameEN = item.NameEN };
                     }, false, false);

                    popupDataPickerPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);
                }
            };
        }

        /// <summary>
        /// Allows from 625 days before now up to 12 months ahead on both branches, so a past trip
        /// can be chosen.
        /// </summary>
        private async void DepartureDateButton_Clicked(object source, System.EventArgs eventArgs)
        {
            try
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    var calendarPage = new CalendarPage(TripType.OneWay, (departureDate, returnDate) =>
                    {
                        ViewModel.OriginalTravelDate = departureDate;
                        // Only this branch sets IsOriginalTravelDateAssigned; the picker branch
                        // below sets the date alone.
                        ViewModel.IsOriginalTravelDateAssigned = true;
                    }, null, null, DateTime.Now.AddDays(-625), DateTime.Now.AddMonths(12), DateTime.Now.AddDays(-625));

                    calendarPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(calendarPage);
                }
                else
                {
                    await CalleTo.OpenDateTimePicker((eTCalendarResoponseModel) =>

                      {
                          ViewModel.OriginalTravelDate = eTCalendarResoponseModel.DepartureDateTime;
                      }, DateSelectionMode.SingleSelection, minDate: DateTime.Now.AddDays(-625), maxDate: DateTime.Now.AddMonths(12));
                }

            }
            catch (Exception ex)
            {
                DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain.ToToast();
                Utility.ErrorLog(ex, "SelectDepartureDate_Tabbed()");
            }
        }
    }

    /// <summary>
    /// Non-generic class that closes BaseContentPage over RefundRequestPageViewModel as the partial
    /// page's base.
    /// </summary>
    public class RefundRequestPageXaml : BaseContentPage<RefundRequestPageViewModel>
    {
        public RefundRequestPageXaml()
        {

        }
    }
}
