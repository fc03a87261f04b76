/*
 * Runs the birth-date pickers of the passenger details page. Each handler builds a list of years,
 * months or days from the infant, child and adult date limits and the departure date, and shows it
 * in an action sheet. It then writes the choice into the view model and clears any later part of
 * the date that the new list no longer offers. The parts cascade from year to month to day:
 * picking a year enables the month and disables the day, and picking a month enables the day.
 * Every handler returns at once when the view model reports busy, and runs its work inside a
 * BaseViewModel.Busy scope. The handlers overwrite the shared actionList, years and days fields.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class PassengerDetailPage : PassengerDetailPageXaml
    {
        /// <summary>
        /// Shows the month sheet from the month entry field, first taking focus off entryMonth so
        /// the entry does not stay focused under the sheet.
        /// </summary>
        private async void OnEnterDayCommand()
        {
            // Even when the tap is ignored, the entry is unfocused before returning.
            if (ViewModel.IsBusy)
            {
                entryMonth.Unfocus();
                return;
            }
            // The Busy object is disposed when the block ends. That happens after the awaited
            // sheet and every update below, whether the user picks a month or cancels.
            using (var busy = new BaseViewModel.Busy(ViewModel))
            {
                entryMonth.Unfocus();
                actionList = new List<string>();
                // Both branches build the same month list and apply the choice the same way. They
                // differ only in how an earlier Day is re-checked.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    actionList = GenerateMonths(InfantDateTime, childDateTime, adultDateTime, departureDate);
                    var selectedMonth = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Month, DallaVex.Shared.Resources.Cancel, null, actionList.ToArray());
                    // A null or empty result and the Cancel text both leave Month, monthObj and
                    // Day unchanged.
                    if (!string.IsNullOrEmpty(selectedMonth) && selectedMonth != DallaVex.Shared.Resources.Cancel)
                    {
                        // monthObj becomes the first monthLists entry whose MonthName equals the
                        // chosen text, or null when none matches. Month stores the text itself.
                        ViewModel.monthObj = ViewModel.monthLists.Where(month => month.MonthName == selectedMonth).FirstOrDefault();
                        ViewModel.Month = selectedMonth;
                        ViewModel.IsDayEnabled = true;
                        if (ViewModel.Day != null)
                        {
                            // In this branch Day is kept only if it appears in actionList, the
                            // list just shown.
                            if (!actionList.Any(p => p == ViewModel.Day))
                            {
                                ViewModel.Day = null;
                            }
                        }
                    }
                }
                else
                {
                    actionList = GenerateMonths(InfantDateTime, childDateTime, adultDateTime, departureDate);
                    var selectedMonth = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Month, DallaVex.Shared.Resources.Cancel, null, actionList.ToArray());
                    if (!string.IsNullOrEmpty(selectedMonth) && selectedMonth != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.monthObj = ViewModel.monthLists.Where(month => month.MonthName == selectedMonth).FirstOrDefault();
                        ViewModel.Month = selectedMonth;
                        ViewModel.IsDayEnabled = true;
                        if (ViewModel.Day != null)
                        {
                            // The day list is rebuilt for the newly chosen month. Only this
                            // rebuild and check sit inside the try, so an exception from
                            // GenerateMonths or the sheet above is not caught here.
                            try
                            {
                                List<string> days = GenerateDays(InfantDateTime, childDateTime, adultDateTime, departureDate);
                                // An empty day list keeps the old Day. Otherwise, for example, Day
                                // "31" is cleared when the new list ends at "30".
                                if (days.Count > 0)
                                {
                                    if (!days.Any(p => p == ViewModel.Day))
                                    {
                                        ViewModel.Day = null;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                               // The error is logged under this page's full type name and the
                               // handler carries on, so the new Month and IsDayEnabled stay set.
                               Utility.ErrorLog(ex, GetType().FullName);
                            }                                
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Year entry handler. It unfocuses entryYear only on Android, both on the busy path and
        /// before the sheet.
        /// </summary>
        private async void OnEnterYearCommand()
        {
            if (ViewModel.IsBusy)
            {
                if (ViewModel.IsPlatformAndroid)
                {
                    entryYear.Unfocus();
                }
                return;
            }
            using (var busy = new BaseViewModel.Busy(ViewModel))
            {
                if (ViewModel.IsPlatformAndroid)
                {
                    entryYear.Unfocus();
                }
                years = new List<string>();
                years = GenerateYears(InfantDateTime, childDateTime, adultDateTime, departureDate);
                // With no years to offer, no sheet is shown and the view model is not touched.
                if (years.Count > 0)
                {
                    var selectedYear = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Year, DallaVex.Shared.Resources.Cancel, null, years.ToArray());
                    if (!string.IsNullOrEmpty(selectedYear) && selectedYear != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.Year = selectedYear;
                        // Picking a year turns Day off until a month is picked again, because only
                        // the month handlers set IsDayEnabled back to true.
                        ViewModel.IsMonthEnabled = true;
                        ViewModel.IsDayEnabled = false;
                        if (ViewModel.Month != null)
                        {
                            try
                            {
                                List<string> months = GenerateMonths(InfantDateTime, childDateTime, adultDateTime, departureDate);
                                // An empty month list keeps both Month and Day as they were.
                                if (months.Count > 0)
                                {
                                    // If Month was "March" and the list built for the new year
                                    // lacks "March", Month and Day both become null. Day goes too
                                    // because it was chosen within the dropped month.
                                    if (!months.Any(p => p == ViewModel.Month))
                                    {
                                        ViewModel.Month = null;
                                        ViewModel.Day = null;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                               Utility.ErrorLog(ex, GetType().FullName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same month flow as OnEnterDayCommand, but no entry is unfocused on either path.
        /// </summary>
        private async void OnSelectMonthCommand()
        {
            if (ViewModel.IsBusy)
            {
                return;
            }
            using (var busy = new BaseViewModel.Busy(ViewModel))
            {
                actionList = new List<string>();
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    actionList = GenerateMonths(InfantDateTime, childDateTime, adultDateTime, departureDate);
                    var selectedMonth = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Month, DallaVex.Shared.Resources.Cancel, null, actionList.ToArray());
                    if (!string.IsNullOrEmpty(selectedMonth) && selectedMonth != DallaVex.Shared.Resources.Cancel)
                    {
                        // The lookup fills monthObj, or sets it to null, in the same way as in the
                        // entry handler, so both handlers leave the view model in the same shape.
                        ViewModel.monthObj = ViewModel.monthLists.Where(month => month.MonthName == selectedMonth).FirstOrDefault();
                        ViewModel.Month = selectedMonth;
                        ViewModel.IsDayEnabled = true;
                        if (ViewModel.Day != null)
                        {
                            if (!actionList.Any(p => p == ViewModel.Day))
                            {
                                ViewModel.Day = null;
                            }
                        }
                    }
                }
                else
                {
                    actionList = GenerateMonths(InfantDateTime, childDateTime, adultDateTime, departureDate);
                    var selectedMonth = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Month, DallaVex.Shared.Resources.Cancel, null, actionList.ToArray());
                    if (!string.IsNullOrEmpty(selectedMonth) && selectedMonth != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.monthObj = ViewModel.monthLists.Where(month => month.MonthName == selectedMonth).FirstOrDefault();
                        ViewModel.Month = selectedMonth;
                        ViewModel.IsDayEnabled = true;
                        if (ViewModel.Day != null)
                        {
                            try
                            {
                                List<string> days = GenerateDays(InfantDateTime, childDateTime, adultDateTime, departureDate);
                                if (days.Count > 0)
                                {
                                    if (!days.Any(p => p == ViewModel.Day))
                                    {
                                        ViewModel.Day = null;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.ErrorLog(ex, GetType().FullName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Day picker. It lists the days GenerateDays allows for the current limits and departure
        /// date. A choice only sets Day, with no cascade, since day is the last part of the date.
        /// </summary>
        private async void OnSelectDayCommand()
        {
            if (ViewModel.IsBusy)
            {
                return;
            }
            using (var busy = new BaseViewModel.Busy(ViewModel))
            {
                days = new List<string>();
                days = GenerateDays(InfantDateTime, childDateTime, adultDateTime, departureDate);
                // Cancel or an empty result leaves Day unchanged; only an empty list triggers the
                // warning below.
                if (days.Count > 0)
                {
                    var selectedDay = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Day, DallaVex.Shared.Resources.Cancel, null, days.ToArray());

                    if (!string.IsNullOrEmpty(selectedDay) && selectedDay != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.Day = selectedDay;
                    }
                }
                else
                {
                    // When no day qualifies, a warning toast asks the user to choose another month
                    // instead of showing an empty sheet.
                    DallaVex.Shared.Extensions.ToToast(DallaVex.Shared.Resources.PleaseSelectOtherMonth, ToastNotificationType.Warning);
                }
            }
        }

        /// <summary>
        /// Matches OnEnterYearCommand except that entryYear is unfocused on every platform, not
        /// only Android.
        /// </summary>
        private async void OnSelectYearCommand()
        {
            if (ViewModel.IsBusy)
            {
                entryYear.Unfocus();
                return;
            }
            using (var busy = new BaseViewModel.Busy(ViewModel))
            {
                entryYear.Unfocus();
                years = new List<string>();
                years = GenerateYears(InfantDateTime, childDateTime, adultDateTime, departureDate);
                if (years.Count > 0)
                {
                    var selectedYear = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Year, DallaVex.Shared.Resources.Cancel, null, years.ToArray());
                    if (!string.IsNullOrEmpty(selectedYear) && selectedYear != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.Year = selectedYear;
                        ViewModel.IsMonthEnabled = true;
                        ViewModel.IsDayEnabled = false;
                        if (ViewModel.Month != null)
                        {
                            // A failure while rebuilding the month list is logged, and the new
                            // Year stays set with Month and Day left as they were.
                            try
                            {
                                List<string> months = GenerateMonths(InfantDateTime, childDateTime, adultDateTime, departureDate);
                                if (months.Count > 0)
                                {
                                    if (!months.Any(p => p == ViewModel.Month))
                                    {
                                        ViewModel.Month = null;
                                        ViewModel.Day = null; 
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Utility.ErrorLog(ex, GetType().FullName);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A non-generic class that closes BaseContentPage over PassengerDetailsViewModel. The partial
    /// PassengerDetailPage derives from it by a plain type name and reaches its view model through
    /// ViewModel.
    /// </summary>
    public class PassengerDetailPageXaml : BaseContentPage<PassengerDetailsViewModel>
    {
        public PassengerDetailPageXaml()
        {
        }
    }
}
