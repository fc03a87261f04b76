/*
 * Runs the passenger detail form's lifecycle hooks and its focus handlers. OnAppearing attaches
 * the view model to the page, runs validation, and resets the date-of-birth picker, using
 * isOnPageLoad to tell its own date change apart from a user's. Most other handlers treat an entry
 * as a tap target rather than a text field. They unfocus the entry, open a popup list or action
 * sheet, and write the choice back into the view model. Day and month choices share ViewModel.Day
 * and ViewModel.Month, so a new month clears the day already picked.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PassengerDetailPage : PassengerDetailPageXaml
    {
        /// <summary>
        /// Set from BindingContext in OnBindingContextChanged and passed to the error logs in the
        /// catch blocks; the handlers otherwise read and write through ViewModel.
        /// </summary>
        private PassengerDetailsViewModel passengerDetailsViewModel;
        MainBaseContentPage mainBaseContentPage;

        /// <summary>
        /// True while OnAppearing sets the picker date, so the DateSelected that raises does not
        /// count as a user choice.
        /// </summary>
        bool isOnPageLoad = true;

        /// <summary>
        /// Builds the helper page and sets the localized title. Any exception is reported and
        /// logged, not rethrown, so the page still loads with a default title.
        /// </summary>
        void InitializePage()
        {
            try
            {
                // The helper page is kept in a field; this partial only creates it.
                mainBaseContentPage = new MainBaseContentPage(true);
                Title = DallaVex.Shared.Resources.AddPassengerDetails;
            }
            catch(Exception ex)
            {
                ex.ToAppCenterError();
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Runs on every appearance, so the picker setup below must be safe to repeat.
        /// </summary>
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                // The view model is given a back-reference to this page before validation runs.
                ViewModel.Page = this;

                ViewModel.Validate();

                // Handlers are removed before being added again, so repeated appearances keep one
                // subscription each instead of calling DateOfBirthChanged several times per pick.
                this.dtpkDateOfBirth.DateSelected -= DateOfBirth_DateSelected;
                this.dtpkDateOfBirth.Focused -= DateOfBirth_Focused;

                // The flag is raised before the picker date is set, so the DateSelected raised by
                // that assignment is skipped as a code change.
                isOnPageLoad = true;
                this.dtpkDateOfBirth.DateSelected += DateOfBirth_DateSelected;
                this.dtpkDateOfBirth.Focused += DateOfBirth_Focused;

                // MaximumDate is moved back two months and then twenty years, and that value
                // becomes both the lower bound and the shown date. For example, a maximum in June
                // of year Y gives April of year Y−20; AddMonths moves the day down to the last
                // valid day when needed. Because Date equals MinimumDate, the picker opens at the
                // earliest allowed date.
                this.dtpkDateOfBirth.Date = this.dtpkDateOfBirth.MinimumDate = this.dtpkDateOfBirth.MaximumDate.AddMonths(-2).AddYears(-20);
                // Cleared here as well because DateSelected is not raised when the new date equals
                // the old one, and the flag must not stay true after loading.
                isOnPageLoad = false;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<PassengerDetailsViewModel>(ex, GetType().FullName + "." + GetType().Name, ViewModel);
            }
        }

        // A DateSelected raised by the date set in OnAppearing comes from code, not from the user.
        // It is skipped so DateOfBirthChanged only sees real picks.
        private void DateOfBirth_DateSelected(object sender, DateChangedEventArgs arg)
        {
            // A pick is forwarded only once loading has finished.
            if (!isOnPageLoad)
            {
                DateOfBirthChanged(arg.NewDate);
            }

            // Cleared after any event, so only the first event, caused by the load, is ever
            // dropped.
            isOnPageLoad = false;
        }

        /// <summary>
        /// When no birth date is stored yet (DateTime.MinValue), opening the picker records its
        /// current date. A user who accepts the shown default without changing it raises no
        /// DateSelected, but still gets a value.
        /// </summary>
        private void DateOfBirth_Focused(object s, FocusEventArgs e)
        {
            if (ViewModel.DateOfBirthDate == DateTime.MinValue)
                DateOfBirthChanged(dtpkDateOfBirth.Date);
        }

        protected override void OnBindingContextChanged()
        {
            try
            {
                // The base call runs first so the new BindingContext is in place before it is
                // read.
                base.OnBindingContextChanged();

                // A BindingContext of another type throws InvalidCastException here, which is
                // logged. A null context gives a null field without an exception.
                passengerDetailsViewModel = (PassengerDetailsViewModel)BindingContext;
            }
            catch (Exception ex)
            {
                ex.ToAppCenterError();
                Utility.ErrorLog<PassengerDetailsViewModel>(ex, this.GetType().FullName + "." + this.GetType().Name, passengerDetailsViewModel);
            }
        }

        /// <summary>
        /// Unfocuses the title entry right away so a later tap can raise Focused again. It then
        /// sets which title choices are shown based on the passenger type.
        /// </summary>
        private async void Title_Focused(object sender, FocusEventArgs e)
        {
            entTitle.Unfocus();

            try
            {
                // A null or empty title list leaves the current visibility unchanged.
                if (ViewModel.TitleList != null && ViewModel.TitleList.Count > 0)
                {
                    if (ViewModel.IsPassengerAdult)
                    {
                        // Adults get the first three titles, in list order, on the three labels,
                        // plus the extra titles grid.
                        this.lblMR.Text = ViewModel.TitleList?.ElementAtOrDefault(0).Name;
                        this.lblMRS.Text = ViewModel.TitleList?.ElementAtOrDefault(1).Name;
                        this.lblMS.Text = ViewModel.TitleList?.ElementAtOrDefault(2).Name;

                        this.MoreTitleGrid.IsVisible = true;
                    }
                    else if (ViewModel.IsPassengerChild)
                    {
                        // Children and any other passenger type get the same result: the grid and
                        // every title label are hidden.
                        this.MoreTitleGrid.IsVisible = false;
                        this.lblMS.IsVisible = false;
                        this.lblMR.IsVisible = false;
                        this.lblMRS.IsVisible = false;
                        this.lblMore.IsVisible = false;
                    }
                    else
                    {
                        this.MoreTitleGrid.IsVisible = false;
                        this.lblMS.IsVisible = false;
                        this.lblMR.IsVisible = false;
                        this.lblMRS.IsVisible = false;
                        this.lblMore.IsVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<PassengerDetailsViewModel>(ex, GetType().FullName + "." + GetType().Name + "Title Focus", passengerDetailsViewModel);
            }
        }

        /// <summary>
        /// This handler and the ones after it only pass focus to the named entry, so tapping a
        /// surrounding view acts like tapping the field.
        /// </summary>
        private void eTitle_Focused(object s, EventArgs e)
        {
            entTitle.Focus();
        }

        private void FirstName_Focused(object s, EventArgs e)
        {
            etryFirstName.Focus();
        }

        private void LastName_Focused(object s, EventArgs e)
        {
            etrLastName.Focus();
        }

        private void MiddleName_Focused(object s, EventArgs e)
        {
            etrMiddleName.Focus();
        }

        private void Email_Focused(object s, EventArgs e)
        {
            etyEmail.Focus();
        }

        private void PhoneNumber_Focused(object s, EventArgs e)
        {
            etyPhoneNumber.Focus();
        }

        private void OPhoneNumber_Focused(object s, EventArgs e)
        {
            etyPhonenumberOPtional.Focus();
        }

        private void FrequentFlyerNumber_Focused(object s, EventArgs e)
        {
            etyFrequentFlyerNumber.Focus();
        }

        /// <summary>
        /// Opens the loyalty program list in a modal popup. Unlike the other pickers, it also needs
        /// a non-empty list, so an empty list opens nothing.
        /// </summary>
        private async void FrequentFlyerPrgram_Focused(object sender, FocusEventArgs e)
        {
            etyFrequentFlyerProgram.Unfocus();
            List<PopupDataPickerModel> itemSourceList = new List<PopupDataPickerModel>();

            if (ViewModel.FrequentFlyerProgramList != null)
            {
                if (ViewModel.FrequentFlyerProgramList.Count > 0)
                {
                    // Each program is copied into a PopupDataPickerModel with its Id, display
                    // name, value and English name.
                    itemSourceList.AddRange(ViewModel.FrequentFlyerProgramList.Select(item => new PopupDataPickerModel
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Value = item.Value,
                        NameEN = item.NameEN
                    }));

                    var popupDataPickerView = new PopupDataPickerPage(itemSourceList, DallaVex.Shared.Resources.LoyaltyProgram,
                        (model) =>
                        {
                            // A selected item that is not a PopupDataPickerModel is ignored.
                            // Otherwise its Name is changed to title case before it is passed to
                            // the selection handler.
                            var popup = model as PopupDataPickerModel;

                            if (popup != null)
                            {
                                popup.Name = popup.Name.ToTitleCase();
                                FrequentFlyerProgram_ItemSelected(popup);
                            }
                        }, true, true);

                    popupDataPickerView.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerView);
                }
            }
        }

        /// <summary>
        /// Opens the country code list for the main phone number. Only null is checked, so an empty
        /// list still opens an empty popup.
        /// </summary>
        private async void CountryCode_Focused(object sender, FocusEventArgs e)
        {
            etyCountryCode.Unfocus();
            List<PopupDataPickerModel> itemSourceList = new List<PopupDataPickerModel>();

            if (ViewModel.CountryCodeList != null)
            {
                itemSourceList.AddRange(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel
                {
                    Id = item.Id,
                    Name = item.Name,
                    Value = item.Value,
                    NameEN = item.NameEN
                }));

                var findSerialNumberPopupPage = new PopupDataPickerPage(itemSourceList, DallaVex.Shared.Resources.PhoneCountryCode,
                    (model) =>
                    {
                        var popup = model as PopupDataPickerModel;

                        if (popup != null)
                        {
                            popup.Name = popup.Name.ToTitleCase();
                            PopupPage_ItemSelected(popup);
                        }
                    }, false, false);

                findSerialNumberPopupPage.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(findSerialNumberPopupPage);
            }
        }

        /// <summary>
        /// Same list and popup as CountryCode_Focused, but the choice goes to
        /// PopupPage_ItemSelected1 and fills the optional phone number's code.
        /// </summary>
        private async void OCountryCode_Focused(object sender, FocusEventArgs e)
        {
            etyCountryCodeOPtional.Unfocus();
            List<PopupDataPickerModel> itemSourceList = new List<PopupDataPickerModel>();

            if (ViewModel.CountryCodeList != null)
            {
                itemSourceList.AddRange(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel
                {
                    Id = item.Id,
                    Name = item.Name,
                    Value = item.Value,
                    NameEN = item.NameEN
                }));

                var popupDataPickerView = new PopupDataPickerPage(itemSourceList, DallaVex.Shared.Resources.PhoneCountryCode,
                    (model) =>
                    {
                        var popup = model as PopupDataPickerModel;

                        if (popup != null)
                        {
                            popup.Name = popup.Name.ToTitleCase();
                            PopupPage_ItemSelected1(popup);
                        }
                    }, false, false);

                popupDataPickerView.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerView);
            }
        }

        /// <summary>
        /// Meal requests have a code but no Id, so Code fills Value and Id keeps its default.
        /// </summary>
        private async void MealRequest_Focused(object sender, FocusEventArgs e)
        {
            etyMealRequest.Unfocus();
            List<PopupDataPickerModel> itemSourceList = new List<PopupDataPickerModel>();

            if (ViewModel.MealRequestList != null)
            {
                itemSourceList.AddRange(ViewModel.MealRequestList.Select(item => new PopupDataPickerModel
                {
                    Name = item.Name,
                    Value = item.Code,
                    NameEN = item.NameEN
                }));

                var popupDataPickerView = new PopupDataPickerPage(itemSourceList, DallaVex.Shared.Resources.MealRequest,
                    (model) =>
                    {
                        var popup = model as PopupDataPickerModel;

                        if (popup != null)
                        {
                            popup.Name = popup.Name.ToTitleCase();
                            MealRequestTextField_ItemSelected(popup);
                        }
                    }, true, false);

                popupDataPickerView.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerView);
            }
        }

        /// <summary>
        /// Built the same way as the meal request picker, with service Code in Value, and the
        /// choice goes to the special service request handler.
        /// </summary>
        private async void SpecialServiceRequest_Focused(object sender, FocusEventArgs e)
        {
            etySpecialRequest.Unfocus();
            List<PopupDataPickerModel> itemSourceList = new List<PopupDataPickerModel>();

            if (ViewModel.SpecialServiceRequestList != null)
            {
                itemSourceList.AddRange(ViewModel.SpecialServiceRequestList.Select(item => new PopupDataPickerModel
                {
                    Name = item.Name,
                    Value = item.Code,
                    NameEN = item.NameEN
                }));

                var popupDataPickerView = new PopupDataPickerPage(itemSourceList, DallaVex.Shared.Resources.SpecialServiceRequest,
                    (model) =>
                    {
                        var popup = model as PopupDataPickerModel;

                        if (popup != null)
                        {
                            popup.Name = popup.Name.ToTitleCase();
                            SpecialServiceRequestTextField_OnItemSelected(popup);
                        }
                    }, true, false);

                popupDataPickerView.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerView);
            }
        }

        /// <summary>
        /// A tap while the view model is busy only drops focus. This keeps a second action sheet
        /// from opening over one already shown.
        /// </summary>
        private async void Day_Focused(object sender, FocusEventArgs eventArgs)
        {
            if (ViewModel.IsBusy)
            {
                entryDay.Unfocus();
                return;
            }

            // The Busy scope stays open across the awaited action sheet, so it covers the whole
            // time the sheet is visible.
            using (new BaseViewModel.Busy(ViewModel))
            {
                entryDay.Unfocus();

                // The days offered depend on the infant, child and adult date limits and on the
                // departure date. They can be empty for the month chosen.
                List<string> days = GenerateDays(InfantDateTime, childDateTime, adultDateTime, departureDate);

                if (days.Count > 0)
                {
                    var action = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Day, DallaVex.Shared.Resources.Cancel, null, days.ToArray());

                    // Dismissing the sheet or choosing Cancel leaves Day unchanged.
                    if (!string.IsNullOrEmpty(action) && action != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.Day = action;
                    }
                }
                else
                {
                    // An empty day list shows an error toast asking the user to choose another
                    // month.
                    DallaVex.Shared.Resources.PleaseSelectOtherMonth.ToToast(ToastNotificationType.Error);
                }
            }
        }

        /// <summary>
        /// Unlike Day_Focused, this handler does not check IsBusy first. Any exception, including
        /// one from building the list, is reported and logged.
        /// </summary>
        private async void Month_Focused(object sender, FocusEventArgs eventArgs)
        {
            try
            {
                using (new BaseViewModel.Busy(ViewModel))
                {
                    List<string> actionList = new List<string>();

                    entryMonth.Unfocus();

                    actionList = GenerateMonths(childDateTime, departureDate, adultDateTime, InfantDateTime);

                    var action = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Month, DallaVex.Shared.Resources.Cancel, null, actionList.ToArray());

                    if (!string.IsNullOrEmpty(action) && action != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.Month = action;
                        // Day is cleared after a new month so that a day picked for the previous
                        // month is not kept.
                        ViewModel.Day = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToAppCenterError();
                Utility.ErrorLog<PassengerDetailsViewModel>(ex, GetType().FullName + "." + GetType().Name, passengerDetailsViewModel);
            }
        }

        //Passport
        private async void YearPassport_Focused(object sender, FocusEventArgs eventArgs)
        {
            try
            {
                using (new BaseViewModel.Busy(ViewModel))
                {
                    // The passport handlers write to the same ViewModel.Year, Month and Day as the
                    // fields above, so both sets of entries share one date.
                    entryolderdatePassportYear.Unfocus();

                    // Years are built without the passenger or departure limits that the day and
                    // month lists use.
                    List<string> years = GenerateYears();

                    var action = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Year, DallaVex.Shared.Resources.Cancel, null, years.ToArray());

                    if (!string.IsNullOrEmpty(action) && action != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.Year = action;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToAppCenterError();
                Utility.ErrorLog<PassengerDetailsViewModel>(ex, GetType().FullName + "." + GetType().Name, passengerDetailsViewModel);
            }
        }

        /// <summary>
        /// Follows Day_Focused but has no IsBusy check and wraps the work in error logging.
        /// </summary>
        private async void DayPassport_Focused(object sender, FocusEventArgs eventArgs)
        {
            try
            {
                using (new BaseViewModel.Busy(ViewModel))
                {
                    entryolderdatePassportDay.Unfocus();

                    // Uses the same day rules as Day_Focused, so an empty list shows the same
                    // toast.
                    List<string> days = GenerateDays(InfantDateTime, childDateTime, adultDateTime, departureDate);

                    if (days.Count > 0)
                    {
                        var action = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Day, DallaVex.Shared.Resources.Cancel, null, days.ToArray());

                        if (!string.IsNullOrEmpty(action) && action != DallaVex.Shared.Resources.Cancel)
                        {
                            ViewModel.Day = action;
                        }
                    }
                    else
                    {
                        DallaVex.Shared.Resources.PleaseSelectOtherMonth.ToToast(ToastNotificationType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToAppCenterError();
                Utility.ErrorLog<PassengerDetailsViewModel>(ex, GetType().FullName + "." + GetType().Name, passengerDetailsViewModel);
            }
        }

        /// <summary>
        /// Follows Month_Focused: a new month is stored and the shared Day is cleared.
        /// </summary>
        private async void MonthPassport_Focused(object sender, FocusEventArgs eventArgs)
        {
            try
            {
                using (new BaseViewModel.Busy(ViewModel))
                {
                    List<string> actionList = new List<string>();

                    entryolderdatePassportMonth.Unfocus();

                    actionList = GenerateMonths(childDateTime, departureDate, adultDateTime, InfantDateTime);

                    var action = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.Month, DallaVex.Shared.Resources.Cancel, null, actionList.ToArray());

                    if (!string.IsNullOrEmpty(action) && action != DallaVex.Shared.Resources.Cancel)
                    {
                        ViewModel.Month = action;
                        ViewModel.Day = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToAppCenterError();
                Utility.ErrorLog<PassengerDetailsViewModel>(ex, GetType().FullName + "." + GetType().Name, passengerDetailsViewModel);
            }
        }
    }
}
