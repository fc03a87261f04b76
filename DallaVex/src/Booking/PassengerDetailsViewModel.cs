/*
 * Runs the passenger details form of a booking flow, where one passenger at a time enters name,
 * title, birth date, contact, loyalty and service request details that are then validated and
 * handed back. The class is both the form's view model and the stored record for each entered
 * passenger. PrepareNextPassengerInfo returns a new or existing instance for a passenger,
 * PreparePassengerDetail fills the pick lists from the title, phone code, loyalty and service
 * request services, and SubmitPassangerInfo_Clicked validates the form. On success it either
 * invokes OnPassengerDetailsSubmit and pops the page, or updates PassengerPartialInfoList in
 * place. Birth date comes from Day, Month and Year pickers whose setters rebuild DateOfBirth in
 * the Gregorian or Ethiopian calendar, and ValidationResult gates live validation in several
 * setters so that prefill from settings or saved profiles shows no errors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using EthiopianCalendar;
using DallaVex.Booking.ViewModels.BookingShared;
using DallaVex.Shared;
using Newtonsoft.Json;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Globalization;
using Xamarin.Essentials;
using DallaVex.CheckIn;

namespace DallaVex.Booking
{
    /// <summary>
    /// Builds on BaseViewModel, whose Errors, HasErrors, ValidateProperty, IsBusy and model
    /// validation helpers are used throughout. Validation results are keyed by property name
    /// strings, so the names passed to ValidateProperty, SetPropertyChanged and
    /// ScrollToControlProperty must match the property names exactly.
    /// </summary>
    public class PassengerDetailsViewModel : BaseViewModel
    {
        #region properties

        /// <summary>
        /// Public backing field of ValidationResult; assigning it directly skips the change
        /// notification that the property raises.
        /// </summary>
        public bool validationResult;

        /// <summary>
        /// Set to true by the Title setter whenever a non-empty title is assigned; nothing in this
        /// class sets it back to false.
        /// </summary>
        bool isClearTitleEnabled;
        public bool IsClearTitleEnabled { get { return isClearTitleEnabled; } set { isClearTitleEnabled = value; SetPropertyChanged("IsClearTitleEnabled"); } }

        /// <summary>
        /// Set to true in the constructor, after a successful member login, and after Validate on
        /// submit. PrepareNextPassengerInfo turns it off for the last passenger unless that
        /// passenger is the first adult.
        /// </summary>
        public bool ValidationResult { get { return validationResult; } set { validationResult = value; SetPropertyChanged("ValidationResult"); } }

        /// <summary>
        /// The page showing this form (set when it appears).
        /// </summary>
        public Page Page { get; set; }

        /// <summary>
        /// Clears every field's validation errors, for a form that was just emptied.
        /// </summary>
        public void InValidate()
        {
            // The keys are copied with ToList before the loop so that InValidateProp can change
            // Errors without breaking the enumeration.
            foreach (var propertyName in Errors.Keys.ToList())
                InValidateProp(null, propertyName);
        }

        /// <summary>
        /// Only ever written in this class, never read; see the submit method for when it ends up
        /// true or false.
        /// </summary>
        public bool IsEnteredInfoHasError { get; set; }

        /// <summary>
        /// Bound to the remark info icon; it only shows the remark explanation as a toast.
        /// </summary>
        public ICommand InfoRemarkCommand { get; set; }
        string continueButtonText;
        /// <summary>
        /// Set by PrepareNextPassengerInfo to the confirm text for the last passenger and to the
        /// continue text for the others.
        /// </summary>
        public string ContinueButtonText { get { return continueButtonText; } set { continueButtonText = value; SetPropertyChanged("ContinueButtonText"); } }

        bool isPaxUpdateFromBooking;
        /// <summary>
        /// Chooses the submit path: false hands this instance to OnPassengerDetailsSubmit and pops
        /// the page, true updates PassengerPartialInfoList and EnteredPassangerInfoList in place.
        /// </summary>
        public bool IsPaxUpdateFromBooking { get { return isPaxUpdateFromBooking; } set { isPaxUpdateFromBooking = value; SetPropertyChanged("IsPaxUpdateFromBooking"); } }

        /// <summary>
        /// Read only on the edit-from-booking submit path, where it also becomes this passenger's
        /// PassengerId.
        /// </summary>
        public int CurrentlySelectedPaxIndexForEdit { get; set; }

        /// <summary>
        /// When true, EnteredPassengerDetailed drops the last entry of EnteredPassangerInfoList
        /// before appending the new copy.
        /// </summary>
        public bool IsAllPassengerDetialEntered { get; set; }

        bool isSelroriaLogin;
        /// <summary>
        /// Cleared once the member login started by SelroriaLogin succeeds.
        /// </summary>
        public bool IsSelroriaLogin { get { return isSelroriaLogin; } set { isSelroriaLogin = value; SetPropertyChanged("IsSelroriaLogin"); } }

        /// <summary>
        /// Opens the member login page; see SelroriaLogin_Clicked for what happens on success.
        /// </summary>
        public ICommand SelroriaLogin { get; private set; }

        FlightInfo flightInfo;
        /// <summary>
        /// Replaced by PrepareViewModel with the result of reading the flight summary layout.
        /// </summary>
        public FlightInfo FlightInfo { get { return flightInfo; } set { flightInfo = value; SetPropertyChanged("FlightInfo"); } }

        public ICommand SubmitPassangerInfoCommand { get; private set; }

        #endregion

        #region Constructor 

        /// <summary>
        /// Every instance, including the copies made by PrepareNextPassengerInfo and
        /// EnteredPassengerDetailed, builds its own commands, service wrappers and empty lists
        /// here, so copies start with ValidationResult true and live validation on.
        /// </summary>
        public PassengerDetailsViewModel()
        {
            ValidationResult = true;
            InfoRemarkCommand = new Command(() => { RemarkInfoSelected(); });
            // Starts empty, so PrepareNextPassengerInfo finds no earlier entry for a passenger
            // until EnteredPassengerDetailed has added one to this instance's list.
            EnteredPassangerInfoList = new ObservableCollection<PassengerDetailsViewModel>();
            titleService = new TitleService(new ApiTitleService());
            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService());
            frequentFlyerProgramService = new FrequentFlyerProgramService(new ApiFrequentFlyerProgramService());
            // Only the service request wrapper is given Keys.MicroServiceUrl; the title, phone
            // code and loyalty wrappers are built without a URL argument.
            serviceRequestService = new ServiceRequestService(new ApiServiceRequestService(Keys.MicroServiceUrl));

            // The pick lists start empty and are replaced by PreparePassengerDetail, so a saved
            // profile picked before that call finds no title, meal or request to match.
            FrequentFlyerProgramList = new List<FrequentFlyerProgram>();
            TitleList = new ObservableCollection<PopupDataPickerModel>();

            CountryCodeList = new List<CountryPhoneCode>();

            SpecialServiceRequestList = new List<SpecialService>();
            MealRequestList = new List<Meal>();
            EnteredPassengerDetailedCommand = new Command<PassengerDetailsViewModel>(vm => EnteredPassengerDetailed());

            // The submit command runs SubmitPassangerInfo_Clicked, whose own IsBusy check drops
            // taps that arrive while a submit is still running.
            SubmitPassangerInfoCommand = new Command(async () => await SubmitPassangerInfo_Clicked());
            // Each field grid command takes the Entry to focus as its command parameter.
            OnFirstNameGridTabbedCommand = new Command<Entry>(entry => FirstNameGrid_Tabbed(entry));
            OnLastNameGridTabbedCommand = new Command<Entry>(entry => LastNameGrid_Tabbed(entry));
            OnTitleGridTabbedCommand = new Command<Entry>(entry => TitleGrid_Tabbed(entry));
            OnDateOfBirthNameGridTabbedCommand = new Command<Entry>(entry => DateOfBirthGrid_Tabbed(entry));
            OnEmailGridTabbedCommand = new Command<Entry>(entry => EmailGrid_Tabbed(entry));
            OnPhoneNumberNameGridTabbedCommand = new Command<Entry>(entry => PhoneNumberGrid_Tabbed(entry));
            OnLoyalityNumberGridTabbedCommand = new Command<Entry>(entry => LoyalityNumberGrid_Tabbed(entry));
            OnActiveAndInActiveRememberProfileCommand = new Command(() => OnActiveAndInActiveRememberProfile_Tapped());
            OnSelecteExistingProfileTbbedCommand = new Command(async () => await SelecteExistingProfile_Tabbed());
            OnMaleToggleClickedCommand = new Command(() => OnMaleToggle_Clicked());
            OnFemaleToggleClickedCommand = new Command(() => OnFemaleToggle_Clicked());
            // The parameter must be the StackLayout that holds the flight summary, because
            // PrepareViewModel reads FlightInfo from it.
            PrepareViewModelCommand = new Command<StackLayout>(async flightSummeryStackLayout => await PrepareViewModel(flightSummeryStackLayout));

            // The optional section starts collapsed.
            IsOptionalInfoCollapsed = true;
            // The parameter is a string parsed by Convert.ToBoolean and then negated: "True"
            // expands the section (false) and "False" collapses it (true). A null string reads as
            // false and collapses it; any other text throws FormatException.
            ToggleCollapseCommand = new Command<string>(x => { IsOptionalInfoCollapsed = !Convert.ToBoolean(x); });
            SelroriaLogin = new Command(async () => await SelroriaLogin_Clicked());

            // Starts false and is not set anywhere else in this class.
            SavedProfileExists = false;
        }

        #endregion

        private void RemarkInfoSelected()
        {
            // ToToast is an extension on the resource string; here it is called without a
            // notification type.
            Resources.RemarkInfo.ToToast();
        }

        /// <summary>
        /// Contains no await, so it completes synchronously; FlightInfo ends up as whatever
        /// FlightSummery reads from the given layout.
        /// </summary>
        public async Task PrepareViewModel(StackLayout flightSummeryStackLayout)
        {
            //Retrive FlightSummary
            FlightInfo = new FlightInfo();
            FlightInfo = FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
        }

        #region TextBox Changed

        /// <summary>
        /// Upper case the first char.
        /// </summary>
        /// <returns>The first.</returns>
        /// <param name="str">String.</param>
        public string UppercaseFirst(string str)
        {
            // Null and empty input both give an empty string, so the FirstName, MiddleName and
            // LastName getters return "" rather than null even when nothing was entered. Submit
            // relies on this when it compares MiddleName with string.Empty.
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            // A single character is only upper-cased, for example "a" gives "A".
            if (str.Length == 1)
                return char.ToUpper(str[0]).ToString();

            //making the rest of the strings to lower case, after first chracter is upper-cased
            return str.Length > 1 ? char.ToUpper(str[0]) + str.Substring(1).ToLower() : str;

        }
        #endregion
        #region SelroriaLogin
        /// <summary>
        /// Pushes a LoginPage and reacts only through its callback: on success the redemption flag
        /// is set globally, live validation is re-enabled, the login prompt is hidden, the login
        /// page is popped and the form is prefilled from the member's settings. A failed login does
        /// nothing here and the login page stays open.
        /// </summary>
        public async Task SelroriaLogin_Clicked()
        {
            LoginPage login = new LoginPage(true, async IsSuccessfullyLogin =>
            {
                if (IsSuccessfullyLogin)
                {
                    // SelectedFullFlightDetails must be non-null when the callback runs, because
                    // it is dereferenced without a check.
                    BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.IsUserLoggedInForRedemption = true;
                    ValidationResult = true;
                    IsSelroriaLogin = false;
                    // The login page is popped before the prefill, so the settings are copied
                    // while the form is back on top; the loyalty lookup inside the prefill is
                    // awaited after the pop.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                    await FrequentProgramAndFlyerNumber();
                }
            });
            // The bar colour is set before the push so that the page first appears with a white
            // bar.
            login.BarBackgroundColor = Color.White;
            await PageService.GetPageServiceInstance.OnPushAsync(login);
        }
        #endregion
        /// <summary>
        /// Copies the logged-in member's details from Settings.Current onto this instance's own
        /// fields, unlike PrepareNextPassengerInfo, which prefills a separate instance. Its caller
        /// has just set ValidationResult to true, so the guarded setters validate each value as it
        /// is assigned. Any exception is logged together with the selected passenger info and the
        /// rest of the prefill is skipped.
        /// </summary>
        public async Task FrequentProgramAndFlyerNumber()
        {
            try
            {
                FirstName = Settings.Current.FirstName;
                LastName = Settings.Current.LastName;
                MiddleName = Settings.Current.MiddleName;
                Email = Settings.Current.EmailAddress;
                if (!string.IsNullOrEmpty(Settings.Current.PhoneCountryCode))
                {
                    // The stored code has no plus sign, so for example "44" becomes "+44".
                    CountryCode = "+" + Settings.Current.PhoneCountryCode;
                }
                else
                {
                    // An empty stored code clears any country code already in the field instead of
                    // keeping it.
                    CountryCode = null;
                }

                PhoneNumber = Settings.Current.PhoneNumber;

                // "_birthDate" is the settings placeholder for an unset value and must not be
                // parsed as a date.
                if (Settings.Current.BirthDate != null && Settings.Current.BirthDate != "_birthDate")
                {
                    // A successful parse only sets DateOfBirthDate, whose setter raises a
                    // notification for "DateOfBirth" but does not assign it. The DateOfBirth text
                    // itself is rebuilt by the Day, Month and Year setters below.
                    if (DateTime.TryParse(Settings.Current.BirthDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out var tempDateOfDate))
                    {
                        DateOfBirthDate = tempDateOfDate;
                    }
                    // Year 1 means the parse failed and DateOfBirthDate still holds
                    // default(DateTime); the pickers are then left unchanged.
                    if (DateOfBirthDate.Year != 1)
                    {
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            // The Gregorian birth date is converted, and the month entry is found
                            // by its numeric Value. monthLists must already be assigned here,
                            // because it is used without a null check.
                            var ethiopianDate = new EthiopianCalendar.EthiopianDate(DateOfBirthDate);
                            // monthObj is chosen before Year and Day are set, so the birth-date
                            // check that each of those setters runs already sees the right month.
                            monthObj = monthLists.Where(_month => _month.Value == ethiopianDate.Month)?.FirstOrDefault();
                            // Year and then Day each run ValidateAndAssignBirthDate, and Month,
                            // set last when a month entry was found, runs it once more with all
                            // three parts present.
                            Year = ethiopianDate.Year.ToString();
                            Day = ethiopianDate.Day.ToString();
                            if (monthObj != null)
                            {
                                Month = monthObj.MonthName;
                            }
                        }
                        else
                        {
                            string monthName = string.Empty;
                            // In English the month entry is matched on MonthEN. Other languages
                            // match the localized name from Resources.Culture, so monthLists must
                            // use the same culture's names.
                            if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.English))
                            {
                                // The English month name comes from the invariant culture, for
                                // example "March", and is compared with MonthEN ignoring case.
                                monthName = DateOfBirthDate.ToString("MMMM", CultureInfo.InvariantCulture);
                                monthObj = monthLists?.Where(month => (bool)month?.MonthEN?.Equals(monthName, StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();
                                Month = monthObj?.MonthName;
                            }
                            else
                            {
                                // Here Month is assigned before monthObj, so its setter checks the
                                // date against the previous month entry. The Year and Day
                                // assignments that follow run the check again with the new one.
                                Month = DateOfBirthDate.ToString("MMMM", Resources.Culture);
                                monthObj = monthLists.Where(month => month.MonthName?.ToLower() == Month?.ToLower())?.FirstOrDefault();
                            }
                            // Year uses the invariant culture so it always has four Western
                            // digits, as IsValidDate's int.Parse requires.
                            Year = DateOfBirthDate.ToString("yyyy", CultureInfo.InvariantCulture);
                            Day = (DateOfBirthDate.Date.Day.ToString() ?? "");
                        }
                    }
                }

                // Only the loyalty program with value "ET" is preselected. The number is set even
                // when the program list call fails.
                if (!string.IsNullOrEmpty(Settings.Current.FlyerID))
                {
                    // A new service wrapper is built here instead of the
                    // frequentFlyerProgramService field, and the loyalty number below is set only
                    // after this call returns.
                    var response = await new FrequentFlyerProgramService(new ApiFrequentFlyerProgramService()).GetFrequentFlyerProgramsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    FrequentFlyerNumber = Settings.Current.FlyerID;
                    if (response != null)
                    {
                        if (response?.lstLoyalityProgram != null)
                        {
                            if (response.lstLoyalityProgram?.Count > 0)
                            {
                                if (response.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase)).FirstOrDefault() != null)
                                {
                                    // The program name comes from the first "ET" entry in the
                                    // response, and NameEN is left unset here.
                                    FrequentFlyerProgramObj = new FrequentFlyerProgram() { Name = response.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase))?.FirstOrDefault().Name, Value = "ET" };
                                    FrequentFlyerProgram = FrequentFlyerProgramObj.Name;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // passengerPartialInfo here is the backing field of SelectedPassengerPartialInfo,
                // not a parameter.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengerPartialInfo);
            }
        }
        #region Prepare Details
        /// <summary>
        /// Returns the view model for the given passenger: the one already entered with the same
        /// PassengerId, or a new one typed from the partial info. Returns null on null input or any
        /// failure.
        /// </summary>
        public async Task<PassengerDetailsViewModel> PrepareNextPassengerInfo(PassengerPartialInfo passengerPartialInfo)
        {
            try
            {
                // On the last passenger the button reads confirm. ValidationResult, which gates
                // live field validation, is turned off there except when the last passenger is
                // also the first adult.
                if (passengerPartialInfo == PassengerPartialInfoList.LastOrDefault())
                {
                    // ContinueButtonText and ValidationResult are set on the instance running this
                    // method, which shows the form, and not on the instance it returns.
                    ContinueButtonText = Resources.ConfirmPassengerDetail;
                    if (passengerPartialInfo.PassengerType.Equals("Adult", StringComparison.OrdinalIgnoreCase) && passengerPartialInfo.IsThisTheFirstPassenger)
                    {
                        ValidationResult = true;
                    }
                    else
                    {
                        ValidationResult = false;
                    }
                }
                else
                {
                    ContinueButtonText = Resources.ContinueNextPassenger;
                    ValidationResult = true;
                }
                // The first adult gets no prompt toast; this is the passenger prefilled from the
                // member below.
                if (passengerPartialInfo.PassengerType.Equals("Adult", StringComparison.OrdinalIgnoreCase) && !passengerPartialInfo.IsThisTheFirstPassenger)
                {
                    Resources.PleaseFillAdultInformation.ToToast();
                }
                else if (passengerPartialInfo.PassengerType.Equals("Child", StringComparison.OrdinalIgnoreCase))
                {
                    Resources.PleaseFillChildInformation.ToToast();
                }
                else if (passengerPartialInfo.PassengerType.Equals("Infant", StringComparison.OrdinalIgnoreCase))
                {
                    Resources.PleaseFillInfantInformation.ToToast();
                }
                // passengerPartialInfo was already dereferenced above, so a null argument throws
                // and reaches the outer catch before this null check.
                using (new Busy(this))
                {
                    if (passengerPartialInfo != null)
                    {
                        // The partial info is remembered on this instance and is also used for the
                        // error log of the prefill below.
                        currentPassengerPartialInfo = passengerPartialInfo;
                        // An earlier entry is found by PassengerId and returned as it was entered;
                        // only its IsThisTheFirstPassenger flag is refreshed at the end.
                        var enteredPassenger = EnteredPassangerInfoList?.Where(p => p.PassengerId == currentPassengerPartialInfo?.PassengerId)?.FirstOrDefault();
                        if (enteredPassenger == null)
                        {
                            // At most one type flag is set, matching PassengerType. PassengerId is
                            // not copied, so the new instance keeps 0 until it is set elsewhere.
                            enteredPassenger = new PassengerDetailsViewModel { IsPassengerAdult = currentPassengerPartialInfo.PassengerType == Enum.GetName(typeof(Booking.PassengerType), Booking.PassengerType.Adult) ? true : false, IsPassengerChild = currentPassengerPartialInfo.PassengerType == Enum.GetName(typeof(Booking.PassengerType), Booking.PassengerType.Child) ? true : false, IsPassengerInfant = currentPassengerPartialInfo.PassengerType == Enum.GetName(typeof(Booking.PassengerType), Booking.PassengerType.Infant) ? true : false, PassengerType = currentPassengerPartialInfo.PassengerType };
                            // Only a new first passenger is prefilled, and only for login types
                            // other than IdPass. A passenger already in EnteredPassangerInfoList
                            // keeps what was entered.
                            if (currentPassengerPartialInfo.IsThisTheFirstPassenger)
                            {
                                try
                                {
                                    // A null login type, or IdPass, skips the whole member
                                    // prefill, and the first passenger starts empty.
                                    if (Settings.Current.LoginType != null && Settings.Current.LoginType != Enum.GetName(typeof(LoginType), LoginType.IdPass))
                                    {
                                        // "_title" is the settings placeholder for an unset title,
                                        // like the "_birthDate" and "_phoneNumber" checks further
                                        // down.
                                        if (Settings.Current.Title != null && Settings.Current.Title != "_title")
                                        {

                                            TitlesResponse response = await new TitleService(new ApiTitleService()).GetTitlesAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                                            if (response != null)
                                            {
                                                if (response?.lstTitleDetail != null)
                                                {
                                                    if (response.lstTitleDetail?.Count > 0)
                                                    {
                                                        // Dots are stripped so a stored "Mr." matches a
                                                        // title such as "Mr". The title is accepted only if
                                                        // exactly one adult title matches, which avoids
                                                        // picking between ambiguous entries.
                                                        var tempTitle = Settings.Current.Title.Replace(".", "");
                                                        // Only titles whose AllowedPassangerTypes is exactly
                                                        // "ADT" qualify here, whereas TitlesResponseAsync
                                                        // accepts any value that contains "ADT" once
                                                        // upper-cased. For example, a stored "Mrs." becomes
                                                        // "Mrs" and matches an entry whose Value, Name or
                                                        // Label is "mrs" in any case.
                                                        var enteredTitle = response.lstTitleDetail.Where(t => ((t.Value.Equals(tempTitle, StringComparison.OrdinalIgnoreCase)) || (t.Name.Equals(tempTitle, StringComparison.OrdinalIgnoreCase)) || (t.Label.Equals(tempTitle, StringComparison.OrdinalIgnoreCase))) && (t.AllowedPassangerTypes == "ADT")).ToList();
                                                        if ((enteredTitle != null) && (enteredTitle.Count == 1))
                                                        {
                                                            // The title is set on both this instance and the
                                                            // returned one; on this instance the Title setter
                                                            // validates it when ValidationResult is true.
                                                            Title = enteredTitle.FirstOrDefault().Name;
                                                            enteredPassenger.TitleObj = new Title()
                                                            {
                                                                Id = enteredTitle.FirstOrDefault().Id,
                                                                AllowedPassangerTypes = enteredTitle.FirstOrDefault().AllowedPassangerTypes,
                                                                Name = enteredTitle.FirstOrDefault().Name,
                                                                Value = enteredTitle.FirstOrDefault().Value
                                                            };
                                                            enteredPassenger.Title = enteredPassenger.TitleObj.Name;
                                                            TitleObj = new Title();
                                                            // After this assignment both instances hold the same
                                                            // Title object, so a later change to its members
                                                            // shows in both.
                                                            TitleObj = enteredPassenger.TitleObj;
                                                        }
                                                    }
                                                }
                                            }

                                        }

                                        // The names and email are copied without the placeholder
                                        // checks used for title, birth date and phone. The new
                                        // instance has ValidationResult true, so each setter
                                        // validates the copied value.
                                        enteredPassenger.FirstName = Settings.Current.FirstName;

                                        enteredPassenger.LastName = Settings.Current.LastName;

                                        enteredPassenger.Email = Settings.Current.EmailAddress;

                                        if (Settings.Current.BirthDate != null && Settings.Current.BirthDate != "_birthDate")
                                        {
                                            // The stored text is kept as it is, not reformatted to
                                            // dd/MM/yyyy as ValidateAndAssignBirthDate produces.
                                            enteredPassenger.DateOfBirth = Settings.Current.BirthDate;
                                            // Convert.ToDateTime throws on an unparsable stored
                                            // date, and the inner catch then skips the phone and
                                            // loyalty prefill that follow.
                                            enteredPassenger.DateOfBirthDate = Convert.ToDateTime(Settings.Current.BirthDate, CultureInfo.InvariantCulture);
                                        }

                                        if (Settings.Current.PhoneNumber != null && Settings.Current.PhoneNumber != "_phoneNumber")
                                        {
                                            enteredPassenger.PhoneNumber = Settings.Current.PhoneNumber;
                                            // A new phone code service wrapper is built here, and
                                            // the number above is set whether or not this lookup
                                            // succeeds.
                                            var countryPhoneCodes = await new CountryPhoneCodeService(new ApiCountryPhoneCodeService()).GetCountryPhoneCodeAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                                            if (countryPhoneCodes != null)
                                            {
                                                if (countryPhoneCodes?.lstCountriesPhoneCode != null)
                                                {
                                                    if (countryPhoneCodes.lstCountriesPhoneCode?.Count > 0)
                                                    {
                                                        // The phone code matches on the raw settings value
                                                        // without "+", whereas FrequentProgramAndFlyerNumber
                                                        // adds "+". The two prefill paths store the country
                                                        // code differently.
                                                        if (countryPhoneCodes.lstCountriesPhoneCode.Where(t => t.Value == Settings.Current.PhoneCountryCode).FirstOrDefault() != null)
                                                        {
                                                            // CountryCodeObj keeps the raw code as Value, while
                                                            // CountryCode shows the Name of the matching entry.
                                                            enteredPassenger.CountryCodeObj = new CountryPhoneCode() { Name = countryPhoneCodes.lstCountriesPhoneCode.Where(t => t.Value == Settings.Current.PhoneCountryCode)?.FirstOrDefault().Name, Value = Settings.Current.PhoneCountryCode };
                                                            enteredPassenger.CountryCode = enteredPassenger.CountryCodeObj.Name;
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        if (!string.IsNullOrEmpty(Settings.Current.FlyerID))
                                        {
                                            // Same loyalty prefill as
                                            // FrequentProgramAndFlyerNumber, but written to the
                                            // returned instance instead of this one.
                                            var response = await new FrequentFlyerProgramService(new ApiFrequentFlyerProgramService()).GetFrequentFlyerProgramsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                                            enteredPassenger.FrequentFlyerNumber = Settings.Current.FlyerID;
                                            if (response != null)
                                            {
                                                if (response?.lstLoyalityProgram != null)
                                                {
                                                    if (response.lstLoyalityProgram?.Count > 0)
                                                    {
                                                        if (response.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase)).FirstOrDefault() != null)
                                                        {
                                                            enteredPassenger.FrequentFlyerProgramObj = new FrequentFlyerProgram() { Name = response.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase))?.FirstOrDefault().Name, Value = "ET" };
                                                            enteredPassenger.FrequentFlyerProgram = enteredPassenger.FrequentFlyerProgramObj.Name;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Values prefilled before the exception are kept, and
                                    // enteredPassenger is still returned below.
                                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, currentPassengerPartialInfo);
                                }
                            }
                        }

                        // Refreshed on every call, so an entry reused from
                        // EnteredPassangerInfoList follows the current partial info.
                        enteredPassenger.IsThisTheFirstPassenger = currentPassengerPartialInfo.IsThisTheFirstPassenger;
                        return enteredPassenger;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengerPartialInfo);
            }
            // Reached only when the outer catch has logged an exception.
            return null;
        }
        /// <summary>
        /// Appends a copy of the current fields to EnteredPassangerInfoList. When
        /// IsAllPassengerDetialEntered is set, the last entry is replaced instead of a new one
        /// being added.
        /// </summary>
        public void EnteredPassengerDetailed()
        {
            try
            {
                // The copy is a new instance whose setters validate as they are filled. Object
                // fields such as TitleObj, MealRequestObj and CountryCodeObj are shared with this
                // instance, not duplicated.
                PassengerDetailsViewModel enteredPassenger = new PassengerDetailsViewModel();

                enteredPassenger.DateOfBirth = DateOfBirth;
                enteredPassenger.DateOfBirthDate = DateOfBirthDate;
                // The name getters return the normalised form, so the copy stores for example
                // "John" for "jOHN", and "" for a name never entered.
                enteredPassenger.FirstName = FirstName;
                enteredPassenger.MiddleName = MiddleName;
                enteredPassenger.LastName = LastName;
                enteredPassenger.Gender = Gender;
                // On the edit-from-booking path PassengerId has just been set to the selected
                // 1-based index, so the copy carries it.
                enteredPassenger.PassengerId = PassengerId;
                enteredPassenger.FrequentFlyerNumber = FrequentFlyerNumber;
                enteredPassenger.TitleObj = TitleObj;
                enteredPassenger.FrequentFlyerProgramObj = FrequentFlyerProgramObj;
                enteredPassenger.FrequentFlyerProgram = FrequentFlyerProgram;
                enteredPassenger.SpecialServiceRequestObj = SpecialServiceRequestObj;
                enteredPassenger.SpecialServiceRequest = SpecialServiceRequest;
                enteredPassenger.MealRequestObj = MealRequestObj;
                enteredPassenger.MealRequest = MealRequest;
                enteredPassenger.IsPassengerInfant = IsPassengerInfant;
                enteredPassenger.Email = Email;
                enteredPassenger.CountryCode = CountryCode;
                enteredPassenger.PhoneNumber = PhoneNumber;
                enteredPassenger.IsThisTheFirstPassenger = IsThisTheFirstPassenger;
                enteredPassenger.IsPassengerAdult = IsPassengerAdult;
                enteredPassenger.IsPassengerChild = IsPassengerChild;
                enteredPassenger.IsPassengerInfant = IsPassengerInfant;
                enteredPassenger.AgentRemark = AgentRemark;
                enteredPassenger.Title = Title;
                enteredPassenger.PassengerType = PassengerType;
                // Day, Month, Year and monthObj are not copied; the entry keeps the birth date
                // only as DateOfBirth and DateOfBirthDate.
                enteredPassenger.CountryCodeObj = CountryCodeObj;

                // With entries A, B and C and the flag set, C is removed and the new copy
                // appended, giving A, B and the copy. On an empty list nothing is removed. The
                // entry dropped is always the last one, whichever passenger it belongs to.
                if (IsAllPassengerDetialEntered)
                {
                    // The loop exits right after Remove, so the collection is not enumerated after
                    // it changes.
                    foreach (var enteredPassengers in EnteredPassangerInfoList)
                    {
                        if (enteredPassengers == EnteredPassangerInfoList.LastOrDefault())
                        {
                            EnteredPassangerInfoList.Remove(enteredPassengers);
                            break;
                        }
                    }
                }


                // EnteredPassangerInfoList is an ObservableCollection, so the add raises a
                // collection change for anything bound to it.
                EnteredPassangerInfoList.Add(enteredPassenger);
            }
            catch (Exception ex)
            {
                // The error is logged with the selected passenger info, and the list is left as it
                // was before the failing step.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengerPartialInfo);
            }
        }

        #endregion

        #region Submit Passanger Info
        async Task SubmitPassangerInfo_Clicked()
        {
            // A submit tap that arrives while a previous submit is still running is dropped, so
            // the passenger is never added or popped twice.
            if (IsBusy)
                return;

            // IsEnteredInfoHasError is set before any check and is only cleared on the
            // edit-from-booking success path. Any early return therefore leaves it true.
            IsEnteredInfoHasError = true;

            using (new Busy(this))
            {
                // Gender is only enforced when IsGendarRequired is set; Gender.None passes
                // otherwise.
                if ((Gender == Gender.None) && IsGendarRequired)
                {

                    Resources.PleaseSelectGender.ToToast(Shared.ToastNotificationType.Error);
                    return;
                }

                // Each trim goes through the setter and runs its validation again. For a first
                // name entered as "  jOHN ", the getter yields "  john ", which trims to "john"
                // and then reads as "John".
                Email = Email?.Trim();
                FirstName = FirstName?.Trim();
                MiddleName = MiddleName?.Trim();
                LastName = LastName?.Trim();
                PhoneNumber = PhoneNumber?.Trim();
                FrequentFlyerNumber = FrequentFlyerNumber?.Trim();

                // An already-flagged phone error blocks submit before the country-code checks, so
                // the field the user last touched is the one scrolled to.
                if (PhoneNumberHasError|| OPtionalPhonenumberHasError)
                {
                    // Either phone error flag set by ValidatePhoneNumber as the number was typed
                    // ends the submit here.
                    ScrollToControlProperty("PhoneNumber");
                    return;
                }

                // Required and optional phone modes set different error flags. A phone number
                // without a country code is rejected in both modes, but the flag chosen decides
                // which error state the view shows.
                if (!OptionalPaxPhoneNumber)
                {
                    // For example, a number "912345678" with no country code stops the submit and
                    // scrolls to CountryCode. With both fields empty the submit goes on.
                    if (CountryCode == null || CountryCode.IsEmpty())
                    {
                        if (PhoneNumber != null && !PhoneNumber.IsEmpty())
                        {
                            PhoneNumberHasError = true;
                            PhoneNumberErrorMessage = Resources.EnterCountryCode;
                            ScrollToControlProperty("CountryCode");
                            return;
                        }
                    }
                }

                if (OptionalPaxPhoneNumber)
                {
                    if (CountryCode == null || CountryCode.IsEmpty())
                    {
                        if (PhoneNumber != null && !PhoneNumber.IsEmpty())
                        {
                            OPtionalPhonenumberHasError = true;
                            PhoneNumberErrorMessage = Resources.EnterCountryCode;
                            ScrollToControlProperty("CountryCode");
                            return;
                        }
                    }
                }


                // An empty loyalty number becomes null so the RequiredIf rule on
                // FrequentFlyerProgram treats it as absent instead of demanding a program.
                if (FrequentFlyerNumber != null && FrequentFlyerNumber.IsEmpty())
                {
                    FrequentFlyerNumber = null;
                }

                // ValidationResult is forced to true after Validate so that the property setters
                // guarded by it run their per-field validation from now on.
                Validate();
                ValidationResult = true;
                // The result list is read below through its Count and each entry's first member
                // name.
                var validationResults = GetModelValidationResult();
                bool isValidToProceed = true;
                // The DateOfBirth validation message is replaced with the one last set by
                // IsValidDate, so the user sees why the date failed (missing, bad month or bad
                // day) rather than a generic message.
                if (validationResults.Where(e => e.MemberNames.FirstOrDefault() == "DateOfBirth").FirstOrDefault() != null)
                {
                    // Only the first DateOfBirth result is compared and, if it differs, replaced.
                    if (validationResults.Where(e => e.MemberNames.FirstOrDefault() == "DateOfBirth").FirstOrDefault().ErrorMessage != dateOfBirthErrorMessage)
                    {
                        ChangeErrorMessageResults("DateOfBirth", dateOfBirthErrorMessage);
                    }
                }

                if (HasErrors)
                {
                    isValidToProceed = false;
                    // A passenger who is not the first may proceed with errors, but only if none
                    // of them is on first name, last name or date of birth. That is, contact and
                    // other optional fields are relaxed for later passengers, while the name and
                    // birth date rules still hold for everyone.
                    if (validationResults.Count > 0 && !IsThisTheFirstPassenger)
                    {
                        // Despite its name this list holds the blocking results. For a second
                        // passenger whose only error is on Email it is empty and the submit
                        // proceeds; with an error on LastName it is not, and the form scrolls to
                        // the first invalid field.
                        var validationResultsWithoutError = validationResults.Where(vr => vr.MemberNames.FirstOrDefault() == Utility.GetMemberName<PassengerDetailsViewModel, string>(c => c.FirstName) || vr.MemberNames.FirstOrDefault() == Utility.GetMemberName<PassengerDetailsViewModel, string>(c => c.LastName) || vr.MemberNames.FirstOrDefault() == Utility.GetMemberName<PassengerDetailsViewModel, string>(c => c.DateOfBirth)).ToList();
                        if (validationResultsWithoutError.Count == 0)
                        {
                            isValidToProceed = true;
                        }
                    }
                }

                // Validation has passed; the remaining steps only normalise and persist the entry.
                // Empty middle name and empty email become null so that blank text is never passed
                // on as a value.
                if (isValidToProceed)
                {
                    if (MiddleName == string.Empty)
                    {
                        MiddleName = null;
                    }
                    if (Email == string.Empty)
                    {
                        Email = null;
                    }
                    // The profile save is started without waiting for it; a failure inside the
                    // background task does not stop submission.
                    if (IsRememberProfileChecked)
                    {
                        // Called only once validation has passed, so a profile is never saved from
                        // a rejected form.
                        SaveRecentProfileAsync();
                    }
                    // The remark is stored in settings so PreparePassengerDetail can prefill it
                    // for the next passenger.
                    Settings.Current.AgentRemark = AgentRemark;

                    // In normal flow the caller receives this view model through the callback and
                    // the page is popped. When editing from the booking, the list entries are
                    // updated in place instead.
                    if (!IsPaxUpdateFromBooking)
                    {
                        // The handler receives this instance itself, not a copy, and the page is
                        // popped after it returns. With no handler attached only the pop happens.
                        OnPassengerDetailsSubmit?.Invoke(this);
                        await PageService.GetPageServiceInstance.OnPopAsync();
                    }
                    else
                    {
                        IsEnteredInfoHasError = false;
                        // CurrentlySelectedPaxIndexForEdit is 1-based; index 3 updates
                        // PassengerPartialInfoList[2]. An index of 0 gives -1 and skips the
                        // update.
                        PassengerId = CurrentlySelectedPaxIndexForEdit;

                        // For example, index 3 gives position 2.
                        var currenlySelectedPaxIndexForEdit_Earlier = CurrentlySelectedPaxIndexForEdit - 1;

                        // The count test keeps the 1-based index within the list; with 4 entries,
                        // indexes 1 to 4 are accepted.
                        if (PassengerPartialInfoList?.Count >= CurrentlySelectedPaxIndexForEdit && currenlySelectedPaxIndexForEdit_Earlier != -1)
                        {
                            // The two flags are always set as opposites, entered true and
                            // not-entered false.
                            PassengerPartialInfoList[currenlySelectedPaxIndexForEdit_Earlier].IsPassengerInfoEntered = true;
                            PassengerPartialInfoList[currenlySelectedPaxIndexForEdit_Earlier].IsPassengerNotEntered = false;
                            // The display name has the form "LAST/First Middle". A null middle
                            // name leaves a trailing space, for example "Doe/John ".
                            PassengerPartialInfoList[currenlySelectedPaxIndexForEdit_Earlier].PassengerName = (LastName + "/" + FirstName) + " " + MiddleName;
                            PassengerPartialInfoList[currenlySelectedPaxIndexForEdit_Earlier].PassengerId = PassengerId;
                        }

                        // The command parameter is ignored; EnteredPassengerDetailed copies this
                        // instance's fields.
                        EnteredPassengerDetailedCommand.Execute(null);
                    }
                }
                else
                {
                    // The form is scrolled to the first field that failed, and nothing is saved or
                    // popped.
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks the Day/Month/Year pickers and records the reason for a failure in
        /// dateOfBirthErrorMessage, which SubmitPassangerInfo_Clicked shows. Day and Year must be
        /// numeric; int.Parse throws otherwise, and ValidateAndAssignBirthDate catches that.
        /// </summary>
        bool IsValidDate()
        {
            // The month is tested through MonthEN even in Ethiopian mode, so a month entry without
            // an English name counts as missing.
            if (string.IsNullOrEmpty(Year) || string.IsNullOrEmpty(monthObj?.MonthEN) || string.IsNullOrEmpty(Day))
            {
                dateOfBirthErrorMessage = Resources.DateOfBirthIsRequired;
                return false;
            }
            var monthNumber = 0;
            // Parsing uses int.Parse, so Year "abc" throws FormatException. DateTime.DaysInMonth
            // below also throws for a year outside 1 to 9999; both exceptions reach the catch in
            // ValidateAndAssignBirthDate.
            int yearNumber = int.Parse(Year);
            int dayNumber = int.Parse(Day);

            // In Ethiopian mode the date is valid exactly when EthiopianDate accepts it and
            // converts to Gregorian. Any exception is reported as an invalid day.
            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
            {
                try
                {
                    // monthObj.Value is used as the Ethiopian month number, the same value the
                    // prefill uses to find a month entry.
                    EthiopianDate ethiopianDate = new EthiopianDate(yearNumber, monthObj.Value, dayNumber);
                    var x = ethiopianDate.ToGregorianDate();
                    return true;
                }
                catch (Exception e)
                {
                    dateOfBirthErrorMessage = Resources.InvalidDay;
                    return false;
                }
            }

            // The month number comes from the English month name parsed with the invariant
            // culture, for example "March" gives 3.
            monthNumber = DateTime.ParseExact(monthObj.MonthEN, "MMMM", CultureInfo.InvariantCulture).Month;
            if (monthNumber < 1 || monthNumber > 12)
            {
                dateOfBirthErrorMessage = Resources.InvalidMonth;
                return false;
            }

            // The day is checked against the real month length, leap years included: 29 is
            // accepted for February 2020 but rejected for February 2019.
            if (dayNumber > 0 && dayNumber <= DateTime.DaysInMonth(yearNumber, monthNumber))
            {
                return true;
            }
            dateOfBirthErrorMessage = Resources.InvalidDay;
            return false;
        }

        /// <summary>
        /// Runs each time Day, Month or Year is set to a non-empty value. DateOfBirth is cleared
        /// first, so it stays null until all three parts form a valid date. This makes partial
        /// input fail the required-date rule.
        /// </summary>
        void ValidateAndAssignBirthDate()
        {
            DateOfBirth = null;
            try
            {
                // A failed check leaves DateOfBirth null and only records a message in
                // dateOfBirthErrorMessage; a toast is shown only when an exception is thrown.
                if (IsValidDate())
                {
                    if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                    {
                        int yearNumber = int.Parse(Year);
                        int dayNumber = int.Parse(Day);
                        // The Ethiopian date is converted so that DateOfBirthDate always holds a
                        // Gregorian date, whichever calendar the user picked in.
                        DateOfBirthDate = new EthiopianDate(yearNumber, monthObj.Value, dayNumber).ToGregorianDate();
                        DateOfBirth = DateOfBirthDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // Day and month are zero-padded to match the exact "dd/MM/yyyy" pattern;
                        // day 5 of month 3 in 1990 becomes "05/03/1990".
                        var day = Day;
                        var monthNumber = DateTime.ParseExact(monthObj.MonthEN, "MMMM", CultureInfo.InvariantCulture).Month.ToString();

                        if (!string.IsNullOrEmpty(day) && day.Length == 1)
                        {
                            day = "0" + day;
                        }

                        if (!string.IsNullOrEmpty(monthNumber) && monthNumber.Length == 1)
                        {
                            monthNumber = "0" + monthNumber;
                        }

                        // The parse and the output both use the invariant culture, so the slash
                        // in the string always matches the date separator of the format.
                        DateOfBirthDate = DateTime.ParseExact(string.Format("{0}/{1}/{2}", day, monthNumber, Year), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        DateOfBirth = DateOfBirthDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "ValidateAndAssignBirthDate()");
                // The error toast is shown while DateOfBirth stays null from the start of this
                // method.
                Resources.PleaseEnterAValidDateOfBirth.ToToast(Shared.ToastNotificationType.Error);
            }

        }

        #region Titles

        /// <summary>
        /// Rebuilds TitleList from the service, keeping only titles allowed for this passenger's
        /// type (ADT, CHD or INF). Any missing or empty response yields an empty list.
        /// </summary>
        async Task<ObservableCollection<PopupDataPickerModel>> TitlesResponseAsync()
        {
            // Uses the titleService field built in the constructor. The list is replaced before
            // filling, so repeated calls do not add duplicates.
            var response = await titleService.GetTitlesAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");

            TitleList = new ObservableCollection<PopupDataPickerModel>();
            if (response != null)
            {
                if (response?.lstTitleDetail != null)
                {
                    if (response.lstTitleDetail?.Count > 0)
                    {
                        // The flags are checked in the order adult, child, infant, and the first
                        // one set decides the filter. With no flag set the list stays empty.
                        if (IsPassengerAdult)
                        {
                            // All is used only to visit every element; the lambda always returns
                            // true, so no title is skipped.
                            response.lstTitleDetail.All(title =>
                            {
                                // The test is a substring match on the upper-cased value, so an
                                // entry allowed for "adt/chd" is offered to both adults and
                                // children.
                                if (title.AllowedPassangerTypes != null && title.AllowedPassangerTypes.ToUpper().Contains("ADT"))
                                {
                                    TitleList.Add(new PopupDataPickerModel { Id = title.Id, Name = title.Name, Value = title.Value });
                                }
                                return true;
                            });
                        }
                        else if (IsPassengerChild)
                        {
                            response.lstTitleDetail.All(title =>
                            {
                                if (title.AllowedPassangerTypes != null && title.AllowedPassangerTypes.ToUpper().Contains("CHD"))
                                {
                                    TitleList.Add(new PopupDataPickerModel { Id = title.Id, Name = title.Name, Value = title.Value });
                                }
                                return true;
                            });
                        }
                        else if (IsPassengerInfant)
                        {
                            response.lstTitleDetail.All(title =>
                            {
                                if (title.AllowedPassangerTypes != null && title.AllowedPassangerTypes.ToUpper().Contains("INF"))
                                {
                                    TitleList.Add(new PopupDataPickerModel { Id = title.Id, Name = title.Name, Value = title.Value });
                                }
                                return true;
                            });
                        }
                    }
                    else
                    {
                        TitleList = new ObservableCollection<PopupDataPickerModel>();
                    }
                }
                else
                {
                    TitleList = new ObservableCollection<PopupDataPickerModel>();
                }
            }
            else
            {
                TitleList = new ObservableCollection<PopupDataPickerModel>();
            }

            return TitleList;
        }

        /// <summary>
        /// Sets one of two error flags depending on whether the phone number is optional, and
        /// clears the other. The length rule is 5 to 15 characters and applies only when both the
        /// country code and the number are present; otherwise no error is shown.
        /// </summary>
        void ValidatePhoneNumber(bool isOptionalPhoneNumber)
        {
            // Only the PhoneNumber setter calls this; setting CountryCode alone leaves both phone
            // error flags as they were.
            try
            {
                if (!isOptionalPhoneNumber)
                {
                    OPtionalPhonenumberHasError = false;
                    if (CountryCode != null && !CountryCode.IsEmpty() && PhoneNumber != null && !PhoneNumber.IsEmpty())
                    {
                        // For example, "1234" (4 characters) and a 16-character number are both
                        // rejected, while "123456" passes.
                        if (PhoneNumber.Length < 5 || phoneNumber.Length > 15)
                        {
                            PhoneNumberHasError = true;
                            PhoneNumberErrorMessage = Resources.PleaseProvideAValidPhoneNumber;
                        }
                        else
                        {
                            OPtionalPhonenumberHasError = false;
                            PhoneNumberHasError = false;
                            PhoneNumberErrorMessage = null;
                        }
                    }
                    else
                    {
                        PhoneNumberHasError = false;
                        PhoneNumberErrorMessage = null;
                    }
                }
                else
                {
                    PhoneNumberHasError = false;
                    if (CountryCode != null && !CountryCode.IsEmpty() && PhoneNumber != null && !PhoneNumber.IsEmpty())
                    {
                        if (PhoneNumber.Length < 5 || phoneNumber.Length > 15)
                        {
                            OPtionalPhonenumberHasError = true;
                            PhoneNumberErrorMessage = Resources.PleaseProvideAValidPhoneNumber;
                        }
                        else
                        {
                            OPtionalPhonenumberHasError = false;
                            PhoneNumberErrorMessage = null;
                        }
                    }
                    else
                    {
                        OPtionalPhonenumberHasError = false;
                        PhoneNumberErrorMessage = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "ValidatePhoneNumber()");
            }
        }

        /// <summary>
        /// Loads the title, country code, loyalty program and service request pick lists for this
        /// passenger. It must run after IsPassengerAdult, IsPassengerChild or IsPassengerInfant is
        /// set, because titles and requests are filtered by type.
        /// </summary>
        public async Task PreparePassengerDetail()
        {
            // Only the unchecked remember-profile flag is set here. The agent remark saved by the
            // previous passenger's submit is offered again, and its setter checks the 10-character
            // limit.
            IsRememberProfileUnChecked = true;
            AgentRemark = Settings.Current.AgentRemark;

            // The HUD is disposed when the block ends, including when a service call throws. The
            // four lookups run one after another, not in parallel.
            using (var hud = new HUD())
            {
                // The returned list is not used here; the call fills TitleList as a side effect.
                await TitlesResponseAsync();
                var countryCodes = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                if (countryCodes != null)
                {
                    if (countryCodes?.lstCountriesPhoneCode != null)
                    {
                        if (countryCodes.lstCountriesPhoneCode?.Count > 0)
                        {
                            // Country codes are sorted by name for the picker.
                            CountryCodeList = new List<CountryPhoneCode>(countryCodes.lstCountriesPhoneCode?.OrderBy(p => p.Name));
                        }
                        else
                        {
                            CountryCodeList = new List<CountryPhoneCode>();
                        }
                    }
                    else
                    {
                        CountryCodeList = new List<CountryPhoneCode>();
                    }
                }
                else
                {
                    CountryCodeList = new List<CountryPhoneCode>();
                }


                var frequentProgram = await frequentFlyerProgramService.GetFrequentFlyerProgramsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                if (frequentProgram != null)
                {
                    if (frequentProgram?.lstLoyalityProgram != null)
                    {
                        if (frequentProgram.lstLoyalityProgram?.Count > 0)
                        {
                            // The loyalty programs are copied in the order received, without
                            // sorting.
                            FrequentFlyerProgramList = new List<FrequentFlyerProgram>(frequentProgram.lstLoyalityProgram);
                        }
                        else
                        {
                            FrequentFlyerProgramList = new List<FrequentFlyerProgram>();
                        }
                    }
                    else
                    {
                        FrequentFlyerProgramList = new List<FrequentFlyerProgram>();
                    }
                }
                else
                {
                    FrequentFlyerProgramList = new List<FrequentFlyerProgram>();
                }

                // The lists are reset before filling so repeated calls do not add duplicates.
                SpecialServiceRequestList = new List<SpecialService>();
                MealRequestList = new List<Meal>();

                var serviceRequest = await serviceRequestService.GetServiceRequestAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                if (serviceRequest != null)
                {
                    if (serviceRequest?.ServiceRequestList != null)
                    {
                        if (serviceRequest.ServiceRequestList?.Count > 0)
                        {
                            List<ServiceRequest> serviceRequestList = null;
                            // If no passenger type flag is set, serviceRequestList stays null and
                            // both request lists stay empty.
                            if (IsPassengerAdult)
                            {
                                // The same substring rule as the title filter: "ADT" anywhere in
                                // the upper-cased value includes the request.
                                serviceRequestList = serviceRequest.ServiceRequestList.Where(s => s.AllowedPassangerTypes != null ? s.AllowedPassangerTypes.ToUpper().Contains("ADT") : false).ToList();
                            }
                            else if (IsPassengerChild)
                            {
                                serviceRequestList = serviceRequest.ServiceRequestList.Where(s => s.AllowedPassangerTypes != null ? s.AllowedPassangerTypes.ToUpper().Contains("CHD") : false).ToList();
                            }
                            else if (IsPassengerInfant)
                            {
                                serviceRequestList = serviceRequest.ServiceRequestList.Where(s => s.AllowedPassangerTypes != null ? s.AllowedPassangerTypes.ToUpper().Contains("INF") : false).ToList();
                            }

                            if (serviceRequestList != null)
                            {
                                // Items are sorted by English name, so the order is the same in
                                // every display language.
                                serviceRequestList = serviceRequestList.OrderBy(i => i.NameEN).ToList();

                                foreach (var requestType in serviceRequestList)
                                {
                                    if (requestType != null)
                                    {
                                        // Meal items go to the meal picker; every other request
                                        // type goes to the special service picker.
                                        if (requestType.RequestType == RequestType.Meal)
                                        {
                                            // Label is filled with the same localized Name, so the
                                            // picker shows the same text whichever of the two it
                                            // binds to.
                                            MealRequestList.Add(new Meal() { Code = requestType.Code, Name = requestType.Name, Label = requestType.Name, NameEN = requestType.NameEN });
                                        }
                                        else
                                        {
                                            SpecialServiceRequestList.Add(new SpecialService() { Code = requestType.Code, Name = requestType.Name, Label = requestType.Name, NameEN = requestType.NameEN });
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            MealRequestList = new List<Meal>();
                            SpecialServiceRequestList = new List<SpecialService>();
                        }
                    }
                    else
                    {
                        MealRequestList = new List<Meal>();
                        SpecialServiceRequestList = new List<SpecialService>();
                    }
                }
                else
                {
                    MealRequestList = new List<Meal>();
                    SpecialServiceRequestList = new List<SpecialService>();
                }
            }
        }


        /// <summary>
        /// Despite the name this is synchronous. It builds a RecentProfile snapshot on the calling
        /// thread and hands only the storage call to a background task, so the fields are captured
        /// before the user can change them.
        /// </summary>
        void SaveRecentProfileAsync()
        {
            // Failures while building the snapshot are logged and submission continues without a
            // saved profile.
            try
            {
                IRecentProfile recentProfileService = new RecentProfile();
                RecentProfile recentProfile = new RecentProfile();

                // The title is saved as its code (Value) and Id; SelecteExistingProfile restores
                // it by matching that code against TitleList.
                if (TitleObj != null)
                {
                    recentProfile.Title = TitleObj?.Value;
                    recentProfile.TitleId = TitleObj.Id;
                }
                recentProfile.FirstName = FirstName;
                recentProfile.MiddleName = MiddleName;
                recentProfile.LastName = LastName;
                recentProfile.Email = Email;
                recentProfile.CountryCode = CountryCode;
                recentProfile.PhoneNumber = PhoneNumber;
                // DateOfDay is stored without zero-padding, for example "5". The profile picker
                // restores Day from it directly.
                recentProfile.DateOfDay = DateOfBirthDate.Day.ToString() ?? "";
                recentProfile.DateOfBirth = DateOfBirthDate;
                // A birth date never set is saved as "0001-01-01" with DateOfBirth equal to
                // DateTime.MinValue, which SelecteExistingProfile treats as no date.
                recentProfile.DateOfBirthStr = DateOfBirthDate.ToString("yyyy-MM-dd");
                // Only the program code is saved, but SelecteExistingProfile restores the "ET"
                // program for any non-empty code.
                recentProfile.LoyalityProgram = FrequentFlyerProgramObj?.Value;
                recentProfile.LoyalityProgramNumber = FrequentFlyerNumber;
                recentProfile.MealRequest = MealRequestObj?.Code;
                recentProfile.SpecialRequest = SpecialServiceRequestObj?.Code;
                recentProfile.SavedDate = DateTime.UtcNow;
                // A passenger with no type flag set is saved as "INF".
                recentProfile.PassengerType = IsPassengerAdult ? "ADT" : IsPassengerChild ? "CHD" : "INF";
                recentProfile.Gendar = Gender;
                recentProfile.AgentRemark = AgentRemark;
                // The Id is the UTC save time to the second, so two saves within the same second
                // get the same Id.
                recentProfile.Id = DateTime.UtcNow.ToString("yyyy/MM/dd-HH:mm:ss", CultureInfo.InvariantCulture);
                // The month entry is saved alongside the other birth-date parts.
                recentProfile.MonthObj = monthObj;

                Task.Run(() =>
                {
                    recentProfileService.SaveRecentProfileAsync(recentProfile);
                });
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "SaveRecentProfileAsync()");
            }
        }
        #endregion

        #region EnteredPassengerDetailed

        public ICommand EnteredPassengerDetailedCommand { get; private set; }

        /// <summary>
        /// Set by PrepareNextPassengerInfo to the partial info it is working on.
        /// </summary>
        public PassengerPartialInfo currentPassengerPartialInfo { get; set; }

        ObservableCollection<PassengerPartialInfo> passengerPartialInfoList;
        /// <summary>
        /// Read by PrepareNextPassengerInfo to find the last passenger and updated in place by the
        /// edit-from-booking submit path.
        /// </summary>
        public ObservableCollection<PassengerPartialInfo> PassengerPartialInfoList { get { return passengerPartialInfoList; } set { SetPropertyChanged(ref passengerPartialInfoList, value, "PassengerPartialInfoList"); } }

        ObservableCollection<PassengerDetailsViewModel> enteredPassangerInfoList;


        /// <summary>
        /// Backing field of SelectedPassengerPartialInfo, also passed to the error logs of several
        /// methods.
        /// </summary>
        PassengerPartialInfo passengerPartialInfo;
        public ObservableCollection<PassengerDetailsViewModel> EnteredPassangerInfoList { get { return enteredPassangerInfoList; } set { SetPropertyChanged(ref enteredPassangerInfoList, value, "EnteredPassangerInfoList"); } }

        public PassengerPartialInfo SelectedPassengerPartialInfo { get { return passengerPartialInfo; } set { SetPropertyChanged(ref passengerPartialInfo, value, "SelectedPassengerPartialInfo"); } }
        #endregion

        #region SelecteExistingProfile
        /// <summary>
        /// Opens the saved-profile picker for this passenger's type and copies the chosen profile
        /// into the form. Pick lists must already be loaded, because title, meal and request are
        /// matched against them.
        /// </summary>
        private async Task SelecteExistingProfile_Tabbed()
        {
            // The picker is filtered by type code: "ADT" for adults, "CHD" for children and "INF"
            // otherwise, including when no type flag is set.
            RecentProfilePage recentProfilePage = new RecentProfilePage(IsPassengerAdult ? "ADT" : isPassengerChild ? "CHD" : "INF", async recentProfile =>
             {
                 if (recentProfile != null)
                 {
                     // For the first passenger of an award booking the names are kept; they stay
                     // those of the logged-in member.
                     if (IsThisTheFirstPassenger)
                     {
                         if (!BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.AwardBooking)
                         {
                             FirstName = recentProfile.FirstName;
                             LastName = recentProfile.LastName;
                             MiddleName = recentProfile.MiddleName;
                         }
                     }
                     else
                     {
                         FirstName = recentProfile.FirstName;
                         LastName = recentProfile.LastName;
                         MiddleName = recentProfile.MiddleName;
                     }

                     // Email is always overwritten, even with an empty value from the profile.
                     Email = recentProfile.Email;
                     // The country code is restored only together with a phone number, so a
                     // profile without a number leaves the current code in place.
                     if (!string.IsNullOrEmpty(recentProfile.PhoneNumber))
                     {
                         PhoneNumber = recentProfile.PhoneNumber;
                         if (recentProfile?.CountryCode != null)
                         {
                             CountryCode = recentProfile.CountryCode;
                         }
                     }

                     try
                     {
                         if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                         {
                             if (!string.IsNullOrEmpty(recentProfile.DateOfBirthStr))
                             {
                                 // Both the stored DateTime and the stored "yyyy-MM-dd" string
                                 // must be real dates. MinValue marks a failed or missing value in
                                 // each.
                                 if (recentProfile.DateOfBirth.Date != DateTime.MinValue.Date)
                                 {
                                     var parsedDateOfBirth = DateTime.MinValue;
                                     DateTime.TryParse(recentProfile.DateOfBirthStr, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDateOfBirth);
                                     if (parsedDateOfBirth.Date != DateTime.MinValue.Date)
                                     {
                                         DateOfBirthDate = parsedDateOfBirth;
                                         // DateOfBirth first gets a display form such as "Mon, 05
                                         // Mar 1990". Once Month, Year and Day are assigned below,
                                         // their setters rebuild it in dd/MM/yyyy.
                                         DateOfBirth = DateOfBirthDate.ToString("ddd, dd MMM yyyy", CultureInfo.InvariantCulture);
                                         recentProfile.DateOfBirth = DateOfBirthDate;

                                         var ethiopianDate = new EthiopianCalendar.EthiopianDate(DateOfBirthDate);
                                         // In Ethiopian mode monthObj is set before Month, Year
                                         // and Day, so the last of those setters, Day, builds
                                         // DateOfBirth with every part present.
                                         monthObj = monthLists.Where(i => i.Value == ethiopianDate.Month)?.FirstOrDefault();
                                         if (monthObj != null)
                                         {
                                             Month = monthObj.MonthName;
                                         }
                                         Year = ethiopianDate.Year.ToString();
                                         Day = ethiopianDate.Day.ToString();

                                         // Enables the month and day pickers, which then show the
                                         // restored values.
                                         IsMonthEnabled = true;
                                         IsDayEnabled = true;
                                     }
                                 }
                             }
                         }
                         else if (!string.IsNullOrEmpty(recentProfile.DateOfBirthStr))
                         {
                             if (recentProfile.DateOfBirth.Date != DateTime.MinValue.Date)
                             {
                                 var parsedDateOfBirth = DateTime.MinValue;
                                 DateTime.TryParse(recentProfile.DateOfBirthStr, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDateOfBirth);
                                 if (parsedDateOfBirth.Date != DateTime.MinValue.Date)
                                 {
                                     DateOfBirthDate = parsedDateOfBirth;
                                     DateOfBirth = DateOfBirthDate.ToString("ddd, dd MMM yyyy", CultureInfo.InvariantCulture);
                                     recentProfile.DateOfBirth = DateOfBirthDate;
                                     string monthName = string.Empty;
                                     if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.English))
                                     {
                                         monthName = DateOfBirthDate.ToString("MMMM", CultureInfo.InvariantCulture);
                                         monthObj = monthLists?.Where(month => (bool)month?.MonthEN?.Equals(monthName, StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();
                                     }
                                     else
                                     {
                                         monthName = DateOfBirthDate.ToString("MMMM", Resources.Culture);
                                         // Outside English the month is matched on the name in
                                         // Resources.Culture, so monthLists must carry names in
                                         // that culture.
                                         monthObj = monthLists?.Where(month => (bool)month?.MonthName?.Equals(monthName, StringComparison.OrdinalIgnoreCase))?.FirstOrDefault();
                                     }
                                     Year = recentProfile.DateOfBirth.ToString("yyyy", CultureInfo.InvariantCulture);
                                     // DateOfDay is the unpadded day saved by
                                     // SaveRecentProfileAsync, for example "5".
                                     Day = recentProfile.DateOfDay;

                                     // Month is set last and from the resource lookup of MonthEN.
                                     // Day and Year are assigned first, so each setter re-runs the
                                     // date check, and the final one builds DateOfBirth with all
                                     // three parts present.
                                     Month = monthObj != null ? Resources.ResourceManager.GetString(monthObj.MonthEN, Resources.Culture) : null;
                                     IsMonthEnabled = true;
                                     IsDayEnabled = true;
                                 }
                             }
                         }
                     }
                     catch (Exception ex)
                     {
                         Utility.ErrorLog(ex, GetType().FullName);
                     }
                     // The agent remark is restored only from adult profiles.
                     if (recentProfile.PassengerType.Equals("ADT", StringComparison.OrdinalIgnoreCase))
                     {
                         AgentRemark = recentProfile.AgentRemark;
                     }

                     // The toggle handlers set the colours and Gender together. A profile with
                     // neither gender resets both buttons to unselected colours and leaves Gender
                     // unchanged.
                     if (recentProfile.Gendar == Gender.Male)
                     {
                         OnMaleToggle_Clicked();
                     }
                     else if (recentProfile.Gendar == Gender.Female)
                     {
                         OnFemaleToggle_Clicked();
                     }
                     else
                     {
                         FemaleBackgroundColor = Color.White;
                         FemaleTextColor = (Color)Application.Current.Resources["lightGreen"];
                         MaleBackgroundColor = Color.White;
                         MaleTextColor = (Color)Application.Current.Resources["lightGreen"];
                     }
                     // Infant profiles restore no title and no loyalty program.
                     if (!string.IsNullOrEmpty(recentProfile?.Title) && !recentProfile.PassengerType.Equals("INF", StringComparison.OrdinalIgnoreCase))
                     {
                         if (TitleList != null)
                         {
                             if (TitleList?.Count > 0)
                             {
                                 // The saved code is matched against TitleList, which
                                 // PreparePassengerDetail has filtered for this passenger's type,
                                 // so a title not allowed for this type is not restored.
                                 var enteredTitle = TitleList.Where(t => t.Value.Equals(recentProfile.Title, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                 if (enteredTitle != null)
                                 {
                                     // The saved title code is kept as Value, while the name comes
                                     // from the current list so it matches the display language.
                                     TitleObj = new Title() { Id = enteredTitle.Id, Name = enteredTitle.Name, Value = recentProfile.Title };
                                     Title = TitleObj.Name;
                                 }
                             }
                         }
                     }

                     if (!string.IsNullOrEmpty(recentProfile?.MealRequest))
                     {
                         if (MealRequestList != null)
                         {
                             if (MealRequestList?.Count > 0)
                             {
                                 // Meals and special requests are matched by Code, so the restored
                                 // name follows the current display language.
                                 var enteredMeal = MealRequestList.Where(t => t.Code.Equals(recentProfile.MealRequest, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                 if (enteredMeal != null)
                                 {
                                     MealRequestObj = new Meal() { Name = enteredMeal.Name, Code = enteredMeal.Code, NameEN = enteredMeal.NameEN };
                                     MealRequest = MealRequestObj.Name;
                                 }
                             }
                         }
                     }
                     if (!string.IsNullOrEmpty(recentProfile?.SpecialRequest))
                     {
                         if (SpecialServiceRequestList != null)
                         {
                             if (SpecialServiceRequestList?.Count > 0)
                             {
                                 var enteredSelecialService = SpecialServiceRequestList.Where(t => t.Code.Equals(recentProfile.SpecialRequest, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                 if (enteredSelecialService != null)
                                 {
                                     SpecialServiceRequestObj = new SpecialService() { Name = enteredSelecialService.Name, Code = enteredSelecialService.Code, NameEN = enteredSelecialService.NameEN };
                                     SpecialServiceRequest = SpecialServiceRequestObj.Name;
                                 }
                             }
                         }
                     }
                     // Only the "ET" program can be restored, whatever program the profile stored.
                     if (!recentProfile.PassengerType.Equals("INF", StringComparison.OrdinalIgnoreCase))
                     {
                         if (!string.IsNullOrEmpty(recentProfile.LoyalityProgram))
                         {
                             // The loyalty number is restored before the program lookup finishes,
                             // and stays even when no "ET" program is found.
                             var frequentProgram = await new FrequentFlyerProgramService(new ApiFrequentFlyerProgramService()).GetFrequentFlyerProgramsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                             FrequentFlyerNumber = recentProfile.LoyalityProgramNumber;
                             if (frequentProgram != null)
                             {
                                 if (frequentProgram?.lstLoyalityProgram != null)
                                 {
                                     if (frequentProgram.lstLoyalityProgram?.Count > 0)
                                     {
                                         if (frequentProgram.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase)).FirstOrDefault() != null)
                                         {
                                             FrequentFlyerProgramObj = new FrequentFlyerProgram() { Name = frequentProgram.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase))?.FirstOrDefault().Name, Value = "ET", NameEN = frequentProgram.lstLoyalityProgram.Where(t => t.Value.Equals("ET", StringComparison.OrdinalIgnoreCase))?.FirstOrDefault().NameEN };
                                             FrequentFlyerProgram = FrequentFlyerProgramObj.Name;
                                         }
                                     }
                                 }
                             }
                         }
                     }

                     // The picker page is popped only after every field has been applied; a null
                     // profile leaves the picker open.
                     await PageService.GetPageServiceInstance.OnPopAsync();
                 }
             });

            recentProfilePage.BarBackgroundColor = Color.White;
            // The bar colour is set before the push so that the picker first appears with a white
            // bar.
            await PageService.GetPageServiceInstance.OnPushAsync(recentProfilePage);
        }
        #endregion

        #region Active And InActive RememberProfile

        /// <summary>
        /// The checked and unchecked flags are always set as opposites, so the view can bind each
        /// state separately.
        /// </summary>
        void OnActiveAndInActiveRememberProfile_Tapped()
        {
            // Each tap flips the checked state; SubmitPassangerInfo_Clicked reads
            // IsRememberProfileChecked to decide whether to save a profile.
            if (IsRememberProfileChecked)
            {
                IsRememberProfileChecked = false;
                IsRememberProfileUnChecked = true;
            }
            else
            {
                IsRememberProfileChecked = true;
                IsRememberProfileUnChecked = false;
            }
        }
        #endregion

        #region RememberProfile Tabbl
        public ICommand OnActiveAndInActiveRememberProfileCommand { get; private set; }

        bool isRememberProfileChecked;
        public bool IsRememberProfileChecked { get { return isRememberProfileChecked; } set { isRememberProfileChecked = value; SetPropertyChanged("IsRememberProfileChecked"); } }

        bool isRememberProfileUnChecked;
        public bool IsRememberProfileUnChecked { get { return isRememberProfileUnChecked; } set { isRememberProfileUnChecked = value; SetPropertyChanged("IsRememberProfileUnChecked"); } }
        #endregion

        #region OpenCompleteTripDetail
        /// <summary>
        /// Invoked by SubmitPassangerInfo_Clicked on the normal path with this instance, just
        /// before the page is popped.
        /// </summary>
        public Action<PassengerDetailsViewModel> OnPassengerDetailsSubmit { get; set; }

        // OptionalInfo

        public bool IsOptionalInfoCollapsed { get; private set; }
        public ICommand ToggleCollapseCommand { get; }
        #endregion

        #region PaxDetailPlaceHolderCommand 
        /// <summary>
        /// Every *_Tabbed handler here focuses the Entry passed as the command parameter, so a tap
        /// anywhere on a field's grid starts editing that field. A null parameter does nothing.
        /// </summary>
        private void LoyalityNumberGrid_Tabbed(Entry entry)
        {
            if (entry != null)
            {
                entry.Focus();
            }
        }

        private void PhoneNumberGrid_Tabbed(Entry entry)
        {
            if (entry != null)
            {
                entry.Focus();
            }
        }

        private void LastNameGrid_Tabbed(Entry entry)
        {
            if (entry != null)
            {
                entry.Focus();
            }
        }

        private void EmailGrid_Tabbed(Entry entry)
        {
            if (entry != null)
            {
                entry.Focus();
            }
        }

        private void TitleGrid_Tabbed(Entry entry)
        {
            if (entry != null)
            {
                entry.Focus();
            }
        }

        private void DateOfBirthGrid_Tabbed(Entry entry)
        {
            if (entry != null)
            {
                entry.Focus();
            }
        }

        private void FirstNameGrid_Tabbed(Entry entry)
        {
            if (entry != null)
            {
                entry.Focus();
            }
        }

        public ICommand PrepareViewModelCommand { get; private set; }
        public ICommand OnFirstNameGridTabbedCommand { get; private set; }
        public ICommand OnLastNameGridTabbedCommand { get; private set; }
        public ICommand OnTitleGridTabbedCommand { get; private set; }
        public ICommand OnDateOfBirthNameGridTabbedCommand { get; private set; }
        public ICommand OnEmailGridTabbedCommand { get; private set; }
        public ICommand OnPhoneNumberNameGridTabbedCommand { get; private set; }
        public ICommand OnLoyalityNumberGridTabbedCommand { get; private set; }
        public ICommand OnSelecteExistingProfileTbbedCommand { get; private set; }

        #endregion

        #region Male Female Button 
        #region Local Variables

        /// <summary>
        /// The button colours keep their default value until one of the gender toggles, or a
        /// restored profile, sets them.
        /// </summary>
        Color maleBackgroundColor;
        public Color MaleBackgroundColor { get { return maleBackgroundColor; } set { SetPropertyChanged(ref maleBackgroundColor, value, "MaleBackgroundColor"); } }
        Color maleTextColor;
        public Color MaleTextColor { get { return maleTextColor; } set { SetPropertyChanged(ref maleTextColor, value, "MaleTextColor"); } }


        Color femaleBackgroundColor;
        public Color FemaleBackgroundColor { get { return femaleBackgroundColor; } set { SetPropertyChanged(ref femaleBackgroundColor, value, "FemaleBackgroundColor"); } }
        Color femaleTextColor;
        public Color FemaleTextColor { get { return femaleTextColor; } set { SetPropertyChanged(ref femaleTextColor, value, "FemaleTextColor"); } }
        #endregion  

        /// <summary>
        /// Selection is shown by swapping the background and text colours between the two buttons.
        /// "lightGreen" must exist in the application resources or the cast throws.
        /// </summary>
        private void OnMaleToggle_Clicked()
        {
            // Selecting male resets the female button to white with green text and fills the male
            // button green, before Gender is set and validated.
            FemaleBackgroundColor = Color.White;
            FemaleTextColor = (Color)Application.Current.Resources["lightGreen"];
            MaleBackgroundColor = (Color)Application.Current.Resources["lightGreen"];
            MaleTextColor = Color.White;
            Gender = Gender.Male;
        }

        private void OnFemaleToggle_Clicked()
        {
            // The mirror of the male toggle: the female button is filled and the male button
            // reset.
            FemaleBackgroundColor = (Color)Application.Current.Resources["lightGreen"];
            FemaleTextColor = Color.White;
            MaleBackgroundColor = Color.White;
            MaleTextColor = (Color)Application.Current.Resources["lightGreen"];

            Gender = Gender.Female;
        }

        public ICommand OnMaleToggleClickedCommand { get; private set; }

        public ICommand OnFemaleToggleClickedCommand { get; private set; }
        #endregion
        /// <summary>
        /// Set by CheckIfDateOfBirthIsRequired_ForAdult when an airport on the trip requires a
        /// birth date.
        /// </summary>
        public bool IsTSASecureFlightInfoNeeded { get => isTSASecureFlightInfoNeeded; set => SetPropertyChanged(ref isTSASecureFlightInfoNeeded, value, "IsTSASecureFlightInfoNeeded"); }
        public bool ShowTSASecureFlightInfoBox { get => showTSASecureFlightInfoBox; set => SetPropertyChanged(ref showTSASecureFlightInfoBox, value, "ShowTSASecureFlightInfoBox"); }
        /// <summary>
        /// When true, submit refuses Gender.None with an error toast before any other check.
        /// </summary>
        public bool IsGendarRequired { get => isGendarRequired; set => SetPropertyChanged(ref isGendarRequired, value, "IsGendarRequired"); }

        /// <summary>
        /// The condition named by the RequiredBirthDateIf rule on DateOfBirth; its backing field
        /// starts true.
        /// </summary>
        public bool IsDateOfBirthRequired { get => isDateOfBirthRequired; set => SetPropertyChanged(ref isDateOfBirthRequired, value, "IsDateOfBirthRequired"); }

        public bool IsPlatformAndroid { get => isPlatformAndroid; set => SetPropertyChanged(ref isPlatformAndroid, value, "IsPlatformAndroid"); }

        public bool IsPlatformiOS { get => isPlatformiOS; set => SetPropertyChanged(ref isPlatformiOS, value, "IsPlatformiOS"); }

        /// <summary>
        /// Shared by both phone error flags, so it shows the last message set by
        /// ValidatePhoneNumber or by the country-code checks in submit.
        /// </summary>
        public string PhoneNumberErrorMessage { get => phoneNumberErrorMessage; set => SetPropertyChanged(ref phoneNumberErrorMessage, value, "PhoneNumberErrorMessage"); }

        /// <summary>
        /// The picker text for the day; IsValidDate and ValidateAndAssignBirthDate parse it with
        /// int.Parse.
        /// </summary>
        [Display(Name = "Day", ResourceType = typeof(Resources))]
        public string Day
        {
            // Each non-empty Day, Month or Year value re-runs the birth-date check, so DateOfBirth
            // follows the three pickers. Clearing a part does not clear DateOfBirth.
            get => day; set
            {
                SetPropertyChanged(ref day, value, "Day");
                if (!string.IsNullOrEmpty(day))
                {
                    ValidateAndAssignBirthDate();
                }
            }
        }


        /// <summary>
        /// Only the non-empty check uses this text; the month value itself comes from monthObj.
        /// </summary>
        [Display(Name = "Month", ResourceType = typeof(Resources))]
        public string Month
        {
            get => month;
            set
            {
                SetPropertyChanged(ref month, value, "Month");
                if (!string.IsNullOrEmpty(month))
                {
                    ValidateAndAssignBirthDate();
                }
            }
        }
        public CultureInfo MonthCulture { get; set; } = new CultureInfo(Utility.GetLocalizedLanguageCode());
        /// <summary>
        /// Must be assigned before any birth-date prefill, because several lookups use it without a
        /// null check.
        /// </summary>
        public List<MonthList> monthLists { get; set; }

        /// <summary>
        /// The month entry the date checks read: MonthEN for the Gregorian month number and Value
        /// for the Ethiopian one. It must be chosen before Month, Day or Year is assigned for those
        /// setters to see it.
        /// </summary>
        public MonthList monthObj { get; set; }

        /// <summary>
        /// Together with Day and Month, this triggers a rebuild of DateOfBirth; its text must be a
        /// number for the date checks to pass.
        /// </summary>
        [Display(Name = "Year", ResourceType = typeof(Resources))]
        public string Year
        {
            get => year;
            set
            {
                SetPropertyChanged(ref year, value, "Year");
                if (!string.IsNullOrEmpty(year))
                {
                    ValidateAndAssignBirthDate();
                }
            }
        }

        public DateTime MinimumBirthDate { get; set; }
        public DateTime MaximumBirthDate { get; set; }

        /// <summary>
        /// Unlike Title, FirstName, LastName, DateOfBirth and Email, this setter validates on every
        /// assignment and ignores ValidationResult.
        /// </summary>
        [Display(Name = "MealRequest_Star", ResourceType = typeof(Resources))]
        public string MealRequest
        {
            get => mealRequest;
            set
            {
                mealRequest = value;
                SetPropertyChanged("MealRequest");
                ValidateProperty(value, "MealRequest");
            }
        }

        /// <summary>
        /// Holds the Code that SaveRecentProfileAsync stores for the profile.
        /// </summary>
        public Meal MealRequestObj { get; set; }

        public List<Meal> MealRequestList { get; set; }


        public string SpecialServiceRequest { get => specialServiceRequest; set { specialServiceRequest = value; SetPropertyChanged("SpecialServiceRequest"); } }
        /// <summary>
        /// Holds the Code that SaveRecentProfileAsync stores for the profile.
        /// </summary>
        public SpecialService SpecialServiceRequestObj { get; set; }

        public List<SpecialService> SpecialServiceRequestList { get; set; }
        public bool IsTitleRequired { get => isTitleRequired; set => SetPropertyChanged(ref isTitleRequired, value, "IsTitleRequired"); }

        public bool IsFrequentFlyerNumberRequired { get => isFrequentFlyerNumberRequired; set => SetPropertyChanged(ref isFrequentFlyerNumberRequired, value, "IsFrequentFlyerNumberRequired"); }

        public bool IsFrequentFlyerProgramRequired { get => isFrequentFlyerProgramRequired; set => SetPropertyChanged(ref isFrequentFlyerProgramRequired, value, "IsFrequentFlyerProgramRequired"); }


        public bool IsPassengerAdult { get => isPassengerAdult; set => SetPropertyChanged(ref isPassengerAdult, value, "IsPassengerAdult"); }
        public bool IsPassengerChild { get => isPassengerChild; set => SetPropertyChanged(ref isPassengerChild, value, "IsPassengerChild"); }
        public bool IsPassengerInfant { get => isPassengerInfant; set => SetPropertyChanged(ref isPassengerInfant, value, "IsPassengerInfant"); }


        /// <summary>
        /// Program and number require each other through the two RequiredIf rules: a number such as
        /// "123" with no program flags the program, and a program with no number flags the number.
        /// </summary>
        [Display(Name = "FrequentFlyerProgram", ResourceType = typeof(Resources))]
        [RequiredIf("FrequentFlyerNumber", Operator.isNotEmptyOrNull, null, "FrequentFlyerProgramIsRequired")]
        public string FrequentFlyerProgram
        {
            get => frequentFlyerProgram;
            set
            {
                frequentFlyerProgram = value;
                ValidateProperty(value, "FrequentFlyerProgram");
                SetPropertyChanged("FrequentFlyerProgram");
            }
        }
        public FrequentFlyerProgram FrequentFlyerProgramObj { get; set; }
        public List<FrequentFlyerProgram> FrequentFlyerProgramList { get; set; }

        /// <summary>
        /// Filled by PreparePassengerDetail in name order.
        /// </summary>
        public List<CountryPhoneCode> CountryCodeList { get; set; }
        public bool OptionalPaxEmail { get => optionalPaxEmail; set => SetPropertyChanged(ref optionalPaxEmail, value, "OptionalPaxEmail"); }
        /// <summary>
        /// Chooses which of the two phone error flags ValidatePhoneNumber and submit set.
        /// </summary>
        public bool OptionalPaxPhoneNumber { get => optionalPaxPhonenumber; set => SetPropertyChanged(ref optionalPaxPhonenumber, value, "OptionalPaxPhoneNumber"); }
        /// <summary>
        /// Decides which member prefill applies and which validation errors may be skipped on
        /// submit.
        /// </summary>
        public bool IsThisTheFirstPassenger { get => isThisTheFirstPassenger; set => SetPropertyChanged(ref isThisTheFirstPassenger, value, "IsThisTheFirstPassenger"); }
        /// <summary>
        /// Named as the condition property of the RequiredIf rules on PhoneNumber, CountryCode and
        /// Email.
        /// </summary>
        public string PassengerShouldContainContactInfo { get => passengerShouldContainContactInfo; set => SetPropertyChanged(ref passengerShouldContainContactInfo, value, "PassengerShouldContainContactInfo"); }
        public string PassengerShouldHaveTitle { get => passengerShouldHaveTitle; set => SetPropertyChanged(ref passengerShouldHaveTitle, value, "PassengerShouldHaveTitle"); }
        public int PassangerId { get; set; } = 1;

        private ObservableCollection<PopupDataPickerModel> titleList { get; set; }
        /// <summary>
        /// The change notification is raised with the name "titleList", not "TitleList"; bindings
        /// to TitleList are not refreshed by this setter.
        /// </summary>
        public ObservableCollection<PopupDataPickerModel> TitleList { get => titleList; set { titleList = value; SetPropertyChanged("titleList"); } }

        /// <summary>
        /// Holds the title's Id and code for the profile save.
        /// </summary>
        public Title TitleObj { get; set; }

        [Display(Name = "Title", ResourceType = typeof(Resources))]
        public string Title
        {
            get => title;
            set
            {
                title = value;
                SetPropertyChanged("Title");

                if (title != null && !String.IsNullOrEmpty(title))
                {
                    IsClearTitleEnabled = true;
                }

                // Field validation in the setters runs only while ValidationResult is true, which
                // lets prefill set values without showing errors.
                if (ValidationResult)
                {
                    ValidateProperty(value, "Title");
                }
            }
        }
        /// <summary>
        /// Holds the passenger type text, such as "Adult", copied from the partial info.
        /// </summary>
        public string PassengerType { get => passengerType; set { passengerType = value; SetPropertyChanged("PassengerType"); } }

        /// <summary>
        /// Validated on every assignment, whatever ValidationResult holds: up to 10 characters
        /// pass, and 11 fail with StringLengthMustBe10.
        /// </summary>
        [Display(Name = "Remark", ResourceType = typeof(Resources))]
        [StringLength(10, MinimumLength = 0, ErrorMessageResourceName = "StringLengthMustBe10", ErrorMessageResourceType = typeof(Resources))]
        public string AgentRemark
        {
            get => agentRemark;
            set
            {
                agentRemark = value;
                ValidateProperty(value, "AgentRemark");
                SetPropertyChanged("AgentRemark");
            }
        }

        /// <summary>
        /// Validation is given the raw value being assigned, not the normalised text the getter
        /// returns.
        /// </summary>
        [Display(Name = "FirstName_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FirstNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 1, ErrorMessageResourceName = "StringLengthMustBeBetween1And30", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string FirstName
        {
            // The getters return the name with the first letter upper-cased and the rest
            // lower-cased, for example "mcDONALD" reads as "Mcdonald". The backing field keeps the
            // raw text.
            get => UppercaseFirst(firstName);
            set
            {
                firstName = value;
                SetPropertyChanged("FirstName");
                if (ValidationResult)
                {
                    ValidateProperty(value, "FirstName");
                }
            }
        }

        [Display(Name = "MiddleName", ResourceType = typeof(Resources))]
        [LetterOnly]
        public string MiddleName
        {
            // For example, "   " is stored as null and "ANN" as "Ann" once the setter has run.
            get => UppercaseFirst(middleName);
            set
            {
                middleName = value;
                ValidateProperty(value, "MiddleName");
                SetPropertyChanged("MiddleName");

                // The field is normalised after validation and notification, so the bound view
                // shows the raw text until the next read.
                if (string.IsNullOrEmpty(middleName) || string.IsNullOrWhiteSpace(middleName))
                {
                    middleName = null;
                }
                else
                {
                    middleName = UppercaseFirst(value);
                }
            }
        }


        /// <summary>
        /// Set by ValidatePhoneNumber and by the country-code check in submit when the phone number
        /// is required.
        /// </summary>
        public bool PhoneNumberHasError { get => _PhoneNumberHasError; set { _PhoneNumberHasError = value; SetPropertyChanged("PhoneNumberHasError"); } }

        /// <summary>
        /// The optional-mode counterpart of PhoneNumberHasError.
        /// </summary>
        public bool OPtionalPhonenumberHasError { get => oPtionalPhonenumberHasError; set { oPtionalPhonenumberHasError = value; SetPropertyChanged("OPtionalPhonenumberHasError"); } }

        [Display(Name = "LastName_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(29, MinimumLength = 1, ErrorMessageResourceName = "StringLengthMustBeBetween1And30", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string LastName
        {
            get => UppercaseFirst(lastName);
            set
            {
                lastName = value;
                SetPropertyChanged("LastName");
                if (ValidationResult)
                {
                    ValidateProperty(value, "LastName");
                }
            }
        }

        /// <summary>
        /// Holds the dd/MM/yyyy text built from the pickers, or null while they do not form a valid
        /// date.
        /// </summary>
        [Display(Name = "DateOfBirth_Star", ResourceType = typeof(Resources))]
        [RequiredBirthDateIf("IsDateOfBirthRequired", "DateOfBirthIsRequired")]
        public string DateOfBirth
        {
            get => dateOfBirth;
            set
            {
                dateOfBirth = value;
                SetPropertyChanged("DateOfBirth");
                if (ValidationResult)
                {
                    ValidateProperty(value, "DateOfBirth");
                }
            }
        }

        DateTime dateOfBirthDate;
        /// <summary>
        /// Holds default(DateTime), year 1, until a date is assigned; FrequentProgramAndFlyerNumber
        /// relies on that year to detect a failed parse.
        /// </summary>
        public DateTime DateOfBirthDate
        {
            get => dateOfBirthDate;
            set
            {
                dateOfBirthDate = value;
                ValidateProperty(value, "DateOfBirthDate");
                // Notifies "DateOfBirth", not "DateOfBirthDate", so views bound to the text field
                // refresh when the date changes.
                SetPropertyChanged("DateOfBirth");
            }
        }
        /// <summary>
        /// Validated on every assignment; set by the male and female toggles and restored from
        /// saved profiles.
        /// </summary>
        public Gender Gender
        {
            get => gender;
            set
            {
                gender = value;
                ValidateProperty(value, "Gender");
                SetPropertyChanged("Gender");
            }
        }

        [Display(Name = "FrequentFlyerNumber", ResourceType = typeof(Resources))]
        [RequiredIf("FrequentFlyerProgram", Operator.isNotEmptyOrNull, null, "FrequentFlyerNumberIsRequired")]
        public string FrequentFlyerNumber
        {
            get => frequentFlyerNumber;
            set
            {
                frequentFlyerNumber = value;
                ValidateProperty(value, "FrequentFlyerNumber");
                SetPropertyChanged("FrequentFlyerNumber");
                // Setting value to null here has no effect on the stored field; an all-space
                // number stays as entered until submit trims it.
                if (string.IsNullOrEmpty(value) || string.IsNullOrWhiteSpace(value))
                {
                    value = null;
                }
            }
        }


        /// <summary>
        /// Checked by three rules here, plus the 5 to 15 character length test in
        /// ValidatePhoneNumber that the setter runs after each change.
        /// </summary>
        [Display(Name = "PhoneNumber_Star", ResourceType = typeof(Resources))]
        [DataType(DataType.PhoneNumber)]
        [PhoneNumber]
        [RequiredIf("PassengerShouldContainContactInfo", Operator.isNotEmptyOrNull, null, "PhoneNumberIsRequired")]
        public string PhoneNumber
        {
            get => phoneNumber;
            set
            {
                phoneNumber = value;
                SetPropertyChanged("PhoneNumber");
                ValidateProperty(value, "PhoneNumber");
                // The length check runs after every change, so the phone error flags always
                // reflect the current text.
                ValidatePhoneNumber(OptionalPaxPhoneNumber);
            }
        }

        /// <summary>
        /// Validates on every assignment but does not re-run the phone length check.
        /// </summary>
        [Display(Name = "CountryCode_Star", ResourceType = typeof(Resources))]
        [RequiredIf("PassengerShouldContainContactInfo", Operator.isNotEmptyOrNull, null, "CountryCodeIsRequired")]
        public string CountryCode
        {
            get => countryCode;

            set
            {
                SetPropertyChanged(ref countryCode, value, "CountryCode");
                ValidateProperty(value, "CountryCode");
            }
        }

        public CountryPhoneCode CountryCodeObj { get; set; }


        /// <summary>
        /// Validated only while ValidationResult is true; an empty string is turned into null on a
        /// successful submit.
        /// </summary>
        [Email]
        [Display(Name = "Email_Star", ResourceType = typeof(Resources))]
        [RequiredIf("PassengerShouldContainContactInfo", Operator.isNotEmptyOrNull, null, "EmailAddressIsRequired")]
        public string Email
        {
            get => email;
            set
            {
                email = value;
                SetPropertyChanged("Email");
                if (ValidationResult)
                {
                    ValidateProperty(value, "Email");
                }
            }
        }

        /// <summary>
        /// Used to find a passenger's earlier entry in EnteredPassangerInfoList.
        /// </summary>
        public int PassengerId { get => passengerId; set { passengerId = value; SetPropertyChanged("PassengerId"); } }

        /// <summary>
        /// These backing fields are public; writing them directly skips the name normalisation, the
        /// change notification and the validation that the properties perform.
        /// </summary>
        public string title;
        public string firstName;
        string agentRemark;
        string middleName;
        public string lastName;
        public string dateOfBirth;
        Gender gender;
        string frequentFlyerNumber;
        string frequentFlyerProgram;
        string mealRequest;
        string specialServiceRequest;
        string countryCode;
        string phoneNumber;
        string email;
        int passengerId;
        string passengerType;
        bool isPassengerAdult;
        bool isPassengerChild;
        bool isPassengerInfant;

        bool isTitleRequired;

        bool isFrequentFlyerNumberRequired;

        bool isFrequentFlyerProgramRequired;

        bool isThisTheFirstPassenger;

        bool optionalPaxEmail;
        bool optionalPaxPhonenumber;

        string passengerShouldContainContactInfo;

        string passengerShouldHaveTitle;
        string day;
        string month;
        string year;
        private bool isDayEnabled;
        public bool IsDayEnabled { get => isDayEnabled; set { isDayEnabled = value; SetPropertyChanged("IsDayEnabled"); } }
        private bool isMonthEnabled;
        public bool IsMonthEnabled { get => isMonthEnabled; set { isMonthEnabled = value; SetPropertyChanged("IsMonthEnabled"); } }
        /// <summary>
        /// The trip summary starts collapsed.
        /// </summary>
        private bool isTripSummaryCollapsed = true;
        public bool IsTripSummaryCollapsed
        {
            get { return isTripSummaryCollapsed; }
            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged("IsTripSummaryCollapsed");
            }
        }
        public double FlightSummaryStackLayoutHeight { get; set; }
        public bool IsTripSummaryInitialized { get; set; }

        private bool isPlatformAndroid;

        private bool isPlatformiOS;
        /// <summary>
        /// Built once in the constructor and used only by TitlesResponseAsync and
        /// PreparePassengerDetail; the prefill and profile methods build their own service
        /// wrappers.
        /// </summary>
        private readonly ITitleService titleService;
        private readonly ICountryPhoneCodeService countryPhoneCodeService;
        private readonly IFrequentFlyerProgramService frequentFlyerProgramService;
        private readonly IServiceRequestService serviceRequestService;
        private bool isGendarRequired;
        /// <summary>
        /// True by default, so a birth date is required until something turns this off.
        /// </summary>
        private bool isDateOfBirthRequired = true;
        private bool isTSASecureFlightInfoNeeded;
        private bool showTSASecureFlightInfoBox;
        private bool _PhoneNumberHasError;
        private bool oPtionalPhonenumberHasError;
        /// <summary>
        /// Keeps the last reason IsValidDate recorded, even after a later valid date; submit shows
        /// it only while DateOfBirth still has an error.
        /// </summary>
        public string dateOfBirthErrorMessage = Resources.DateOfBirthIsRequired;
        public string phoneNumberErrorMessage = Resources.PleaseProvideAValidPhoneNumber;
        private bool _savedProfileExists;

        public bool SavedProfileExists
        {
            get { return _savedProfileExists; }
            set
            {
                _savedProfileExists = value;
                SetPropertyChanged("SavedProfileExists");
            }
        }

        /// <summary>
        /// Birth date is always required for adults. The TSA notice is shown and flagged only when
        /// an airport on the trip, or on any multi-city segment, requires a birth date.
        /// </summary>
        public void CheckIfDateOfBirthIsRequired_ForAdult()
        {

            // ShowTSASecureFlightInfoBox is already true before any airport is looked at; only
            // IsTSASecureFlightInfoNeeded depends on the airports.
            IsDateOfBirthRequired = true;
            IsTSASecureFlightInfoNeeded = false;
            ShowTSASecureFlightInfoBox = true;
            // A null SelectedFullFlightDetails enters this branch and is then dereferenced.
            if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails==null || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType != TripType.MultiCity)
            {
                // On a one-way or return trip the flag is set when either the departure or the
                // arrival airport requires a birth date.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.DepartureAirport.IsBirthDateRequired || BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.ArrivalAirport.IsBirthDateRequired)
                {
                    IsDateOfBirthRequired = true;
                    ShowTSASecureFlightInfoBox = true;
                    IsTSASecureFlightInfoNeeded = true;
                }
            }
            else
            {
                // On a multi-city trip the first segment with either airport requiring a birth
                // date sets the flags and ends the loop; null segments are skipped.
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails?.MultiCitySegments?.Count > 0)
                {
                    foreach (var mcc in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.MultiCitySegments)
                    {
                        if (mcc != null)
                        {
                            if (mcc.DepartureAirport.IsBirthDateRequired || mcc.ArrivalAirport.IsBirthDateRequired)
                            {
                                IsDateOfBirthRequired = true;
                                ShowTSASecureFlightInfoBox = true;
                                IsTSASecureFlightInfoNeeded = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
