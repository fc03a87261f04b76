/*
 * Drives the passenger-detail form's Continue flow and several tap handlers. Continue submits the
 * current passenger through the view model. If that succeeds, it either loads the next passenger
 * whose PassengerId is 0 into a reset form, or, when no such passenger remains, pushes a
 * PassengerInfoPage built from the collected lists. ClearViewModelState is the reset step between
 * passengers. The flight summary tap expands or collapses a layout for return trips only, and
 * consent state is kept on the shared SelectedFullFlightDetails.
 */
using DallaVex.Shared;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class PassengerDetailPage : PassengerDetailPageXaml
    {
        /// <summary>
        /// Being async void, any exception thrown after the first await is not returned to the
        /// caller.
        /// </summary>
        private async void ContineButton_Clicked(object sender, EventArgs e)
        {
            ViewModel.SubmitPassangerInfoCommand.Execute(null);
            // When the submit command reports an error, nothing else happens, so the current
            // passenger's entries stay on screen for correction.
            if (ViewModel.IsEnteredInfoHasError == false)
            {
                // The index is advanced before searching for the next passenger and is undone in
                // the else branch. For example, editing index 1 of two passengers moves it to 2;
                // if none is left, it goes back to 1, so it ends on the last edited passenger.
                ViewModel.CurrentlySelectedPaxIndexForEdit = ViewModel.CurrentlySelectedPaxIndexForEdit + 1;
                // A PassengerId of 0 marks a passenger that has not been filled in yet, and the
                // first such entry in list order is taken.
                PassengerPartialInfo passengerToBeProcessedNext =
                    ViewModel.PassengerPartialInfoList.Where(i => i.PassengerId == 0).FirstOrDefault();
                if (passengerToBeProcessedNext != null)
                {
                    PassengerDetailsViewModel passengerDetialsVM = 
                        await ViewModel.PrepareNextPassengerInfo(passengerToBeProcessedNext);
                    // When PrepareNextPassengerInfo returns null, the form is left unchanged, but
                    // the incremented index is kept.
                    if (passengerDetialsVM != null)
                    {
                        // The previous passenger's values are wiped before
                        // InitializePassengerDetialPage fills the form, so no field carries over
                        // to the new passenger.
                        ClearViewModelState();
                        etryFirstName.IsEnabled = true;
                        etrMiddleName.IsEnabled = true;
                        etrLastName.IsEnabled = true;
                        SelectFromExistingProfileGrid.IsEnabled = true;
                        // The null-conditional passes a null type if the prepared view model has
                        // none.
                        await CheckRecentProfile(passengerDetialsVM?.PassengerType);
                        ViewModel.IsSelroriaLogin = false;

                        InitializePassengerDetialPage(passengerDetialsVM, false);

                        await ViewModel.PreparePassengerDetail();

                        await SetYearBasedPaxType();
                        // The first-name entry is scrolled to the centre so the user starts at the
                        // top of the new form.
                        await PassengerDetailsScrollView.ScrollToAsync(etryFirstName, ScrollToPosition.Center, true);
                        // Each floating label fades out over 180 ms while moving to its entry's Y
                        // in 50 ms, and then the entry's placeholder is restored. Because the
                        // fields are awaited one after another, they animate in sequence rather
                        // than all at once.
                        await Task.WhenAll(HiddenLabel.FadeTo(0, 180), HiddenLabel.TranslateTo(HiddenLabel.TranslationX, etryFirstName.Y, 50, Easing.BounceIn));
                        etryFirstName.Placeholder = DallaVex.Shared.Resources.FirstName_Star;
                        await Task.WhenAll(lastNameHiddenLabel.FadeTo(0, 180), lastNameHiddenLabel.TranslateTo(lastNameHiddenLabel.TranslationX, etrLastName.Y, 50, Easing.BounceIn));
                        etrLastName.Placeholder = DallaVex.Shared.Resources.LastName_Star;
                        await Task.WhenAll(middleNameHiddenLabel.FadeTo(0, 180), middleNameHiddenLabel.TranslateTo(middleNameHiddenLabel.TranslationX, etrMiddleName.Y, 50, Easing.BounceIn));
                        etrMiddleName.Placeholder = DallaVex.Shared.Resources.MiddleName;
                        await Task.WhenAll(flyerNumberHiddenLabel.FadeTo(0, 180), flyerNumberHiddenLabel.TranslateTo(flyerNumberHiddenLabel.TranslationX, etyFrequentFlyerNumber.Y, 50, Easing.BounceIn));
                        etyFrequentFlyerNumber.Placeholder = DallaVex.Shared.Resources.FrequentFlyerNumber;
                        await Task.WhenAll(optionalEmailHiddenLabel.FadeTo(0, 180), optionalEmailHiddenLabel.TranslateTo(optionalEmailHiddenLabel.TranslationX, etyEmailOPtional.Y, 50, Easing.BounceIn));
                        etyEmailOPtional.Placeholder = DallaVex.Shared.Resources.EmailAddress;
                        await Task.WhenAll(optionalPhoneHiddenLabel.FadeTo(0, 180), optionalPhoneHiddenLabel.TranslateTo(optionalPhoneHiddenLabel.TranslationX, etyPhonenumberOPtional.Y, 50, Easing.BounceIn));
                        etyPhonenumberOPtional.Placeholder = DallaVex.Shared.Resources.PhoneNumber;
                    }
                }
                else
                {
                    // No unfilled passenger remains, so the form is complete and the flow moves on
                    // to the summary page.
                    ViewModel.CurrentlySelectedPaxIndexForEdit = ViewModel.CurrentlySelectedPaxIndexForEdit - 1;
                    ViewModel.IsAllPassengerDetialEntered = true;
                    PassengerInfoPage passengerInfoPage = new PassengerInfoPage(
                        ViewModel.PassengerPartialInfoList,
                        ViewModel.EnteredPassangerInfoList,
                        false);
                    passengerInfoPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushAsync(passengerInfoPage);
                }
            }
        }

        /// <summary>
        /// Returns the view model to a blank, non-required state for the next passenger: text,
        /// selection and flag properties are nulled or set false, and Gender goes back to none.
        /// </summary>
        public void ClearViewModelState()
        {
            ViewModel.ValidationResult = false;
            ViewModel.Email = null;
            ViewModel.FirstName = null;
            ViewModel.MiddleName = null;
            ViewModel.LastName = null;
            ViewModel.PhoneNumber = null;
            ViewModel.AgentRemark = null;
            ViewModel.Gender = Gender.none;
            ViewModel.DateOfBirth = null;
            ViewModel.Title = null;
            ViewModel.TitleObj = null;
            ViewModel.IsMonthEnabled = false;
            ViewModel.IsDayEnabled = false;
            ViewModel.IsDateOfBirthRequired = false;
            ViewModel.Day = null;
            ViewModel.Month = null;
            ViewModel.Year = null;
            ViewModel.MealRequest = null;
            ViewModel.MealRequestObj = null;
            ViewModel.SpecialServiceRequest = null;
            ViewModel.SpecialServiceRequestObj = null;
            ViewModel.IsTitleRequired = false;
            ViewModel.IsFrequentFlyerNumberRequired = false;
            ViewModel.IsFrequentFlyerProgramRequired = false;
            ViewModel.IsPassengerAdult = false;
            ViewModel.IsPassengerChild = false;
            ViewModel.IsPassengerInfant = false;
            ViewModel.FrequentFlyerProgram = null;
            ViewModel.FrequentFlyerProgramObj = null;
            ViewModel.IsThisTheFirstPassenger = false;
            ViewModel.PassengerShouldContainContactInfo = null;
            ViewModel.PassengerShouldHaveTitle = null;

            ViewModel.TitleObj = null;
            ViewModel.Title = null;
            ViewModel.PassengerType = null;
            ViewModel.AgentRemark = null;
            ViewModel.FrequentFlyerNumber = null;
            ViewModel.PhoneNumber = null;
            ViewModel.CountryCode = null;
            ViewModel.CountryCodeObj = null;
            ViewModel.Email = null;

            // InValidate runs only after every property is cleared, so it sees the blank state.
            ViewModel.InValidate();
            MoreTitleGrid.IsVisible = false;
        }
        /// <summary>
        /// The Busy scope covers only the synchronous body, because the LayoutTo animation below is
        /// started but not awaited.
        /// </summary>
        private void OnFlightSummeryTapped()
        {
            using (new BaseViewModel.Busy(ViewModel))
            {
                try
                {
                    // One-way trips ignore the tap entirely.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.Return)
                    {
                        // The layout's height is recorded on the first tap, while it still has its
                        // initial size, and is later reused as the collapsed height.
                        if (!ViewModel.IsTripSummaryInitialized)
                        {
                            ViewModel.FlightSummaryStackLayoutHeight = this.flightSummeryStackLayout.Height;
                            ViewModel.IsTripSummaryInitialized = true;
                        }
                        Rectangle hideloaction;
                        if (ViewModel.IsTripSummaryCollapsed)
                        {
                            // The expanded layout starts a quarter of the way down and fills the
                            // remaining three quarters. For example, with a grid height of 800 it
                            // gets y = 200 and height = 600.
                            hideloaction = new Rectangle(0, (fullScreenGrid.Height / 4), fullScreenGrid.Width,
                             fullScreenGrid.Height / 2 + fullScreenGrid.Height / 4);
                            ViewModel.IsTripSummaryCollapsed = false;
                            var index = 0;
                            // The first child stays visible in both states; only the children
                            // after it are shown or hidden.
                            foreach (var child in this.flightSummeryStackLayout.Children)
                            {
                                if (index > 0)
                                {
                                    child.IsVisible = true;
                                }
                                index++;
                            }

                            // While the summary is expanded, the other stack layout is hidden and
                            // is shown again when the summary collapses.
                            this.stackLayout.IsVisible = false;
                        }
                        else
                        {
                            ViewModel.IsTripSummaryCollapsed = true;
                            // The collapsed layout sits at the bottom with its recorded height.
                            // For example, with a grid height of 800 and a recorded height of 120,
                            // it gets y = 680.
                            hideloaction = new Rectangle(0, (fullScreenGrid.Height - ViewModel.FlightSummaryStackLayoutHeight),
                                fullScreenGrid.Width,
                                ViewModel.FlightSummaryStackLayoutHeight);

                            var index = 0;
                            foreach (var child in this.flightSummeryStackLayout.Children)
                            {
                                if (index > 0)
                                {
                                    child.IsVisible = false;
                                }
                                index++;
                            }

                            this.stackLayout.IsVisible = true;
                        }

                        // The result is not awaited, so a second tap can start a new animation
                        // while this one is still running.
                        this.flightSummeryStackLayout.LayoutTo(hideloaction, 500, Easing.SpringOut);
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged together with the selected flight details, and the
                    // layout is left as it was when the failure happened.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
                }
            }
        }

        /// <summary>
        /// Flips the shared consent flag and shows exactly one of the active or inactive labels to
        /// match its new value.
        /// </summary>
        private void CheckIsConsentOn_Tapped(object sender, EventArgs e)
        {
            BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn =
                !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn;
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsConsentOn)
            {
                lblIsConsentOnActive.IsVisible = true;
                lblIsConsentOnInActive.IsVisible = false;
            }
            else
            {
                lblIsConsentOnActive.IsVisible = false;
                lblIsConsentOnInActive.IsVisible = true;
            }
        }

        private void etyPhoneNumber_Unfocused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// Clears both the title text and the selected title object, and disables the clear control
        /// until a title is chosen again.
        /// </summary>
        private void ClearTitle_Tapped(object sender, EventArgs e)
        {
            ViewModel.Title = null;
            ViewModel.TitleObj = null;
            ViewModel.IsClearTitleEnabled = false;
        }
    }
}
