/*
 * Prepares the booking flow's passenger-details form for one passenger and provides helpers that
 * build the date-of-birth pickers. The setup method reads the selected flight from the shared
 * BookingGlobalVariables instance. When asked, it copies a previously entered passenger's values
 * back into the page's ViewModel. It then sets which fields are required or optional by passenger
 * type, colours the gender buttons, and wires focus, tap and date handlers to the named controls.
 * GenerateYears reads the passenger-type flags that setup stores on the ViewModel, so it reflects
 * the passenger only after setup has run. Errors are caught and passed to ErrorLog instead of
 * being thrown, except in GetMonthInNumber, which has no handler.
 */
using Akavache;
using EthiopianCalendar;
using DallaVex.CheckIn;
using DallaVex.Shared;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using Xamanimation;
using Xamarin.Forms;
using XamEffects;

namespace DallaVex.Booking
{
    public partial class PassengerDetailPage : PassengerDetailPageXaml
    {
        /// <summary>
        /// Fills the form from passengerDetailsViewModel and attaches every control handler, in
        /// three separately guarded stages: platform flags, field values and requirements, then
        /// event wiring. An exception in one inner stage is logged and that stage is abandoned, but
        /// the next stage still runs. Each call adds the handlers and tap recognizers again, so
        /// calling it twice on one page makes every handler fire twice.
        /// </summary>
        public void InitializePassengerDetialPage(PassengerDetailsViewModel passengerDetailsViewModel, bool isPassengerDetailsInitialized)
        {
            try
            {
                // At most one of the two platform flags is set to true here, and neither is ever
                // reset to false. On any other runtime platform both keep whatever values they
                // already had.
                if (Device.RuntimePlatform == "Android")
                {
                    ViewModel.IsPlatformAndroid = true;

                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    ViewModel.IsPlatformiOS = true;
                }

                try
                {
                    // Uses the first entry of the selected flight list as the trip's departure.
                    // Because this line comes first in the try, an empty list or a missing flight
                    // throws, and the whole passenger copy below is skipped.
                    TimeSpan ts = (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList[0].departure - DateTime.Now);
                    // A flight 20 hours away gives 20 and hides the meal grid, as does a departure
                    // already past, which gives a negative value. A flight 30 hours away leaves
                    // the grid as the XAML declared it.
                    if (ts.TotalHours <= 24)
                    {
                        MealRequestGrid.IsVisible = false;
                    }
                    // With no source passenger, every copy and requirement step is skipped, and
                    // control goes straight to the gender colour reset below.
                    if (passengerDetailsViewModel != null)
                    {

                        if (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails != null)
                        {

                            // True means the passenger was filled in before, so every saved value
                            // is restored. False means a fresh passenger, where only the
                            // first-passenger flag is carried over.
                            if (isPassengerDetailsInitialized)
                            {
                                ViewModel.DateOfBirth = passengerDetailsViewModel.DateOfBirth;
                                ViewModel.DateOfBirthDate = passengerDetailsViewModel.DateOfBirthDate;
                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    // Converts the stored Gregorian birth date, so the day, month
                                    // and year shown in the picker are Ethiopian calendar values.
                                    EthiopianDate ethiopianDate = new EthiopianDate(passengerDetailsViewModel.DateOfBirthDate);
                                    // FirstOrDefault gives null when no entry in monthLists has
                                    // this month number, and in that case Month keeps its earlier
                                    // value.
                                    ViewModel.monthObj = ViewModel.monthLists.Where(month => month.Value == ethiopianDate.Month).FirstOrDefault();
                                    if (ViewModel.monthObj != null)
                                    {
                                        ViewModel.Month = ViewModel.monthObj.MonthName;
                                    }
                                    ViewModel.Year = ethiopianDate.Year.ToString();
                                    ViewModel.Day = ethiopianDate.Day.ToString() ?? "";
                                }
                                else
                                {
                                    ViewModel.monthObj = ViewModel.monthLists.Where(month => month.Value == passengerDetailsViewModel.DateOfBirthDate.Month).FirstOrDefault();
                                    // The year and the month name are formatted with
                                    // Shared.Resources.Culture, so the month text matches the
                                    // app's chosen language rather than the device's.
                                    ViewModel.Year = passengerDetailsViewModel.DateOfBirthDate.ToString("yyyy", Shared.Resources.Culture);
                                    ViewModel.Day = passengerDetailsViewModel.DateOfBirthDate.Day.ToString() ?? "";
                                    ViewModel.Month = passengerDetailsViewModel.DateOfBirthDate.ToString("MMMM", Shared.Resources.Culture);
                                }

                                ViewModel.FirstName = passengerDetailsViewModel.FirstName;
                                ViewModel.MiddleName = passengerDetailsViewModel.MiddleName;
                                ViewModel.LastName = passengerDetailsViewModel.LastName;
                                ViewModel.Gender = passengerDetailsViewModel.Gender;
                                ViewModel.PassengerId = passengerDetailsViewModel.PassengerId;
                                ViewModel.IsThisTheFirstPassenger = passengerDetailsViewModel.IsThisTheFirstPassenger;
                                // This is a marker string, "Yes" for the first passenger and null
                                // otherwise. PassengerShouldHaveTitle uses the same convention
                                // further down.
                                ViewModel.PassengerShouldContainContactInfo = passengerDetailsViewModel.IsThisTheFirstPassenger ? "Yes" : null;
                                ViewModel.FrequentFlyerNumber = passengerDetailsViewModel.FrequentFlyerNumber;
                                ViewModel.Title = passengerDetailsViewModel.Title;
                                // The month and day pickers are enabled only once the parts before
                                // them have a value, so a restored date opens with all three parts
                                // editable.
                                if (ViewModel.Year != null && ViewModel.Month != null)
                                {
                                    ViewModel.IsMonthEnabled = true;
                                }
                                if (ViewModel.Month != null && ViewModel.Day != null)
                                {
                                    ViewModel.IsDayEnabled = true;
                                }
                                // Title was already copied above; when a title object exists, its
                                // text is written again together with the object.
                                if (passengerDetailsViewModel?.TitleObj != null)
                                {
                                    ViewModel.Title = passengerDetailsViewModel?.Title;
                                    ViewModel.TitleObj = passengerDetailsViewModel?.TitleObj;
                                }
                                // The frequent flyer program, special service request and meal
                                // request all follow one pattern. They are restored only when the
                                // selected object exists, and the saved text is preferred, falling
                                // back to the object's Label when the text is empty.
                                if (passengerDetailsViewModel.FrequentFlyerProgramObj != null)
                                {
                                    if (!string.IsNullOrEmpty(passengerDetailsViewModel.FrequentFlyerProgram))
                                    {
                                        ViewModel.FrequentFlyerProgram = passengerDetailsViewModel.FrequentFlyerProgram;
                                    }
                                    else
                                    {
                                        ViewModel.FrequentFlyerProgram = passengerDetailsViewModel.FrequentFlyerProgramObj.Label;
                                    }
                                    ViewModel.FrequentFlyerProgramObj = passengerDetailsViewModel.FrequentFlyerProgramObj;
                                }
                                if (passengerDetailsViewModel.SpecialServiceRequestObj != null)
                                {
                                    if (!string.IsNullOrEmpty(passengerDetailsViewModel.SpecialServiceRequest))
                                    {
                                        ViewModel.SpecialServiceRequest = passengerDetailsViewModel.SpecialServiceRequest;
                                    }
                                    else
                                    {
                                        ViewModel.SpecialServiceRequest = passengerDetailsViewModel.SpecialServiceRequestObj.Label;
                                    }
                                    ViewModel.SpecialServiceRequestObj = passengerDetailsViewModel.SpecialServiceRequestObj;
                                }
                                if (passengerDetailsViewModel.MealRequestObj != null)
                                {
                                    if (!string.IsNullOrEmpty(passengerDetailsViewModel.MealRequest))
                                    {
                                        ViewModel.MealRequest = passengerDetailsViewModel.MealRequest;
                                    }
                                    else
                                    {
                                        ViewModel.MealRequest = passengerDetailsViewModel.MealRequestObj.Label;
                                    }
                                    ViewModel.MealRequestObj = passengerDetailsViewModel.MealRequestObj;
                                }


                                // For the first passenger of an award booking, the names and the
                                // profile picker are locked. Every other case explicitly
                                // re-enables them, so an earlier locked state does not carry over.
                                if (passengerDetailsViewModel.IsThisTheFirstPassenger && BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                                {
                                    etryFirstName.IsEnabled = false;
                                    etrMiddleName.IsEnabled = false;
                                    etrLastName.IsEnabled = false;
                                    SelectFromExistingProfileGrid.IsEnabled = false;
                                }
                                else
                                {
                                    etryFirstName.IsEnabled = true;
                                    etrMiddleName.IsEnabled = true;
                                    etrLastName.IsEnabled = true;
                                    SelectFromExistingProfileGrid.IsEnabled = true;
                                }
                                // IsSelroriaLogin is true only for the first passenger when no
                                // profile is attached to the booking. The child and infant
                                // branches below reset it to false afterwards.
                                if (passengerDetailsViewModel.IsThisTheFirstPassenger && !BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.HasProfileAttachedToBooking)
                                {
                                    ViewModel.IsSelroriaLogin = true;
                                }
                                else
                                {
                                    ViewModel.IsSelroriaLogin = false;
                                }
                                // Infants never get an email, phone number or country code
                                // restored.
                                if (!passengerDetailsViewModel.IsPassengerInfant)
                                {
                                    ViewModel.Email = passengerDetailsViewModel.Email;
                                    // Both the number and the code must be non-null before the
                                    // code is restored. Otherwise the number is still copied, but
                                    // the code text is cleared.
                                    if (passengerDetailsViewModel.PhoneNumber != null && passengerDetailsViewModel.CountryCode != null)
                                    {
                                        ViewModel.PhoneNumber = passengerDetailsViewModel.PhoneNumber;
                                        // Normalises the code to carry a leading plus. For
                                        // example, "44" becomes "+44", while "+44" is kept as it
                                        // is.
                                        if (passengerDetailsViewModel.CountryCode.StartsWith("+"))
                                        {
                                            ViewModel.CountryCode = passengerDetailsViewModel.CountryCode;
                                        }
                                        else
                                        {
                                            ViewModel.CountryCode = "+" + passengerDetailsViewModel.CountryCode;
                                        }
                                        ViewModel.CountryCodeObj = passengerDetailsViewModel.CountryCodeObj;
                                    }
                                    else
                                    {
                                        ViewModel.PhoneNumber = passengerDetailsViewModel.PhoneNumber;
                                        ViewModel.CountryCode = null;
                                        ViewModel.CountryCodeObj = passengerDetailsViewModel.CountryCodeObj;
                                    }
                                }
                            }
                            else
                            {
                                // A fresh passenger still needs to know whether it holds the
                                // booking's contact details, so this marker is set even though
                                // nothing else is copied.
                                ViewModel.IsThisTheFirstPassenger = passengerDetailsViewModel.IsThisTheFirstPassenger;
                                ViewModel.PassengerShouldContainContactInfo = passengerDetailsViewModel.IsThisTheFirstPassenger ? "Yes" : null;
                            }
                            // The requirement flags from here on run for both restored and fresh
                            // passengers. They are applied after the copy, so they override values
                            // set above, such as IsSelroriaLogin.
                            ViewModel.ShowTSASecureFlightInfoBox = true;
                            ViewModel.PassengerShouldHaveTitle = "Yes";
                            // Adults must give a title, gender, date of birth and frequent flyer
                            // details. CheckIfDateOfBirthIsRequired_ForAdult runs after
                            // IsDateOfBirthRequired has been set to true.
                            if (passengerDetailsViewModel.IsPassengerAdult)
                            {
                                ViewModel.IsTitleRequired = true;
                                ViewModel.IsFrequentFlyerNumberRequired = true;
                                ViewModel.IsFrequentFlyerProgramRequired = true;
                                ViewModel.IsGendarRequired = true;
                                ViewModel.IsDateOfBirthRequired = true;
                                ViewModel.CheckIfDateOfBirthIsRequired_ForAdult();
                                // Only adults after the first one get the optional email and phone
                                // fields. The first adult keeps the mandatory contact fields.
                                if (!passengerDetailsViewModel.IsThisTheFirstPassenger)
                                {
                                    ViewModel.OptionalPaxEmail = true;
                                    ViewModel.OptionalPaxPhoneNumber = true;
                                    etyEmailOPtional.Placeholder = Shared.Resources.EmailAddress;
                                    etyCountryCodeOPtional.Placeholder = Shared.Resources.CountryCode;
                                    etyPhonenumberOPtional.Placeholder = Shared.Resources.EnterPhoneNumber;
                                    etyCountryCode.Placeholder = Shared.Resources.EnterCountryCode;
                                }
                            }
                            else if (passengerDetailsViewModel.IsPassengerChild)
                            {
                                // Children have no title and always show the optional email and
                                // phone fields. Unlike adults, a child's email is copied here even
                                // when the passenger was not restored.
                                ViewModel.IsSelroriaLogin = false;
                                ViewModel.IsGendarRequired = true;
                                ViewModel.IsTitleRequired = false;
                                ViewModel.PassengerShouldHaveTitle = null;
                                ViewModel.OptionalPaxEmail = true;
                                ViewModel.OptionalPaxPhoneNumber = true;
                                etyPhonenumberOPtional.Placeholder = Shared.Resources.EnterPhoneNumber;
                                etyCountryCode.Placeholder = Shared.Resources.EnterCountryCode;
                                etyCountryCodeOPtional.Placeholder = Shared.Resources.CountryCode;
                                ViewModel.Email = passengerDetailsViewModel.Email;
                                etyEmailOPtional.Placeholder = Shared.Resources.EmailAddress;
                                ViewModel.IsFrequentFlyerNumberRequired = true;
                                ViewModel.IsFrequentFlyerProgramRequired = true;
                                ViewModel.IsDateOfBirthRequired = true;
                            }
                            else if (passengerDetailsViewModel.IsPassengerInfant)
                            {
                                // Infants have no title, no frequent flyer fields (their grids are
                                // hidden outright) and no optional contact fields. Their date of
                                // birth is still required.
                                ViewModel.IsGendarRequired = true;
                                ViewModel.IsSelroriaLogin = false;
                                ViewModel.PassengerShouldHaveTitle = null;
                                ViewModel.IsTitleRequired = false;
                                ViewModel.IsFrequentFlyerNumberRequired = false;
                                ViewModel.IsFrequentFlyerProgramRequired = false;
                                FrequentFlyerNumberGrid.IsVisible = false;
                                FrequentFlyerProgramGrid.IsVisible = false;
                                ViewModel.OptionalPaxEmail = false;
                                ViewModel.IsDateOfBirthRequired = true;
                                ViewModel.OptionalPaxPhoneNumber = false;

                            }
                            // The type flags are stored on the ViewModel here, and GenerateYears
                            // reads them from there, so year lists built before this point ignore
                            // the passenger type.
                            ViewModel.IsPassengerAdult = passengerDetailsViewModel.IsPassengerAdult;
                            ViewModel.IsPassengerChild = passengerDetailsViewModel.IsPassengerChild;
                            ViewModel.IsPassengerInfant = passengerDetailsViewModel.IsPassengerInfant;
                            ViewModel.PassengerType = passengerDetailsViewModel.PassengerType;
                            // Only FEMALE or MALE changes the colours inside this block. A
                            // positive PassengerId with any other gender enters it but changes
                            // nothing.
                            if (passengerDetailsViewModel.PassengerId > 0 || passengerDetailsViewModel.Gender == Gender.FEMALE || passengerDetailsViewModel.Gender == Gender.MALE)
                            {
                                if (passengerDetailsViewModel.Gender == Gender.FEMALE)
                                {
                                    // The chosen gender gets the "lightGreen" application resource
                                    // as its background with white text, and the other button gets
                                    // the reverse.
                                    ViewModel.FemaleBackgroundColor = ((Color)Application.Current.Resources["lightGreen"]);
                                    ViewModel.FemaleTextColor = Color.White;
                                    ViewModel.MaleBackgroundColor = Color.White;
                                    ViewModel.MaleTextColor = ((Color)Application.Current.Resources["lightGreen"]);
                                }
                                else if (passengerDetailsViewModel.Gender == Gender.MALE)
                                {
                                    ViewModel.FemaleBackgroundColor = Color.White;
                                    ViewModel.FemaleTextColor = ((Color)Application.Current.Resources["lightGreen"]);
                                    ViewModel.MaleBackgroundColor = ((Color)Application.Current.Resources["lightGreen"]);
                                    ViewModel.MaleTextColor = Color.White;
                                }
                            }
                        }
                    }
                    // Reads the ViewModel's own Gender, which is restored only for an initialized
                    // passenger. Both buttons are drawn unselected, with a white background and
                    // green text.
                    if (ViewModel.Gender == Gender.NONE)
                    {
                        ViewModel.FemaleBackgroundColor = Color.White;
                        ViewModel.FemaleTextColor = ((Color)Application.Current.Resources["lightGreen"]);
                        ViewModel.MaleBackgroundColor = Color.White;
                        ViewModel.MaleTextColor = ((Color)Application.Current.Resources["lightGreen"]);
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure and moves on, so the event wiring stage below still runs.
                    ex.ErrorLog(GetType().FullName + "." + GetType().Name + "meal prepare");
                }

                try
                {
                    // Entries that are typed into get both Focused and Unfocused handlers. The
                    // dropdown-style entries (title, program, country codes, meal, special
                    // request) get only Focused.
                    etryFirstName.Focused += EtryFirstName_Focused;
                    etryFirstName.Unfocused += EtryFirstName_Unfocused;
                    etrLastName.Focused += EtrLastName_Focused;
                    etrLastName.Unfocused += EtrLastName_Unfocused;
                    etrMiddleName.Focused += EtrMiddleName_Focused;
                    etrMiddleName.Unfocused += EtrMiddleName_Unfocused;
                    etyFrequentFlyerNumber.Focused += EtyFrequentFlyerNumber_Focused;
                    etyFrequentFlyerNumber.Unfocused += EtyFrequentFlyerNumber_Unfocused;
                    etyEmailOPtional.Focused += EtyEmailOPtional_Focused;
                    etyEmailOPtional.Unfocused += EtyEmailOPtional_Unfocused;
                    etyPhonenumberOPtional.Focused += EtyPhonenumberOPtional_Focused;
                    etyPhonenumberOPtional.Unfocused += EtyPhonenumberOPtional_Unfocused;
                    entTitle.Focused += EntTitle_Focused;
                    etyFrequentFlyerProgram.Focused += EtyFrequentFlyerProgram_Focused;
                    etyCountryCode.Focused += EtyCountryCode_Focused;
                    etyCountryCodeOPtional.Focused += EtyCountryCodeOPtional_Focused;
                    etyMealRequest.Focused += EtyMealRequest_Focused;
                    etySpecialRequest.Focused += EtySpecialRequest_Focused;
                    dtpkDateOfBirth.DateSelected += DateOfBirthPicker_DateSelected;
                    dtpkDateOfBirth.Unfocused += DtpkDateOfBirth_Unfocused;
                    // Each tap recognizer makes a tap anywhere on its grid call the matching
                    // handler. A new recognizer is created per grid, so no recognizer is shared
                    // between two grids.
                    TapGestureRecognizer tapG = new TapGestureRecognizer();
                    tapG.Tapped += TitleErrorGrid_Tapped;
                    TitleGrid.GestureRecognizers.Add(tapG);
                    TapGestureRecognizer tapG1 = new TapGestureRecognizer();
                    tapG1.Tapped += FirstNameErrorGrid_Tapped;
                    FirstNameGrid.GestureRecognizers.Add(tapG1);
                    TapGestureRecognizer tapG2 = new TapGestureRecognizer();
                    tapG2.Tapped += LastNameErrorGrid_Tapped;
                    LastNameGrid.GestureRecognizers.Add(tapG2);
                    TapGestureRecognizer tapG3 = new TapGestureRecognizer();
                    tapG3.Tapped += MiddleNameErrorGrid_Tapped;
                    MiddleNameGrid.GestureRecognizers.Add(tapG3);
                    TapGestureRecognizer tapG4 = new TapGestureRecognizer();
                    tapG4.Tapped += EmailErrorGrid_Tapped;
                    EmailGrid.GestureRecognizers.Add(tapG4);
                    TapGestureRecognizer tapG5 = new TapGestureRecognizer();
                    tapG5.Tapped += PhoneNumberErrorGrid_Tapped;
                    PhoneNumberGrid.GestureRecognizers.Add(tapG5);
                    TapGestureRecognizer tapG6 = new TapGestureRecognizer();
                    tapG6.Tapped += OptionalPhoneNumberErrorGrid_Tapped;
                    OptionalPhoneNumberGrid.GestureRecognizers.Add(tapG6);
                    TapGestureRecognizer tapG7 = new TapGestureRecognizer();
                    tapG7.Tapped += FrequentFlyerNumberGrid_Tapped;
                    FrequentFlyerNumberGrid.GestureRecognizers.Add(tapG7);
                    DateTime departureDate = DateTime.MinValue;
                    // A multi-city trip takes its date from the first segment. Other trip types
                    // use the trip's DepartureDate, and either falls back to the current UTC time
                    // when the date is DateTime.MinValue.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != Shared.TripType.MULTI_CITY)
                    {
                        departureDate = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate != DateTime.MinValue ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureDate : DateTime.UtcNow;
                    }
                    else
                    {
                        departureDate = (BookingGlobalVariables.GetGlobalVariablesInstance?.SelectedFullFlightDetails?.MultiCitySegments?.FirstOrDefault()?.DepartureDate != DateTime.MinValue) ? BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments.FirstOrDefault().DepartureDate : DateTime.UtcNow;
                    }
                    // SpecifyKind only relabels the value as UTC and does not shift the clock
                    // time.
                    departureDate = DateTime.SpecifyKind(departureDate, DateTimeKind.Utc);
                    // These are the age limits counted back from departure. For a departure on day
                    // 15 of month 6 of year Y, the infant limit is day 15 of month 6 of Y-2. The
                    // child limit (Y-11, then 11 months and 30 days back) and the adult limit (12
                    // years back) both land on day 15 of month 6 of Y-12.
                    var InfantDateTime = departureDate.AddYears(-1).AddMonths(-11).AddDays(-30);
                    var ChildDateTime = departureDate.AddYears(-11).AddMonths(-11).AddDays(-30);
                    var adultDateTime = departureDate.AddYears(-12);


                    // Both the Android and the iOS date entries are wired on every platform; only
                    // the one the layout shows will receive focus.
                    entryDay.Focused += EntryDay_Focused;
                    entryMonth.Focused += EntryMonth_Focused;
                    entryYear.Focused += EntryYear_Focused;
                    iOSEntryDay.Focused += IOSEntryDay_Focused;
                    iOSEntryMonth.Focused += IOSEntryMonth_Focused;
                    iOSEntryYear.Focused += IOSEntryYear_Focused;
                }
                catch (Exception ex)
                {
                    ex.ErrorLog(GetType().FullName + "." + GetType().Name + "drop down focus outer");
                }

            }
            catch (Exception ex)
            {
                // Catches anything thrown outside the two inner stages, such as the platform
                // check.
                ex.ErrorLog(GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Builds the birth-year choices, newest first, for the passenger type stored on the
        /// ViewModel. Three branches draw from the Ethiopian calendar and three from the Gregorian
        /// one. A range whose start year is below its end gives an empty list, and so does any
        /// exception.
        /// </summary>
        public List<string> GenerateYears(DateTime InfantDateTime, DateTime childDateTime, DateTime adultDateTime, DateTime departureDate)
        {
            List<string> years = new List<string>();
            try
            {
                // The Ethiopian branches count back from the departure year converted to the
                // Ethiopian calendar and ignore the three boundary dates passed in.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar == true)
                {
                    EthiopianDate departureDateInEthiopianCalendar = new EthiopianDate(departureDate);
                    if (ViewModel.IsPassengerInfant)
                    {
                        // With an Ethiopian departure year E, infants get E, E-1 and E-2 (three
                        // entries).
                        for (int Years = departureDateInEthiopianCalendar.Year; Years > departureDateInEthiopianCalendar.Year - 3; Years--)
                        {
                            years.Add(Years.ToString());
                        }
                    }
                    else if (ViewModel.IsPassengerChild)
                    {
                        // Children get E-2 down to E-12 (eleven entries).
                        for (int Years = departureDateInEthiopianCalendar.Year - 2; Years > departureDateInEthiopianCalendar.Year - 13; Years--)
                        {
                            years.Add(Years.ToString());
                        }
                    }
                    else
                    {
                        // Adults get E-12 down to E-99 (88 entries).
                        for (int Years = departureDateInEthiopianCalendar.Year - 12; Years > departureDateInEthiopianCalendar.Year - 100; Years--)
                        {
                            years.Add(Years.ToString());
                        }
                    }


                }
                else
                {
                    if (ViewModel.IsPassengerInfant)
                    {
                        // The infant list starts at the year of the date seven days before now in
                        // UTC, not at the departure year. During the first seven days of January
                        // that start year is the previous one. The list runs down to the infant
                        // limit's year, inclusive.
                        var utcDateTimeDifferenceFromPST = DateTime.UtcNow.AddDays(-7);

                        for (int years1 = utcDateTimeDifferenceFromPST.Year; years1 >= InfantDateTime.Year; years1--)
                        {
                            years.Add(years1.ToString());
                        }
                    }
                    else if (ViewModel.IsPassengerChild)
                    {
                        // The child list starts at the year of departure minus two years and one
                        // day. That is usually departure year minus 2, but minus 3 for a 1 January
                        // departure. It runs down to the child limit's year, inclusive.
                        var dt = departureDate.AddYears(-2).AddDays(-1);
                        for (int years1 = dt.Year; years1 >= childDateTime.Year; years1--)
                        {
                            years.Add(years1.ToString());
                        }
                    }
                    else
                    {
                        // Adults get exactly 100 years, from the adult limit's year down to that
                        // year minus 99.
                        for (int years1 = adultDateTime.Year; years1 > adultDateTime.Year - 100; years1--)
                        {
                            years.Add(years1.ToString());
                        }
                    }
                }
                return years;
            }
            catch (Exception ex)
            {
                // Any failure yields an empty list, so the picker shows no years instead of
                // throwing.
                ex.ErrorLog("DayValidation");
                return new List<string>();
            }


        }
        /// <summary>
        /// Finds the month whose name appears in monthName and returns a one-entry dictionary. The
        /// key is its number as text, "1" to "12", and the value is the localised resource string
        /// for that name. No match gives an empty dictionary, and a null monthName throws.
        /// </summary>
        public Dictionary<string, string> GetMonthInNumber(string monthName)
        {
            // Month number n is paired with the name at index n-1 of the Months enum, so the enum
            // needs at least twelve names in calendar order.
            var monthNameInEnglishList = Enum.GetNames(typeof(Months));
            Dictionary<string, string> month = new Dictionary<string, string>();
            Dictionary<string, string> Month = new Dictionary<string, string>()
            {
                {"1",monthNameInEnglishList[0] },
                {"2",monthNameInEnglishList[1] },
                {"3",monthNameInEnglishList[2] },
                {"4",monthNameInEnglishList[3] },
                {"5",monthNameInEnglishList[4] },
                {"6",monthNameInEnglishList[5] },
                {"7",monthNameInEnglishList[6] },
                {"8",monthNameInEnglishList[7] },
                {"9",monthNameInEnglishList[8] },
                {"10",monthNameInEnglishList[9] },
                {"11",monthNameInEnglishList[10] },
                {"12",monthNameInEnglishList[11] },

            };
            foreach (KeyValuePair<string, string> entry in Month)
            {
                // The comparison is a case-insensitive substring test, so monthName may contain
                // extra text around the month name. The first entry that matches ends the loop, so
                // at most one entry is returned.
                if (monthName.ToUpper().Contains(entry.Value.ToUpper()))
                {
                    month.Add(entry.Key, Shared.Resources.ResourceManager.GetString(entry.Value, Shared.Resources.Culture));
                    break;
                }
            }
            return month;
        }
        /// <summary>
        /// Returns the day count for the picker's day list. For example, month 2 gives 29 in a leap
        /// year and 28 otherwise.
        /// </summary>
        public int GetTotalDaysInMonth(int year, int month)
        {
            try
            {
                return DateTime.DaysInMonth(year, month);
            }
            catch (Exception ex)
            {
                // A month outside 1 to 12 or a year outside 1 to 9999 makes DaysInMonth throw, and
                // then 0 is returned.
                ex.ErrorLog("GetTotalDaysInMonth");
                return 0;
            }
        }
    }
}
