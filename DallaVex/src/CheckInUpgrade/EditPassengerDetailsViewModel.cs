/*
 * Backs a check-in form where a passenger's travel document, visa, addresses, emergency contact,
 * gender and adult or child type are edited, then written into the shared check-in request. The
 * constructor creates the services, picker ranges, commands and scanner. PrepareViewModel must
 * then run to build the month and document lists, fetch nationalities and countries, and copy the
 * passenger's stored values into the bound properties. Dates are edited as separate day, month and
 * year parts whose setters rebuild a yyyy-MM-dd string through ValidateCustomDate, IsValidDate and
 * GetDate, which read the month lists that PrepareViewModel builds. SubmitPassengerDetails
 * validates the form, updates the matching passenger entry in CheckInGlobalVariables and
 * CurrentPassenger, broadcasts the result and closes the page.
 */
using DallaVex.Shared;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AppCenter.Analytics;
using System.ComponentModel.DataAnnotations;
using Xamarin.Forms;
using DallaVex.CheckInUpgrade;
using System.Globalization;
using Microblink.Forms.Core;
using Microblink.Forms.Core.Recognizers;
using Microblink.Forms.Core.Overlays;
using System.Windows.Input;
using EthiopianCalendar;
using Fusillade;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Property change notification, attribute validation, HasErrors and the IsBusy flag used
    /// throughout come from BaseViewModel. Each RequiredIf attribute names a boolean property of
    /// this class and compares it with true to decide whether its field may be left empty.
    /// </summary>
    public class EditPassengerDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Both lookup services are built in the constructor and called once per PrepareViewModel
        /// run to fill NationalityList and CountryList.
        /// </summary>
        private readonly INationalityService nationalityService;
        private readonly ICountryService countryService;
        private IDocumentScanService documentScan;
        /// <summary>
        /// Created in the constructor from the platform scanner factory, and stays null when no
        /// factory is returned or creation throws. PassportScanner_Clicked calls Scan on it, and an
        /// exception there is caught by that method's outer handler, so no scan starts.
        /// </summary>
        private readonly IMicroblinkScanner blinkID;
        /// <summary>
        /// Replaced with a fresh instance on every scan start and configured there. The
        /// frame-grabber recognizer in the next field wraps this one, and that wrapper is what the
        /// scan collection holds.
        /// </summary>
        public IMrtdRecognizer mrtdRecognizer;
        public ISuccessFrameGrabberRecognizer mrtdSuccessFrameGrabberRecognizer;

        /// <summary>
        /// Backing field for CurrentPassenger. SubmitPassengerDetails also writes
        /// ProfileStatusColor through this field directly.
        /// </summary>
        private PassengerDetailsModel currentPassenger;
        /// <summary>
        /// The model being edited. It starts as an empty model, and PrepareViewModel swaps in the
        /// one passed to it. On submit its sections are updated and it is sent with the
        /// PassengerDetails message.
        /// </summary>
        public PassengerDetailsModel CurrentPassenger
        {
            get { return currentPassenger; }
            set { SetPropertyChanged(ref currentPassenger, value); }
        }

        /// <summary>
        /// Backing field for IsPassportInfoRequired, which drives the passport RequiredIf rules and
        /// the gender check on submit. It stays false until PrepareViewModel reads
        /// PassportInfoProp.
        /// </summary>
        private bool isPassportInfoRequired = false;

        /// <summary>
        /// Backing fields for the name fields and the birth-date picker parts. year, month and day
        /// hold the strings the pickers show: in Ethiopian mode an Ethiopian date with a month name
        /// from monthLists, otherwise a Gregorian date with a localized month name.
        /// </summary>
        private string firstName;
        private string lastName;
        private string fullName;
        private string year;
        private string day;
        private string month;

        /// <summary>
        /// Picker parts for the visa issue and passport expiry dates. These are Gregorian, and the
        /// month holds a localized name from MonthListsEN rather than a number.
        /// </summary>
        private string visaIssueYear;
        private string visaIssueMonth;
        private string visaIssueDay;
        private string expiryYear;
        private string expiryDay;
        private string expiryMonth;

        /// <summary>
        /// Platform flags for binding. Nothing in this class changes them from false.
        /// </summary>
        private bool isPlatformAndroid = false;
        public bool IsPlatformAndroid
        {
            get { return isPlatformAndroid; }
            set { SetPropertyChanged(ref isPlatformAndroid, value); }
        }

        private bool isPlatformiOS = false;
        public bool IsPlatformiOS
        {
            get { return isPlatformiOS; }
            set { SetPropertyChanged(ref isPlatformiOS, value); }
        }

        //Travel Document
        [Display(Name = "Day", ResourceType = typeof(Resources))]
        public string ExpiryDay
        {
            get { return expiryDay; }
            // Each date part triggers a rebuild of the combined date once it is non-empty.
            // Clearing a part does not clear the combined value.
            set
            {
                // The new part is stored before the rebuild because ValidateCustomDate reads
                // ExpiryDay, ExpiryMonth and ExpiryYear through the properties, not from the
                // setter's value.
                SetPropertyChanged(ref expiryDay, value);
                if (!string.IsNullOrEmpty(expiryDay))
                {
                    // ValidateCustomDate returns a Task that this setter does not await.
                    // ExpiryDate is cleared at once. An alert from IsValidDate, or an exception
                    // from it such as one for a non-numeric year, stays inside that discarded
                    // task.
                    ValidateCustomDate("ExpiryDate");
                }
            }
        }

        /// <summary>
        /// Holds a localized month name, which GetDate and IsValidDate look up by MonthName in
        /// MonthListsEN. A name not in that list gives month 0, and an invalid-month alert appears
        /// once all three parts are set.
        /// </summary>
        [Display(Name = "Month", ResourceType = typeof(Resources))]
        public string ExpiryMonth
        {
            get { return expiryMonth; }
            set
            {
                SetPropertyChanged(ref expiryMonth, value);
                if (!string.IsNullOrEmpty(expiryMonth))
                {
                    ValidateCustomDate("ExpiryDate");
                }
            }
        }

        /// <summary>
        /// IsValidDate parses this with Convert.ToInt16, so the rebuild can only finish for a whole
        /// number between -32768 and 32767.
        /// </summary>
        [Display(Name = "Year", ResourceType = typeof(Resources))]
        public string ExpiryYear
        {
            get { return expiryYear; }
            set
            {
                SetPropertyChanged(ref expiryYear, value);
                if (!string.IsNullOrEmpty(expiryYear))
                {
                    ValidateCustomDate("ExpiryDate");
                }
            }
        }

        /// <summary>
        /// Birth-date day. Once all three birth parts are set, a change here re-runs the whole
        /// BirthDate rebuild, including the Ethiopian-to-Gregorian conversion when that setting is
        /// on.
        /// </summary>
        [Display(Name = "Day", ResourceType = typeof(Resources))]
        public string Day
        {
            get { return day; }
            set
            {
                SetPropertyChanged(ref day, value);
                if (!string.IsNullOrEmpty(day))
                {
                    ValidateCustomDate("BirthDate");
                }
            }
        }

        /// <summary>
        /// Ethiopian month names with values 1 to 13. PrepareViewModel builds this list only when
        /// the Ethiopian calendar setting is on, and otherwise it stays null. ValidateCustomDate
        /// and IsValidDate look up Month in it by MonthName while that setting is on.
        /// </summary>
        public List<MonthList> monthLists { get; set; }

        /// <summary>
        /// In Ethiopian mode this holds a name from monthLists, otherwise a localized Gregorian
        /// name from MonthListsEN. In its Ethiopian branch IsValidDate reads this property directly
        /// instead of its mmm argument.
        /// </summary>
        [Display(Name = "Month", ResourceType = typeof(Resources))]
        public string Month
        {
            get { return month; }
            set
            {
                SetPropertyChanged(ref month, value);
                if (!string.IsNullOrEmpty(month))
                {
                    ValidateCustomDate("BirthDate");
                }
            }
        }
        /// <summary>
        /// Birth-date year, Ethiopian or Gregorian depending on the calendar setting. The stored
        /// BirthDate is Gregorian in both cases.
        /// </summary>
        [Display(Name = "Year", ResourceType = typeof(Resources))]
        public string Year
        {
            get { return year; }
            set
            {
                SetPropertyChanged(ref year, value);
                if (!string.IsNullOrEmpty(year))
                {
                    ValidateCustomDate("BirthDate");
                }
            }
        }

        /// <summary>
        /// Visa issue day. A non-empty change rebuilds VisaIssueDate from the three visa parts
        /// through the Gregorian month list.
        /// </summary>
        [Display(Name = "Day", ResourceType = typeof(Resources))]
        public string VisaIssueDay
        {
            get { return visaIssueDay; }
            set
            {
                SetPropertyChanged(ref visaIssueDay, value);
                if (!string.IsNullOrEmpty(visaIssueDay))
                {
                    ValidateCustomDate("VisaIssueDate");
                }
            }
        }

        /// <summary>
        /// Localized Gregorian month name for the visa issue date, set from the stored date in
        /// PrepareViewModel or by the picker.
        /// </summary>
        [Display(Name = "Month", ResourceType = typeof(Resources))]
        public string VisaIssueMonth
        {
            get { return visaIssueMonth; }
            set
            {
                SetPropertyChanged(ref visaIssueMonth, value);
                if (!string.IsNullOrEmpty(visaIssueMonth))
                {
                    ValidateCustomDate("VisaIssueDate");
                }
            }
        }

        /// <summary>
        /// Visa issue year. It is parsed with Convert.ToInt16, like the other year parts.
        /// </summary>
        [Display(Name = "Year", ResourceType = typeof(Resources))]
        public string VisaIssueYear
        {
            get { return visaIssueYear; }
            set
            {
                SetPropertyChanged(ref visaIssueYear, value);
                if (!string.IsNullOrEmpty(visaIssueYear))
                {
                    ValidateCustomDate("VisaIssueDate");
                }
            }
        }

        /// <summary>
        /// Label text for the visa section. PrepareViewModel sets it to the travel-document caption
        /// and adds the visa country's name in parentheses when the stored country code matches a
        /// loaded country.
        /// </summary>
        public string visaTravelDocument;
        //Travel Document
        public string VisaTravelDocument
        {
            get { return visaTravelDocument; }
            set { SetPropertyChanged(ref visaTravelDocument, value); }
        }

        /// <summary>
        /// Set once in PrepareViewModel from the two name fields. SubmitPassengerDetails sends
        /// neither this nor the name fields, so editing the names here changes no request field.
        /// </summary>
        public string FullName
        {
            get { return fullName; }
            set { SetPropertyChanged(ref fullName, value); }
        }

        /// <summary>
        /// Required only when passport info is required. 2 to 30 characters, starting with a
        /// letter, then letters, hyphens, spaces or apostrophes.
        /// </summary>
        [RequiredIf("IsPassportInfoRequired", Operator.EqualTo, true, "FirstNameIsRequired")]
        [Display(Name = "FirstName", ResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "FirstNameCanNotBeToShort")]
        [RegularExpression(@"^[A-Za-z][A-Za-z\-\s\']*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "FirstNameMustContainAlphanumericCharacters")]
        public string FirstName
        {
            get { return firstName; }
            set
            {
                SetPropertyChanged(ref firstName, value);
                // The attribute rules run on every assignment, including the copy from
                // PassportInfoProp in PrepareViewModel. A stored name that breaks the pattern is
                // therefore checked as soon as the form is filled.
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Same limits as FirstName, with last-name messages. For example "Ab Cd-Ef" passes, a
        /// single letter fails the two-character minimum, and a value starting with a hyphen or
        /// digit fails the pattern.
        /// </summary>
        [RequiredIf("IsPassportInfoRequired", Operator.EqualTo, true, "LastNameIsRequired")]
        [Display(Name = "LastName", ResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "LastNameCanNotBeTooShort")]
        [RegularExpression(@"^[A-Za-z][A-Za-z\-\s\']*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "LastNameMustContainAlphanumericCharacters")]
        public string LastName
        {
            get { return lastName; }
            set
            {
                SetPropertyChanged(ref lastName, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Public backing field for Gender. ReassignGender stores "MALE" or "FEMALE".
        /// PrepareViewModel first copies the stored or pre-screening value as it is, so an
        /// unrecognized value stays here unchanged.
        /// </summary>
        public string gender;
        public string Gender
        {
            get { return gender; }
            set
            {
                SetPropertyChanged(ref gender, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Backing field for BirthDate. It holds a Gregorian yyyy-MM-dd string, or is empty while
        /// the picker parts do not form a valid date.
        /// </summary>
        private string birthDate;
        [Display(Name = "BirthDate", ResourceType = typeof(Resources))]
        [RequiredIf("IsPassportInfoRequired", Operator.EqualTo, true, "BirthDateIsRequired")]
        public string BirthDate
        {
            get { return birthDate; }
            set
            {
                SetPropertyChanged(ref birthDate, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Gregorian month list with values 1 to 12 and a localized MonthName, built in
        /// PrepareViewModel. GetDate and IsValidDate both read it, so date parts can only be
        /// resolved after PrepareViewModel has run.
        /// </summary>
        public List<MonthList> MonthListsEN { get; set; }

        /// <summary>
        /// Backing field for VisaIssueDate, in the same yyyy-MM-dd form as birthDate.
        /// </summary>
        private string visaIssueDate;
        /// <summary>
        /// The combined yyyy-MM-dd expiry string. Submit re-parses it into ExpiryDateTime for the
        /// six-month validity rule and sends it unchanged in the passport request.
        /// </summary>
        [RequiredIf("IsPassportInfoRequired", Operator.EqualTo, true, "ExpiryDateIsRequired")]
        [Display(Name = "ExpiryDate", ResourceType = typeof(Resources))]
        public string ExpiryDate
        {
            get { return expiryDate; }
            set
            {
                SetPropertyChanged(ref expiryDate, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// documentType and issuingCountry hold display names from the loaded lists, and expiryDate
        /// holds the combined date string. The two doubles back the gender toggle font sizes.
        /// </summary>
        private string documentType;
        private string documentNumber;
        private string issuingCountry;
        private string expiryDate;
        private double _maleToggleButtonFontSize;
        private double _femaleToggleButtonFontSize;

        #region Initializations

        /// <summary>
        /// Builds the services, the date ranges for the pickers, the commands and the BlinkID
        /// scanner, and shows both gender toggles as unselected. If scanner setup fails, the
        /// failure is only logged. blinkID then stays null.
        /// </summary>
        public EditPassengerDetailsViewModel()
        {
            // The nationality client takes no address, while the country client is given
            // Keys.MicroServiceUrl. Each client is wrapped by its domain service, which
            // PrepareViewModel calls.
            IApiNationalityService apiNationalityService = new ApiNationalityService();
            nationalityService = new NationalityService(apiNationalityService);

            IApiCountryService apiCountryService = new ApiCountryService(Keys.MicroServiceUrl);
            countryService = new CountryService(apiCountryService);

            // Picker ranges relative to now. Expiry runs from today to 5 years ahead. Birth dates
            // run from 100 years to 18 years ago, and PrepareViewModel can narrow them. Visa issue
            // dates run from 40 years ago to today.
            MinimumExpiryDate = DateTime.Now.AddDays(0);
            MaximumExpiryDate = DateTime.Now.AddYears(5);
            // The extra day on each bound shifts the whole window one day earlier. For someone
            // whose 18th birthday is today, the birth date is one day after MaximumBirthDate, so
            // it falls outside the range.
            MinimumBirthDate = DateTime.Now.AddYears(-100).AddDays(-1);
            MaximumBirthDate = DateTime.Now.AddYears(-18).AddDays(-1);

            MinimumVisaIssueDate = DateTime.Now.AddYears(-40);
            MaximumVisaIssueDate = DateTime.Now;

            // An empty model keeps CurrentPassenger non-null until PrepareViewModel replaces it.
            CurrentPassenger = new PassengerDetailsModel();


            // The async lambda lets Command run SubmitPassengerDetails. That method catches its
            // own errors and returns at once when IsBusy is already set.
            SubmitPassengerDetailsCommand = new Command(async () => await SubmitPassengerDetails());
            // The tapped Button is ignored. "Male" and "Female" match the upper-case enum names in
            // ReassignGender because that comparison ignores case.
            MaleToggleButtonClickedCommand = new Command<Button>((button) => ReassignGender("Male"));
            FemaleToggleButtonClickedCommand = new Command<Button>((button) => ReassignGender("Female"));
            // Passes upper-case names such as "ADULT". ReassignPassengerType compares them with
            // the enum names ignoring case.
            AdultToggleButtonClickedCommand = new Command(() => ReassignPassengerType(PassengerTypeEnum.Adult.ToString().ToUpper()));
            ChildToggleButtonClickedCommand = new Command(() => ReassignPassengerType(PassengerTypeEnum.Child.ToString().ToUpper()));

            // Starts a passport scan through the BlinkID scanner created below.
            PassportScannerCommand = new Command(() => PassportScanner_Clicked());

            try
            {
                // DependencyService resolves the platform implementation. The null-conditional
                // call below leaves blinkID null when no factory is returned.
                IMicroblinkScannerFactory blinkIDScannerFactory = DependencyService.Get<IMicroblinkScannerFactory>();
                // BlinkID needs a license key for each platform, so the key is chosen from the
                // current runtime platform.
                string microBlinkLicenseKey = (Device.RuntimePlatform == Device.iOS) ? Keys.BlinkID_iOS_licenseKey : Keys.BlinkID_Android_licenseKey;
                blinkID = blinkIDScannerFactory?.CreateMicroblinkScanner(microBlinkLicenseKey, false);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

            //Reassign male gender to defualt toggle properties.
            MaleToggleButtonFontAttribute = "RobotoRegular";
            // Unselected look: green text on white at size 10 in the regular font. For the
            // selected toggle, ReassignGender swaps the text and background colors, bolds the font
            // and raises the size to 12.
            MaleToggleButtonTextColor = Color.FromHex("#60AC5D");
            MaleToggleButtonFontSize = 10;
            MaleToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");

            //Reassign female gender to defualt toggle properties.
            FemaleToggleButtonFontAttribute = "RobotoRegular";
            FemaleToggleButtonTextColor = Color.FromHex("#60AC5D");
            FemaleToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");
            FemaleToggleButtonFontSize = 10;



        }
        #endregion

        #region Commands
        public Command SubmitPassengerDetailsCommand { get; }

        public Command MaleToggleButtonClickedCommand { get; }
        public Command FemaleToggleButtonClickedCommand { get; }

        public Command AdultToggleButtonClickedCommand { get; }
        public Command ChildToggleButtonClickedCommand { get; }

        public ICommand PassportScannerCommand { get; private set; }
        #endregion

        #region Scan MRZ utility
        /// <summary>
        /// Starts a one-shot MRTD scan. A new recognizer is fetched each time so that no results
        /// carry over. Unverified results are disallowed and the full document image is not
        /// returned. A failure in the analytics call is logged without stopping the scan. Any other
        /// exception is logged and no scan starts.
        /// </summary>
        private void PassportScanner_Clicked()
        {
            try
            {
                // The HUD object is disposed when the using block ends, both on success and when
                // an exception leaves the block for the outer catch.
                using (new HUD())
                {
                    try
                    {
                        // The AppVersion value is the app version followed by the build in
                        // parentheses. The provider is looked up twice, and a missing provider
                        // leaves that part of the text empty.
                        Analytics.TrackEvent("Passport_Scanner_Started_CheckIn", new Dictionary<string, string> { { "AppVersion", string.Format("{0}  (" + "{1}" + ")", DependencyService.Get<IAppVersionProvider>()?.AppVersion, DependencyService.Get<IAppVersionProvider>()?.AppBuild.ToString()) } });
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName);
                    }

                    // The settings below are applied to the recognizer before the frame grabber
                    // wraps it and it is placed in the collection passed to the overlay.
                    mrtdRecognizer = DependencyService.Get<IMrtdRecognizer>(DependencyFetchTarget.NewInstance);
                    mrtdRecognizer.ReturnFullDocumentImage = false;
                    mrtdRecognizer.AllowSpecialCharacters = true;
                    mrtdRecognizer.AllowUnverifiedResults = false;
                    // The success frame grabber wraps mrtdRecognizer and is the only recognizer in
                    // the collection below.
                    mrtdSuccessFrameGrabberRecognizer = DependencyService.Get<ISuccessFrameGrabberRecognizerFactory>(DependencyFetchTarget.NewInstance).CreateSuccessFrameGrabberRecognizer(mrtdRecognizer);

                    IRecognizerCollection recognizers = DependencyService.Get<IRecognizerCollectionFactory>().CreateRecognizerCollection(new IRecognizer[]
                    {
                        mrtdSuccessFrameGrabberRecognizer
                    });
                    // Only one result is accepted, so the scan ends after the first document read.
                    recognizers.AllowMultipleResults = false;
                    // The overlay settings take the collection, which ties the overlay to the
                    // recognizer set up above.
                    IDocumentVerificationOverlaySettings overlaySettings = DependencyService.Get<IDocumentVerificationOverlaySettingsFactory>().
                        CreateDocumentVerificationOverlaySettings(recognizers);

                    // The done message is fixed English text, while the instruction and splash
                    // message come from Resources and follow the app language.
                    overlaySettings.ScanningDoneSplashMessage = "Passport scanning done.";
                    overlaySettings.FirstSideInstructions =Resources.PlacePassportInfrontOfCamera;
                    overlaySettings.FirstSideSplashMessage = Resources.PassportScanner;

                    //start the activity
                    blinkID.Scan(overlaySettings);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

        }
        #endregion

        /// <summary>
        /// Highlights the toggle matching gender, case-insensitively, and stores the upper-case
        /// enum name. Null or unknown values reset both toggles and leave Gender as it is.
        /// </summary>
        public void ReassignGender(string gender)
        {
            // The enum name is upper-cased and compared ignoring case, so "Male", "male" and
            // "MALE" all take this branch.
            if (gender != null && gender.Equals(Enum.GetName(typeof(Gender), DallaVex.Shared.Gender.MALE).ToUpper(), StringComparison.OrdinalIgnoreCase))
            {
                //Highlight male gender toggle.
                MaleToggleButtonFontAttribute = "RobotoBold";
                MaleToggleButtonTextColor = Color.FromHex("#FFFFFF");
                MaleToggleButtonFontSize = 12;
                MaleToggleButtonBackgroundColor = Color.FromHex("#60AC5D");

                //Reassign female gender to defualt toggle properties.
                FemaleToggleButtonFontAttribute = "RobotoRegular";
                FemaleToggleButtonTextColor = Color.FromHex("#60AC5D");
                FemaleToggleButtonFontSize = 10;
                FemaleToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");


                // Stored as "MALE", the exact form ReassignPassengerType compares against when it
                // chooses an adult weight category.
                Gender = DallaVex.Shared.Gender.MALE.ToString().ToUpper();

            }
            else if (gender != null && gender.Equals(Enum.GetName(typeof(Gender), DallaVex.Shared.Gender.FEMALE).ToUpper(), StringComparison.OrdinalIgnoreCase))
            {
                //Highlight female gender toggle.
                this.FemaleToggleButtonFontAttribute = "RobotoBold";
                this.FemaleToggleButtonTextColor = Color.FromHex("#FFFFFF");
                this.FemaleToggleButtonFontSize = 12;
                this.FemaleToggleButtonBackgroundColor = Color.FromHex("#60AC5D");

                //Reassign male gender to defualt toggle properties.
                MaleToggleButtonFontAttribute = "RobotoRegular";
                MaleToggleButtonTextColor = Color.FromHex("#60AC5D");
                MaleToggleButtonFontSize = 10;
                MaleToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");

                // Stored as "FEMALE" for the same case-sensitive comparison in
                // ReassignPassengerType.
                this.Gender = DallaVex.Shared.Gender.FEMALE.ToString().ToUpper();

            }
            else
            {
                //Reassign male gender to defualt toggle properties.
                MaleToggleButtonFontAttribute = "RobotoRegular";
                MaleToggleButtonTextColor = Color.FromHex("#60AC5D");
                MaleToggleButtonFontSize = 10;
                MaleToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");

                //Reassign female gender to defualt toggle properties.
                FemaleToggleButtonFontAttribute = "RobotoRegular";
                FemaleToggleButtonTextColor = Color.FromHex("#60AC5D");
                FemaleToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");
                FemaleToggleButtonFontSize = 10;

            }


            // When a weight category is needed, a three-word passenger type string has its third
            // word re-applied. This lets the weight category follow the new gender.
            if (this.IsWeightCategoryRequired)
            {
                // Reads CurrentPassenger.PassengerType, not this class's PassengerType property,
                // so the split uses the type stored on the model.
                var tempArr = this.CurrentPassenger.PassengerType.Split(' ');
                if (tempArr.Length == 3)
                {
                  // Only the third word is passed on. If that word is Adult, ReassignPassengerType
                  // picks ADULT_MALE or ADULT_FEMALE from the Gender stored above. If it is Child,
                  // the category is set to CHILD.
                  var tempPassengerType = tempArr[2].ToUpper().Trim();
                   ReassignPassengerType(tempPassengerType);
                }
            }
        }

        // on the tap we will change the border colors
        private void ChangeButtonColor(Button btnShowFareIn)
        {
            //btnShowFatreIn is the button which is currently clicked.
            var btnParent = btnShowFareIn.Parent as Grid;
            // Restyles buttons placed in a Grid: the tapped button gets a green border and green
            // text at size 12, and other buttons get grey at size 10. Nothing happens when the
            // parent is not a Grid.
            if (btnParent != null)
            {
                btnShowFareIn.BorderColor = Color.FromHex("#60AC5D"); ;
                btnShowFareIn.TextColor = Color.FromHex("#60AC5D");
                btnShowFareIn.FontSize = 12;
                btnShowFareIn.FontFamily = "RobotoRegular";

                // The return inside the loop ends the method after the first child other than the
                // tapped button is restyled, so at most one sibling changes.
                foreach (var child in btnParent.Children)
                {
                    if (child != null && child != btnShowFareIn)
                    {
                        var childBtn = child as Button;
                        childBtn.FontSize = 10;
                        childBtn.FontFamily = "RobotoRegular";
                        childBtn.BorderColor = Color.FromHex("#757575");
                        childBtn.TextColor = Color.FromHex("#757575");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the Adult or Child toggle and sets PassengerType to the enum name. An adult's
        /// WeightCategory follows Gender, and stays unchanged if Gender is neither value. A child
        /// always gets CHILD. Any other value, such as Infant or null, resets both toggles and
        /// leaves the type unchanged. The call is ignored while busy.
        /// </summary>
        private void ReassignPassengerType(string passengerType)
        {
            // A call made while IsBusy is set is dropped entirely, so no toggle, PassengerType or
            // WeightCategory changes.
            if (IsBusy)
                return;

            using (new Busy(this))
            {
                // Enum.GetName gives "Adult". The case-insensitive match accepts "ADULT" from the
                // commands and from ReassignGender.
                if (!string.IsNullOrEmpty(passengerType) && passengerType.Equals(Enum.GetName(typeof(PassengerTypeEnum), PassengerTypeEnum.Adult), StringComparison.OrdinalIgnoreCase))
                {

                    //Adult pax type toggle button
                    AdultToggleButtonFontAttribute = "RobotoBold";
                    AdultToggleButtonTextColor = Color.FromHex("#FFFFFF");
                    AdultToggleButtonFontSize = 12;
                    AdultToggleButtonBackgroundColor = Color.FromHex("#60AC5D");
                    //Child pax type toggle button
                    ChildToggleButtonFontAttribute = "RobotoRegular";
                    ChildToggleButtonTextColor = Color.FromHex("#60AC5D");
                    ChildToggleButtonFontSize = 10;
                    ChildToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");


                    // Case-sensitive comparison with "MALE" and "FEMALE". A Gender in any other
                    // form, such as a raw pre-screening value, leaves WeightCategory as it was.
                    if (this.Gender == DallaVex.Shared.Gender.MALE.ToString().ToUpper())
                    {
                        this.WeightCategory = WeightCategory.ADULT_MALE;
                    }
                    else if (this.Gender == DallaVex.Shared.Gender.FEMALE.ToString().ToUpper())
                    {
                        this.WeightCategory = WeightCategory.ADULT_FEMALE;
                    }

                    // PassengerType is stored in enum-name case, "Adult". It is a plain property,
                    // so this change raises no property-changed notification.
                    this.PassengerType = PassengerTypeEnum.Adult.ToString();

                }
                else if (!string.IsNullOrEmpty(passengerType) && passengerType.Equals(Enum.GetName(typeof(PassengerTypeEnum), PassengerTypeEnum.Child), StringComparison.OrdinalIgnoreCase))
                {
                    //Child pax type toggle button
                    ChildToggleButtonFontAttribute = "RobotoBold";
                    ChildToggleButtonTextColor = Color.FromHex("#FFFFFF");
                    ChildToggleButtonFontSize = 12;
                    ChildToggleButtonBackgroundColor = Color.FromHex("#60AC5D");

                    //Adult pax type toggle button
                    AdultToggleButtonFontAttribute = "RobotoRegular";
                    AdultToggleButtonTextColor = Color.FromHex("#60AC5D");
                    AdultToggleButtonFontSize = 10;
                    AdultToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");


                    // A child's category does not depend on Gender.
                    this.WeightCategory = WeightCategory.CHILD;

                    // Stored as "Child". PrepareViewModel compares this value afterwards to narrow
                    // the birth-date range.
                    this.PassengerType = PassengerTypeEnum.Child.ToString();

                }
                else
                {
                    //Adult pax type toggle button
                    AdultToggleButtonFontAttribute = "RobotoRegular";
                    AdultToggleButtonTextColor = Color.FromHex("#60AC5D");
                    AdultToggleButtonFontSize = 10;
                    AdultToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");

                    //Child pax type toggle button
                    ChildToggleButtonFontAttribute = "RobotoRegular";
                    ChildToggleButtonTextColor = Color.FromHex("#60AC5D");
                    ChildToggleButtonFontSize = 10;
                    ChildToggleButtonBackgroundColor = Color.FromHex("#FFFFFF");
                }
            }

        }

        #region Functions

        /// <summary>
        /// Fills the form from the passenger being edited. The order matters: month lists, then
        /// document types, nationalities and countries, then field values. The country, nationality
        /// and document lookups below depend on those lists being loaded first. Any exception is
        /// logged, and the form is left partly filled.
        /// </summary>
        public async Task PrepareViewModel(PassengerDetailsModel CurrentPassengerDetails)
        {

            try
            {
                // Ethiopian months as names with values 1 to 13, including the 13th short month.
                // Only built when the setting is on. The Ethiopian birth-date code relies on this
                // list.
                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                {
                    // A new list is created on each call, so running PrepareViewModel again does
                    // not duplicate months.
                    monthLists = new List<MonthList>();
                    // MonthEN and MonthName both hold the localized Ethiopian name. Only MonthName
                    // and Value are read in this class.
                    monthLists.Add(new MonthList { MonthEN = Resources.SeptemberET, MonthName = Resources.SeptemberET, Value = 1 });
                    monthLists.Add(new MonthList { MonthEN = Resources.OctoberET, MonthName = Resources.OctoberET, Value = 2 });
                    monthLists.Add(new MonthList { MonthEN = Resources.NovemberET, MonthName = Resources.NovemberET, Value = 3 });
                    monthLists.Add(new MonthList { MonthEN = Resources.DecemberET, MonthName = Resources.DecemberET, Value = 4 });
                    monthLists.Add(new MonthList { MonthEN = Resources.JanuaryET, MonthName = Resources.JanuaryET, Value = 5 });
                    monthLists.Add(new MonthList { MonthEN = Resources.FebruaryET, MonthName = Resources.FebruaryET, Value = 6 });
                    monthLists.Add(new MonthList { MonthEN = Resources.MarchET, MonthName = Resources.MarchET, Value = 7 });
                    monthLists.Add(new MonthList { MonthEN = Resources.AprilET, MonthName = Resources.AprilET, Value = 8 });
                    monthLists.Add(new MonthList { MonthEN = Resources.MayET, MonthName = Resources.MayET, Value = 9 });
                    monthLists.Add(new MonthList { MonthEN = Resources.JuneET, MonthName = Resources.JuneET, Value = 10 });
                    monthLists.Add(new MonthList { MonthEN = Resources.JulyET, MonthName = Resources.JulyET, Value = 11 });
                    monthLists.Add(new MonthList { MonthEN = Resources.AugestET, MonthName = Resources.AugestET, Value = 12 });
                    monthLists.Add(new MonthList { MonthEN = Resources.PuagumeET, MonthName = Resources.PuagumeET, Value = 13 });
                }

                // Gregorian months are numbered 1 to 12 in Months enum order. GetDate and
                // IsValidDate map a localized name back to that number.
                int i = 1;

                // Rebuilt on every call. Enum.GetValues returns the Months values in ascending
                // order of their underlying numbers, and i counts from 1 alongside them, so the
                // first value gets 1 and the twelfth gets 12.
                MonthListsEN = new List<MonthList>();
                foreach (var month in Enum.GetValues(typeof(Months)))
                {
                    // MonthEN keeps the enum name, and MonthName holds the localized text looked
                    // up with that name as the resource key. Date parts carry MonthName, so
                    // GetDate and IsValidDate need an exact match with it.
                    MonthListsEN.Add(new MonthList { Value = i, MonthEN = month.ToString(), MonthName = Resources.ResourceManager.GetString(month.ToString(), Resources.Culture) });
                    i++;
                }

                // The departure time of the first flight detail of the first passenger's first
                // segment. The six-month passport check on submit measures from here. An empty
                // chain throws, and the outer catch ends preparation.
                TravelCommencmentDate = Convert.ToDateTime(CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.FirstOrDefault().itinerary.ItineraryPart.FirstOrDefault().Segment.FirstOrDefault().FlightDetail.FirstOrDefault().DepartureTime);

                // Document types for the picker. Name and Label carry the same localized text, and
                // Value is the DOC_SACSType number as a string, which submit sends as the passport
                // request's Type.
                DocumentTypeList = new List<DocumentType>();
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.Passport,
                    Name = Resources.Passport,
                    Value = ((int)DOC_SACSType.PASSPORT).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.AlienResidentCard,
                    Name = Resources.AlienResidentCard,
                    Value = ((int)DOC_SACSType.ALIEN_RESIDENT_CARD).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.PermanentResidentCard,
                    Name = Resources.PermanentResidentCard,
                    Value = ((int)DOC_SACSType.PERMANENT_RESIDENT_CARD).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.FacilitationDocument,
                    Name = Resources.FacilitationDocument,
                    Value = ((int)DOC_SACSType.FACILITATION_DOCUMENT).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.MilitaryId,
                    Name = Resources.MilitaryId,
                    Value = ((int)DOC_SACSType.MILITARY_ID).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.ReEntryPermit,
                    Name = Resources.ReEntryPermit,
                    Value = ((int)DOC_SACSType.RE_ENTRY_PERMIT).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.BorderCrossingCard,
                    Name = Resources.BorderCrossingCard,
                    Value = ((int)DOC_SACSType.BORDER_CROSSING_CARD).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.DateOfBirth,
                    Name = Resources.DateOfBirth,
                    Value = ((int)DOC_SACSType.DATE_OF_BIRTH).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.NationalId,
                    Name = Resources.NationalId,
                    Value = ((int)DOC_SACSType.NATIONAL_ID).ToString()
                });
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.NEXUSCard,
                    Name = Resources.NEXUSCard,
                    Value = ((int)DOC_SACSType.NEXUS_CARD).ToString()
                });
                // Other is the last entry. The lookup in the passport section takes the first
                // match by name, label or value.
                DocumentTypeList.Add(new DocumentType
                {
                    Label = Resources.Other,
                    Name = Resources.Other,
                    Value = ((int)DOC_SACSType.OTHER).ToString()
                });

                // The nationality and country lists are only replaced when the response is
                // non-empty. Otherwise they stay null, and the lookups below skip on a null list.
                var nationalitiesResponse = await nationalityService.GetNationalitiesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                // On a later call, a null or empty response keeps the list loaded earlier.
                if (nationalitiesResponse != null)
                {
                    if (nationalitiesResponse.lstNationality?.Count > 0)
                    {
                        NationalityList = new List<Nationality>(nationalitiesResponse.lstNationality);
                    }
                }

                // Requested after the nationality call completes. The countries back the issuing,
                // residence, destination, contact and visa country lookups.
                var countriesResponse = await countryService.GetCountriesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                if (countriesResponse != null)
                {
                    if (countriesResponse?.lstCountriesDetail?.Count > 0)
                    {
                        CountryList = new List<Country>(countriesResponse.lstCountriesDetail);
                    }
                }

                if (CurrentPassengerDetails != null)
                {
                    // From here the form edits the caller's model, and SubmitPassengerDetails
                    // writes the section values back into it.
                    CurrentPassenger = CurrentPassengerDetails;
                    if (CurrentPassengerDetails.AdditionalVerificationProp != null)
                    {
                        // The visa fields are copied only when this flag is true. Otherwise
                        // VisaIssueDate, VisaNumber and VisaIssuePlace keep their current values.
                        IsAdditionalVerificationRequired = CurrentPassengerDetails.AdditionalVerificationProp.IsAdditionalVerificationRequired;
                        if (IsAdditionalVerificationRequired)
                        {
                            VisaTravelDocument = Resources.TravelDocument;

                            if (CurrentPassengerDetails.AdditionalVerificationProp != null)
                            {
                                CurrentPassengerVisaCountryCode = CurrentPassengerDetails.AdditionalVerificationProp.CountryCode;
                                // Exact, case-sensitive match of enCountryCode with the stored
                                // code. With no CountryList loaded, the null-conditional call
                                // gives null and the plain caption stays.
                                var selectedCountryRes = this.CountryList?.Where(country => country.enCountryCode == this.CurrentPassengerVisaCountryCode)?.FirstOrDefault();

                                if (selectedCountryRes != null)
                                {
                                    VisaTravelDocument = string.Format("{0} ({1})", Resources.TravelDocument, selectedCountryRes.Name);
                                }

                                if (CurrentPassengerDetails.AdditionalVerificationProp.IssueDate != null)
                                {
                                    VisaIssueDate = CurrentPassengerDetails.AdditionalVerificationProp.IssueDate;
                                    // Stored dates use yyyy-MM-dd. If parsing fails,
                                    // VisaIssueDateTime keeps DateTime's default, year 1, and the
                                    // picker parts are left unset.
                                    if (DateTime.TryParseExact(VisaIssueDate, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out DateTime tempVisaIssueDate))
                                    {
                                        VisaIssueDateTime = tempVisaIssueDate;
                                    }


                                    // Once the parts below are set, their setters clear
                                    // VisaIssueDate and rebuild it. The stored string assigned
                                    // above is replaced by the rebuilt one, or left empty if the
                                    // parts do not form a valid date.
                                    if (VisaIssueDate != null && VisaIssueDateTime.Year != 1)
                                    {

                                        // Each picker setter calls ValidateCustomDate. The
                                        // combined date is rebuilt as each part arrives and is
                                        // only complete once all three are set.
                                        VisaIssueDay = VisaIssueDateTime.Day.ToString();
                                        // The invariant English month name is used as the resource
                                        // key for the localized name. This matches MonthName in
                                        // MonthListsEN.
                                        VisaIssueMonth = VisaIssueDateTime.ToString("MMMM", CultureInfo.InvariantCulture);
                                        // ResourceManager.GetString returns null for a missing
                                        // key. A null month skips every rebuild, so VisaIssueDate
                                        // would stay as the day setter cleared it.
                                        VisaIssueMonth = Resources.ResourceManager.GetString(VisaIssueMonth, Resources.Culture);
                                        // The year is set last, so its setter makes the first call
                                        // that sees all three parts and produces the full date.
                                        // The padded day below triggers one more rebuild with the
                                        // same result.
                                        VisaIssueYear = VisaIssueDateTime.Year.ToString();

                                        // Zero-padded so the value matches two-digit day picker
                                        // items. GetDate pads as well, so parsing does not depend
                                        // on this.
                                        if (VisaIssueDay.Length == 1)
                                        {
                                            VisaIssueDay = "0" + VisaIssueDay;
                                        }
                                    }
                                }

                                // Copied as stored, even when null, and checked by their attribute
                                // rules through the setters.
                                VisaNumber = CurrentPassengerDetails.AdditionalVerificationProp.VisaNumber;
                                VisaIssuePlace = CurrentPassengerDetails.AdditionalVerificationProp.IssuePlace;
                            }
                        }
                    }

                    if (CurrentPassengerDetails.PassportInfoProp != null)
                    {

                        // This flag drives every RequiredIf rule on the passport fields. It is set
                        // before the fields are assigned, so their validation already sees the
                        // right requirement.
                        IsPassportInfoRequired = CurrentPassengerDetails.PassportInfoProp.IsPassportInfoRequired;

                        // Names are copied whenever PassportInfoProp is present, outside the
                        // IsPassportInfoRequired check below. The other passport fields are copied
                        // only when that flag is true.
                        if (CurrentPassengerDetails.PassportInfoProp.FirstName != null)
                        {
                            FirstName = CurrentPassengerDetails.PassportInfoProp.FirstName;
                        }

                        if (CurrentPassengerDetails.PassportInfoProp.LastName != null)
                        {
                            LastName = CurrentPassengerDetails.PassportInfoProp.LastName;
                        }

                        // Shown as "Last/First". Either part may be null, which gives an empty
                        // side.
                        FullName = lastName + "/" + FirstName;

                        var birthD = string.Empty;
                        var genderFromSF = string.Empty;

                        if(IsPassportInfoRequired)
                        {
                            // The check-in record for this passenger is a selected passenger whose
                            // ID is contained in PaxId. Its pre-screening data is a fallback when
                            // the passport info has no birth date or gender.
                            var itemt = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Where(pax => pax != null && pax.IsPassengerSelectedForCheckin == true && CurrentPassengerDetails?.PaxId != null && CurrentPassengerDetails.PaxId.Contains(pax.passengerID)).FirstOrDefault();
                            if (itemt?.documentUpdateRQ?.documentsSecureflightRequest?.passengerInfo?.PreScreeningData != null)
                            {
                                birthD = itemt.documentUpdateRQ.documentsSecureflightRequest.passengerInfo.PreScreeningData.DateOfBirth;
                                genderFromSF = itemt.documentUpdateRQ.documentsSecureflightRequest.passengerInfo.PreScreeningData.Gender;
                            }

                            // The stored passport gender wins. The pre-screening gender is used
                            // only when the stored one is null.
                            if (CurrentPassengerDetails.PassportInfoProp.Gender != null)
                            {
                                Gender = CurrentPassengerDetails.PassportInfoProp.Gender;
                            }
                            else if(!string.IsNullOrEmpty(genderFromSF))
                            {
                                Gender = genderFromSF;
                            }
                            // Called even when Gender is still null, so both toggles are reset to
                            // their unselected look.
                            ReassignGender(Gender);


                            if (CurrentPassengerDetails.PassportInfoProp.BirthDate != null)
                            {
                                // BirthDateTime is updated only when the stored string parses as
                                // yyyy-MM-dd. The Day, Month and Year parts set further down are
                                // built from BirthDateTime.
                                BirthDate = CurrentPassengerDetails.PassportInfoProp.BirthDate;
                                if (DateTime.TryParseExact(BirthDate, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out DateTime result))
                                {
                                    BirthDateTime = result;
                                }
                            }
                            else if(!string.IsNullOrEmpty(birthD))
                            {
                                // Fallback from pre-screening data, parsed the same way.
                                BirthDate = birthD;
                                if (DateTime.TryParseExact(birthD, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out DateTime result))
                                {
                                    BirthDateTime = result;
                                }
                            }

                            if (CurrentPassengerDetails.PassportInfoProp.DocumentType != null && DocumentTypeList != null)
                            {
                                // A stored document type may match the list by name, label or
                                // numeric value, case-insensitively.
                                DocumentTypeObj = DocumentTypeList.Where(c => c.Name.Equals(CurrentPassengerDetails.PassportInfoProp.DocumentType, StringComparison.OrdinalIgnoreCase) || c.Label.Equals(CurrentPassengerDetails.PassportInfoProp.DocumentType, StringComparison.OrdinalIgnoreCase) || c.Value.Equals(CurrentPassengerDetails.PassportInfoProp.DocumentType, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                if (DocumentTypeObj != null)
                                {
                                    // DocumentType shows the localized Name, while DocumentTypeObj
                                    // keeps the entry whose Value is sent on submit. With no
                                    // match, DocumentTypeObj becomes null and DocumentType keeps
                                    // its previous value.
                                    DocumentType = DocumentTypeObj.Name;
                                }
                            }


                            if (CurrentPassengerDetails.PassportInfoProp.DocumentNumber != null)
                            {
                                DocumentNumber = CurrentPassengerDetails.PassportInfoProp.DocumentNumber;
                            }

                            if (CurrentPassengerDetails.PassportInfoProp.IssuingCountry != null && CountryList != null)
                            {
                                // The match runs on Name, Label or Value. When no country matches,
                                // IssuingCountryObj is null and IssuingCountry is left empty.
                                IssuingCountryObj = CountryList.Where(c => c.Name.Equals(CurrentPassengerDetails.PassportInfoProp.IssuingCountry, StringComparison.OrdinalIgnoreCase) || c.Label.Equals(CurrentPassengerDetails.PassportInfoProp.IssuingCountry, StringComparison.OrdinalIgnoreCase) || c.Value.Equals(CurrentPassengerDetails.PassportInfoProp.IssuingCountry, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                IssuingCountry = IssuingCountryObj?.Name;
                            }

                            if (CurrentPassengerDetails.PassportInfoProp.ExpiryDate != null)
                            {
                                // As with the visa date, the parts set below clear ExpiryDate and
                                // rebuild it from day, month and year.
                                ExpiryDate = CurrentPassengerDetails.PassportInfoProp.ExpiryDate;

                                if (DateTime.TryParseExact(ExpiryDate, "yyyy-MM-dd", new CultureInfo("en-US"), DateTimeStyles.None, out DateTime expiryDateResult))
                                {
                                    ExpiryDateTime = expiryDateResult;
                                }
                                // Year 1 is DateTime's default and is treated as a failed parse,
                                // so no parts are set from it.
                                if (!string.IsNullOrEmpty(ExpiryDate) && ExpiryDateTime.Year != 1)
                                {
                                        ExpiryDay = ExpiryDateTime.Day.ToString();
                                        ExpiryMonth = ExpiryDateTime.ToString("MMMM", CultureInfo.InvariantCulture);
                                        ExpiryMonth = Resources.ResourceManager.GetString(ExpiryMonth, Resources.Culture);
                                        ExpiryYear = ExpiryDateTime.Year.ToString();


                                    // Padding the day re-runs the rebuild, which parses the same
                                    // date again.
                                    if (ExpiryDay.Length == 1)
                                    {
                                        ExpiryDay = "0" + ExpiryDay;
                                    }
                                }
                            }

                           

                            if (!string.IsNullOrEmpty(BirthDate))
                            {

                                // The birth date is always stored as Gregorian yyyy-MM-dd. It is
                                // split into Ethiopian parts only for display when the setting is
                                // on.
                                if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                                {
                                    // The Ethiopian day is not zero-padded here, unlike in the
                                    // Gregorian branch below.
                                    EthiopianDate ethiopianDate = new EthiopianDate(BirthDateTime);
                                    Day = ethiopianDate.Day.ToString();
                                    Year = ethiopianDate.Year.ToString();
                                    // Ethiopian month numbers 1 to 13 map to the monthLists
                                    // entries by Value.
                                    var birthMonth = monthLists.Where(m => m.Value == ethiopianDate.Month).FirstOrDefault();
                                    if (birthMonth != null)
                                    {
                                        // With no matching month, Month is left as it was.
                                        Month = birthMonth.MonthName;
                                    }
                                }
                                else
                                {
                                    // Setting Day, Month and Year here re-runs the birth-date
                                    // rebuild, which clears BirthDate and forms it again from
                                    // these parts. For a valid stored date the result is the same
                                    // yyyy-MM-dd string.
                                    Day = BirthDateTime.Day.ToString();
                                    Month = BirthDateTime.ToString("MMMM", CultureInfo.InvariantCulture);
                                    Month = Resources.ResourceManager.GetString(Month, Resources.Culture);
                                    Year = BirthDateTime.Year.ToString();

                                    if (Day.Length == 1)
                                    {
                                        Day = "0" + Day;
                                    }
                                }
                            }

                            if (CurrentPassengerDetails.PassportInfoProp.Nationality != null && NationalityList != null)
                            {

                                // Matched by Name, Label or Value, ignoring case. Nationality
                                // shows the Name, and submit sends NationalityObj's Value.
                                NationalityObj = NationalityList.Where(c => c.Name.Equals(CurrentPassengerDetails.PassportInfoProp.Nationality, StringComparison.OrdinalIgnoreCase) || c.Label.Equals(CurrentPassengerDetails.PassportInfoProp.Nationality, StringComparison.OrdinalIgnoreCase) || c.Value.Equals(CurrentPassengerDetails.PassportInfoProp.Nationality, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                Nationality = NationalityObj?.Name;
                            }

                        }

                    }

                    if (CurrentPassengerDetails.AddressInfoProp != null)
                    {

                        // Each address section is filled only when its flag is true. The flags
                        // also switch the RequiredIf rules on the matching fields.
                        IsResidenceAddressRequired = CurrentPassengerDetails.AddressInfoProp.IsResidenceAddressRequired;
                        if (IsResidenceAddressRequired)
                        {
                            if (CurrentPassengerDetails.AddressInfoProp.ResidenceStreetAddress != null)
                            {
                                ResidenceStreetAddress = CurrentPassengerDetails.AddressInfoProp.ResidenceStreetAddress;
                            }

                            if (CurrentPassengerDetails.AddressInfoProp.ResidencePostalCode != null)
                            {
                                ResidencePostalCode = CurrentPassengerDetails.AddressInfoProp.ResidencePostalCode;
                            }

                            if (CurrentPassengerDetails.AddressInfoProp.ResidenceCity != null)
                            {
                                ResidenceCity = CurrentPassengerDetails.AddressInfoProp.ResidenceCity;
                            }

                            if (CurrentPassengerDetails.AddressInfoProp.ResidenceState != null)
                            {
                                ResidenceState = CurrentPassengerDetails.AddressInfoProp.ResidenceState;
                            }

                            if (CurrentPassengerDetails.AddressInfoProp.ResidenceCountry != null && CountryList != null)
                            {
                                // Residence, destination and emergency contact share the country
                                // list, but each keeps its own selected object for submit.
                                ResidenceCountryObj = CountryList.Where(c => c.Name.Equals(CurrentPassengerDetails.AddressInfoProp.ResidenceCountry, StringComparison.OrdinalIgnoreCase) || c.Label.Equals(CurrentPassengerDetails.AddressInfoProp.ResidenceCountry, StringComparison.OrdinalIgnoreCase) || c.Value.Equals(CurrentPassengerDetails.AddressInfoProp.ResidenceCountry, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                ResidenceCountry = ResidenceCountryObj?.Name;
                            }
                        }

                        // Read independently of the residence flag, so either address can be
                        // required alone.
                        IsDestinationAddressRequired = CurrentPassengerDetails.AddressInfoProp.IsDestinationAddressRequired;

                        if (IsDestinationAddressRequired)
                        {
                            if (CurrentPassengerDetails.AddressInfoProp.DestinationStreetAddress != null)
                            {
                                DestinationStreetAddress = CurrentPassengerDetails.AddressInfoProp.DestinationStreetAddress;
                            }

                            if (CurrentPassengerDetails.AddressInfoProp.DestinationPostalCode != null)
                            {
                                DestinationPostalCode = CurrentPassengerDetails.AddressInfoProp.DestinationPostalCode;
                            }

                            if (CurrentPassengerDetails.AddressInfoProp.DestinationCity != null)
                            {
                                DestinationCity = CurrentPassengerDetails.AddressInfoProp.DestinationCity;
                            }

                            if (CurrentPassengerDetails.AddressInfoProp.DestinationState != null)
                            {
                                DestinationState = CurrentPassengerDetails.AddressInfoProp.DestinationState;
                            }

                            if (CurrentPassengerDetails.AddressInfoProp.DestinationCountry != null && CountryList != null)
                            {
                                DestinationCountryObj = CountryList.Where(c => c.Name.Equals(CurrentPassengerDetails.AddressInfoProp.DestinationCountry, StringComparison.OrdinalIgnoreCase) || c.Label.Equals(CurrentPassengerDetails.AddressInfoProp.DestinationCountry, StringComparison.OrdinalIgnoreCase) || c.Value.Equals(CurrentPassengerDetails.AddressInfoProp.DestinationCountry, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                DestinationCountry = DestinationCountryObj?.Name;
                            }
                        }
                    }

                    if (CurrentPassengerDetails.EmergencyContactProp != null)
                    {

                        // The emergency contact fields follow the same pattern: the flag is copied
                        // whenever the section exists, and the values only when the flag is true.
                        IsEmergencyContactRequired = CurrentPassengerDetails.EmergencyContactProp.IsEmergencyContactRequired;
                        if (IsEmergencyContactRequired)
                        {

                            if (CurrentPassengerDetails.EmergencyContactProp.ContactFirstName != null)
                            {
                                ContactFirstName = CurrentPassengerDetails.EmergencyContactProp.ContactFirstName;
                            }

                            if (CurrentPassengerDetails.EmergencyContactProp.ContactLastName != null)
                            {
                                ContactLastName = CurrentPassengerDetails.EmergencyContactProp.ContactLastName;
                            }

                            if (CurrentPassengerDetails.EmergencyContactProp.ContactRelationship != null)
                            {
                                ContactRelationship = CurrentPassengerDetails.EmergencyContactProp.ContactRelationship;
                            }

                            if (CurrentPassengerDetails.EmergencyContactProp.ContactPhoneNumber != null)
                            {
                                ContactPhoneNumber = CurrentPassengerDetails.EmergencyContactProp.ContactPhoneNumber;
                            }

                            if (CurrentPassengerDetails.EmergencyContactProp.ContactCountry != null && CountryList != null)
                            {
                                ContactCountryObj = CountryList.Where(c => c.Name.Equals(CurrentPassengerDetails.EmergencyContactProp.ContactCountry, StringComparison.OrdinalIgnoreCase) || c.Label.Equals(CurrentPassengerDetails.EmergencyContactProp.ContactCountry, StringComparison.OrdinalIgnoreCase) || c.Value.Equals(CurrentPassengerDetails.EmergencyContactProp.ContactCountry, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                ContactCountry = ContactCountryObj?.Name;
                            }
                        }
                    }

                    if (CurrentPassengerDetails.WeightCategoryProp != null)
                    {

                        // On submit this flag decides whether the weight category request is
                        // filled in or possibly removed. It also lets ReassignGender recompute the
                        // category.
                        IsWeightCategoryRequired = CurrentPassengerDetails.WeightCategoryProp.IsWeightCategoryRequired;
                        if (CurrentPassengerDetails.WeightCategoryProp != null)
                        {
                            // The weight category and passenger type are copied whenever
                            // WeightCategoryProp exists, even when it is not required.
                            // ReassignPassengerType below uses them to select a toggle.
                            this.WeightCategory = CurrentPassengerDetails.WeightCategoryProp.WeightCategory;
                            this.PassengerType = CurrentPassengerDetails.WeightCategoryProp.PassengerType;
                        }

                    }
                }

                // ReassignPassengerType returns early while IsBusy is set, so this may not change
                // anything if a busy scope is active.
                ReassignPassengerType(this.PassengerType?.ToString());

                // Narrows the birth-date picker by passenger type. A child must be 2 to 12 years
                // old and an infant under 2. Otherwise the adult range of 18 to 100 years from the
                // constructor stays in place.
                if (!string.IsNullOrEmpty(PassengerType) && PassengerType.Equals(Enum.GetName(typeof(PassengerTypeEnum), PassengerTypeEnum.Child), StringComparison.OrdinalIgnoreCase))
                {

                    // Child range: born between 12 years and 2 years before today, with each bound
                    // one day earlier as in the constructor.
                    MinimumBirthDate = DateTime.Now.AddYears(-12).AddDays(-1);
                    MaximumBirthDate = DateTime.Now.AddYears(-2).AddDays(-1);

                }
                else if (!string.IsNullOrEmpty(PassengerType) && PassengerType.Equals(Enum.GetName(typeof(PassengerTypeEnum), PassengerTypeEnum.Infant), StringComparison.OrdinalIgnoreCase))
                {

                    // Infant range: born within the last 2 years, up to today.
                    MinimumBirthDate = DateTime.Now.AddYears(-2).AddDays(-1);
                    MaximumBirthDate = DateTime.Now;

                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Validates the form and copies the values into the pending check-in request for this
        /// passenger and into CurrentPassenger. It then marks the profile complete, broadcasts
        /// "PassengerDetails" and pops the page. Any error stops the flow before the pop.
        /// </summary>
        private async Task SubmitPassengerDetails()
        {

            // Returns without doing anything while another operation holds the busy flag.
            if (IsBusy)
                return;

            try
            {
                // Everything below, including the final page pop, runs inside this busy scope.
                using (new Busy(this))
                {
                    //Validate class properties
                    base.Validate();
                    // Attribute rules failed: show a toast, collect the messages and scroll to the
                    // first bad field.
                    if (HasErrors)
                    {
                        Extensions.ToToast(Resources.PleaseFillAllRequiredFields, ToastNotificationType.Error);
                        GetModelValidationResult();
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }
                    try
                    {
                        if (ExpiryDate != null)
                        {
                            // Re-parse the yyyy-MM-dd string that ValidateCustomDate or
                            // PrepareViewModel produced, so the validity check uses what is
                            // actually typed. An empty string throws here, and the catch below
                            // logs it and then continues to the gender checks.
                            ExpiryDateTime = DateTime.Parse(ExpiryDate, CultureInfo.InvariantCulture);
                        }

                        if (TravelCommencmentDate.CompareTo(DateTime.MinValue) != 0)
                        {
                            // Worked cases with equal departure and expiry days: seven months
                            // later gives 7 and passes, and six months later gives 6 and passes.
                            // Six months later with an expiry day one less than the departure day
                            // gives 5 and fails.
                            if (ExpiryDateTime.CompareTo(DateTime.MinValue) != 0)
                            {
                                // Whole months of passport validity left on the first departure
                                // date: the last calendar month counts only when the expiry day is
                                // not before the departure day. Example: departure 2024-03-20 and
                                // expiry 2024-09-10 give 0*12 + 9 - 3 - 1 = 5, which fails the
                                // check below.
                                var totalMonths = ((ExpiryDateTime.Year - TravelCommencmentDate.Year) * 12) + ExpiryDateTime.Month - TravelCommencmentDate.Month - (ExpiryDateTime.Day < TravelCommencmentDate.Day ? 1 : 0);
                                // Fewer than six whole months of validity at departure adds an
                                // ExpiryDate error. This check runs only when both
                                // TravelCommencmentDate and ExpiryDateTime differ from
                                // DateTime.MinValue.
                                if (totalMonths < 6)
                                {
                                    AddErrorMessageResults("ExpiryDate", Resources.PasswordShouldHaveAtLeastSixMonthsOfValidity);
                                }
                            }

                        }
                        // Stops on the six-month error added above and scrolls to the first
                        // invalid field.
                        if (HasErrors)
                        {
                            ScrollToControlProperty(GetFirstInvalidPropertyName);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logging here does not stop the submit. The gender checks and the request
                        // updates still run.
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, ExpiryDateTime);
                    }

                    // Gender comes from a toggle and has no validation attribute, so it is checked
                    // here.
                    if (this.IsPassportInfoRequired && string.IsNullOrEmpty(this.Gender))
                    {
                        // Both gender checks return before any request field is changed.
                        Extensions.ToToast(Resources.GenderIsRequired, ToastNotificationType.Error);
                        return;
                    }
                    
                    // A weight category needs a gender even when passport info is not required.
                    if (this.IsWeightCategoryRequired && string.IsNullOrEmpty(this.Gender))
                    {
                        Extensions.ToToast(Resources.GenderIsRequired, ToastNotificationType.Error);
                        return;
                    }

                    try
                    {

                        // The same lookup PrepareViewModel uses, run against the shared passenger
                        // list. When nothing matches, tempPassengerInfo is null and the
                        // null-conditional checks below skip those request updates.
                        var tempPassengerInfo = CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList.Where(pax => pax != null && pax.IsPassengerSelectedForCheckin == true && CurrentPassenger?.PaxId != null && CurrentPassenger.PaxId.Contains(pax.passengerID)).FirstOrDefault();

                        // These two sections are always cleared from the request, so only the
                        // sections set below are sent.
                        if (tempPassengerInfo?.documentUpdateRQ != null)
                        {
                            tempPassengerInfo.documentUpdateRQ.documentsFrequentflyerRequest = null;
                            tempPassengerInfo.documentUpdateRQ.documentsSecureflightRequest = null;
                        }

                        if (this.IsPassportInfoRequired)
                        {
                            // The request receives codes from the selected objects: nationality
                            // and issuing country Values and the document type number.
                            if (tempPassengerInfo?.documentUpdateRQ?.documentsPassportRequest?.passengerDocument != null)
                            {
                                tempPassengerInfo.documentUpdateRQ.documentsPassportRequest.passengerDocument.Nationality = NationalityObj?.Value;
                                // BirthDate goes out as Gregorian yyyy-MM-dd even when the form
                                // shows Ethiopian parts.
                                tempPassengerInfo.documentUpdateRQ.documentsPassportRequest.passengerDocument.DateOfBirth = this.BirthDate;
                                tempPassengerInfo.documentUpdateRQ.documentsPassportRequest.passengerDocument.IssuingCountry = IssuingCountryObj?.Value;
                                tempPassengerInfo.documentUpdateRQ.documentsPassportRequest.passengerDocument.ExpiryDate = this.ExpiryDate;
                                tempPassengerInfo.documentUpdateRQ.documentsPassportRequest.passengerDocument.Gender = this.Gender;
                                tempPassengerInfo.documentUpdateRQ.documentsPassportRequest.passengerDocument.Type = DocumentTypeObj?.Value;
                                tempPassengerInfo.documentUpdateRQ.documentsPassportRequest.passengerDocument.Number = this.DocumentNumber;
                            }

                            // CurrentPassenger gets the same Values, which PrepareViewModel
                            // matches against Value when the form is opened again.
                            if (CurrentPassenger?.PassportInfoProp != null)
                            {
                                CurrentPassenger.PassportInfoProp.Nationality = NationalityObj?.Value;
                                CurrentPassenger.PassportInfoProp.BirthDate = this.BirthDate;
                                CurrentPassenger.PassportInfoProp.IssuingCountry = IssuingCountryObj?.Value;
                                CurrentPassenger.PassportInfoProp.ExpiryDate = this.ExpiryDate?.ToString();
                                CurrentPassenger.PassportInfoProp.Gender = this.Gender;
                                CurrentPassenger.PassportInfoProp.DocumentType = DocumentTypeObj?.Value;
                                CurrentPassenger.PassportInfoProp.DocumentNumber = this.DocumentNumber;
                            }
                        }
                        else
                        {
                            if(tempPassengerInfo?.documentUpdateRQ != null)
                            {
                                // Without passport info the passport section is dropped entirely.
                                tempPassengerInfo.documentUpdateRQ.documentsPassportRequest = null;
                            }
                        }

                        if (IsWeightCategoryRequired)
                        {

                            if(tempPassengerInfo?.documentUpdateRQ?.documentsweightCategoryRequest != null)
                            {
                                // The enum name is sent, for example "ADULT_MALE".
                                tempPassengerInfo.documentUpdateRQ.documentsweightCategoryRequest.weightCategory = this.WeightCategory.ToString();
                            }

                            // The model gets the category and also the passenger type, which
                            // PrepareViewModel uses to restore the toggles next time.
                            if (CurrentPassenger?.WeightCategoryProp != null)
                            {
                                CurrentPassenger.WeightCategoryProp.WeightCategory = this.WeightCategory;
                                CurrentPassenger.WeightCategoryProp.PassengerType = this.PassengerType;
                            }

                            CurrentPassenger.PassengerType = this.PassengerType;
                        }
                        else
                        {
                            // When a category is not required, an existing weight category section
                            // is either kept with the current category or removed, as decided
                            // below.
                            if (tempPassengerInfo?.documentUpdateRQ != null)
                            {
                                if (tempPassengerInfo?.documentUpdateRQ?.documentsweightCategoryRequest != null)
                                {

                                    // "0" counts as no category and removes the section. An infant
                                    // category also removes it. Otherwise the current category is
                                    // written.
                                    if (tempPassengerInfo?.documentUpdateRQ?.documentsweightCategoryRequest?.weightCategory != "0")
                                    {

                                        if (this.WeightCategory != WeightCategory.INFANT)
                                        {
                                            tempPassengerInfo.documentUpdateRQ.documentsweightCategoryRequest.weightCategory = this.WeightCategory.ToString();
                                        }
                                        else
                                        {
                                            tempPassengerInfo.documentUpdateRQ.documentsweightCategoryRequest = null;
                                        }
                                    }
                                    else
                                    {
                                        tempPassengerInfo.documentUpdateRQ.documentsweightCategoryRequest = null;
                                    }

                                }
                            }
                        }

                        {

                            if (IsAdditionalVerificationRequired)
                            {
                                // tempPassengerInfo is dereferenced without a null check here. If
                                // no passenger matched, an exception is thrown and the catch logs
                                // it.
                                if(tempPassengerInfo.additionalTravelInformationRequest != null)
                                {
                                    // Visa values are written as the form holds them. CountryCode
                                    // is the code read in PrepareViewModel and cannot be edited in
                                    // this class.
                                    tempPassengerInfo.additionalTravelInformationRequest.IsAdditionalVerificationRequired = true;
                                    tempPassengerInfo.additionalTravelInformationRequest.IssueDate = this.VisaIssueDate;
                                    tempPassengerInfo.additionalTravelInformationRequest.VisaNumber = this.VisaNumber;
                                    tempPassengerInfo.additionalTravelInformationRequest.IssuePlace = this.VisaIssuePlace;
                                    tempPassengerInfo.additionalTravelInformationRequest.CountryCode = this.CurrentPassengerVisaCountryCode;
                                }

                                if (CurrentPassenger?.AdditionalVerificationProp != null)
                                {
                                    CurrentPassenger.AdditionalVerificationProp.IsAdditionalVerificationRequired = true;
                                    CurrentPassenger.AdditionalVerificationProp.IssueDate = this.VisaIssueDate;
                                    CurrentPassenger.AdditionalVerificationProp.VisaNumber = this.VisaNumber;
                                    CurrentPassenger.AdditionalVerificationProp.IssuePlace = this.VisaIssuePlace;
                                    CurrentPassenger.AdditionalVerificationProp.CountryCode = this.CurrentPassengerVisaCountryCode;

                                }
                            }
                            else if(tempPassengerInfo?.documentUpdateRQ != null)
                            {
                                // The model loses its visa section only when the matched request
                                // has a documentUpdateRQ. The request's own visa data is not
                                // touched in this branch.
                                CurrentPassenger.AdditionalVerificationProp = null;
                            }


                            if(tempPassengerInfo?.documentUpdateRQ?.documentsAddressRequest != null)
                            {
                                // Addresses are rebuilt from scratch, so stale entries from an
                                // earlier submit are never kept.
                                tempPassengerInfo.documentUpdateRQ.documentsAddressRequest.address = new List<Address>();
                            }

                            // With neither address required, the whole address section is removed
                            // after its list was emptied above.
                            if(!IsResidenceAddressRequired && !IsDestinationAddressRequired)
                            {
                                if(tempPassengerInfo?.documentUpdateRQ != null)
                                {

                                tempPassengerInfo.documentUpdateRQ.documentsAddressRequest = null;

                                }
                            }

                            if (IsResidenceAddressRequired)
                            {
                                if(tempPassengerInfo?.documentUpdateRQ?.documentsAddressRequest != null)
                                {
                                    // Type is "RESIDENCE". Country sends the selected object's
                                    // Value, and the model below stores the same Value.
                                    tempPassengerInfo.documentUpdateRQ.documentsAddressRequest.address.Add(new Address
                                    {
                                        Type = AddressType.Residence.ToString().ToUpper(),
                                        Street1 = ResidenceStreetAddress,
                                        PostalCode = ResidencePostalCode,
                                        City = ResidenceCity,
                                        StateProvince = ResidenceState,
                                        Country = ResidenceCountryObj?.Value,
                                    });
                                }


                                if (CurrentPassenger?.AddressInfoProp != null)
                                {
                                    CurrentPassenger.AddressInfoProp.ResidenceStreetAddress = ResidenceStreetAddress;
                                    CurrentPassenger.AddressInfoProp.ResidencePostalCode = ResidencePostalCode;
                                    CurrentPassenger.AddressInfoProp.ResidenceCity = ResidenceCity;
                                    CurrentPassenger.AddressInfoProp.ResidenceState = ResidenceState;
                                    CurrentPassenger.AddressInfoProp.ResidenceCountry = ResidenceCountryObj?.Value;
                                }
                            }

                            if (IsDestinationAddressRequired)
                            {

                                // This check also requires the address list, which is set just
                                // above whenever the section exists.
                                if(tempPassengerInfo?.documentUpdateRQ?.documentsAddressRequest?.address != null)
                                {
                                    // Added after any residence entry, so a request that needs
                                    // both holds the residence first and the destination second.
                                    tempPassengerInfo.documentUpdateRQ.documentsAddressRequest.address.Add(new Address
                                    {
                                        Type = AddressType.Destination.ToString().ToUpper(),
                                        Street1 = DestinationStreetAddress,
                                        PostalCode = DestinationPostalCode,
                                        City = DestinationCity,
                                        StateProvince = DestinationState,
                                        Country = DestinationCountryObj?.Value
                                    });
                                }

                                if (CurrentPassenger?.AddressInfoProp != null)
                                {
                                    CurrentPassenger.AddressInfoProp.DestinationStreetAddress = DestinationStreetAddress;
                                    CurrentPassenger.AddressInfoProp.DestinationPostalCode = DestinationPostalCode;
                                    CurrentPassenger.AddressInfoProp.DestinationCity = DestinationCity;
                                    CurrentPassenger.AddressInfoProp.DestinationState = DestinationState;
                                    CurrentPassenger.AddressInfoProp.DestinationCountry = DestinationCountryObj?.Value;
                                }
                            }


                            if (IsEmergencyContactRequired)
                            {

                                if(tempPassengerInfo?.documentUpdateRQ?.documentsEmergencyContactRequest?.emergencyContact != null)
                                {
                                    // One emergency contact is applied to all passengers. Name is
                                    // the last name followed directly by the first name, with no
                                    // separator.
                                    tempPassengerInfo.documentUpdateRQ.documentsEmergencyContactRequest.applyToAll = true;
                                    tempPassengerInfo.documentUpdateRQ.documentsEmergencyContactRequest.emergencyContact.Name = this.ContactLastName + this.ContactFirstName;
                                    tempPassengerInfo.documentUpdateRQ.documentsEmergencyContactRequest.emergencyContact.ContactDetails = this.ContactPhoneNumber;
                                    tempPassengerInfo.documentUpdateRQ.documentsEmergencyContactRequest.emergencyContact.Relationship = this.ContactRelationship;
                                    tempPassengerInfo.documentUpdateRQ.documentsEmergencyContactRequest.emergencyContact.CountryCode = this.ContactCountryObj?.Value;

                                }

                                // The model keeps the first and last names separately, unlike the
                                // combined name in the request.
                                if (CurrentPassenger?.EmergencyContactProp != null)
                                {
                                    CurrentPassenger.EmergencyContactProp.ContactFirstName = ContactFirstName;
                                    CurrentPassenger.EmergencyContactProp.ContactLastName = ContactLastName;
                                    CurrentPassenger.EmergencyContactProp.ContactPhoneNumber = ContactPhoneNumber;
                                    CurrentPassenger.EmergencyContactProp.ContactRelationship = ContactRelationship;
                                    CurrentPassenger.EmergencyContactProp.ContactCountry = ContactCountryObj?.Value;
                                }
                            }
                            else if(tempPassengerInfo?.documentUpdateRQ != null)
                            {
                                // Without an emergency contact requirement the section is removed
                                // from the request, and CurrentPassenger's contact section is left
                                // as it was.
                                tempPassengerInfo.documentUpdateRQ.documentsEmergencyContactRequest = null;
                            }
                        }

                        // Only reached when every step above succeeded. The listener receives the
                        // updated CurrentPassenger before the page closes.
                        CurrentPassenger.IsPassengerInfoEntered = true;
                        // These flags and the status text mark the passenger as completed.
                        CurrentPassenger.IsPassengerNotEntered = false;
                        CurrentPassenger.ProfileStatus = Resources.CompletedProfile;
                        // Written through the backing field. The color comes from the application
                        // resource named etColor.
                        currentPassenger.ProfileStatusColor = (Color)Application.Current.Resources["etColor"];
                        // The sender is this view model and the payload is the updated model.
                        // Subscribers listen on the "PassengerDetails" message name.
                        MessagingCenter.Send(this, "PassengerDetails", CurrentPassenger);
                        // The page closes only after the message has been sent.
                        await PageService.GetPageServiceInstance.OnPopAsync();

                    }
                    catch (Exception ex)
                    {
                        // Errors in the request update end up here. The profile is not marked
                        // complete and the page stays open.
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList);
                    }
                }
            }
            catch (Exception ex)
            {
                // Outer handler for anything thrown by the busy scope or the first validation.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, CheckInGlobalVariables.GetGlobalVariablesInstance.CheckInInfo.PassengerInformationList);

            }
        }

        /// <summary>
        /// Rebuilds one of the three date strings from its day, month and year pickers. It runs on
        /// every non-empty setter change, and the setters do not await it. The target string is
        /// cleared first, so it stays empty until all three parts are set and form a valid date. A
        /// RequiredIf rule then reports the field as missing.
        /// </summary>
        private async Task ValidateCustomDate(string fieldName)
        {
            string tempDate = String.Empty;
            bool isDateValid = false;


            // Matched by exact name. Any other fieldName leaves every date untouched.
            if (fieldName.Equals("BirthDate"))
            {
                // Cleared before validation, so a half-filled or invalid birth date never keeps
                // the previous value.
                BirthDate = String.Empty;
                // While a part is still empty, BirthDate stays cleared and no alert is shown.
                isDateValid = !string.IsNullOrEmpty(Year) && !string.IsNullOrEmpty(Month) && !string.IsNullOrEmpty(Day);

                if (isDateValid)
                {
                    // Awaiting here may show an alert, and the setter that started this call does
                    // not wait for it.
                    isDateValid = await IsValidDate(Day, Month, Year, Resources.DateOfBirth);

                    if (isDateValid)
                    {
                        // In this mode Day, Month and Year hold an Ethiopian date, where Month is
                        // a name from monthLists with a value of 1 to 13. That date is converted
                        // to Gregorian before it is stored. A failed conversion is swallowed and
                        // BirthDate stays empty.
                        if (Settings.Current.ShowDateTimeInEthiopianCalendar)
                        {
                            try
                            {
                                // Year and day go through Convert.ToInt16, which already succeeded
                                // for the same strings inside IsValidDate above.
                                short tempYear = Convert.ToInt16(Year);
                                int tempDay = Convert.ToInt16(Day);
                                // A month name not in monthLists gives null here. Reading its
                                // Value below then throws into the empty catch.
                                var tempMonth = monthLists.Where(i => i.MonthName == Month).FirstOrDefault();
                                var et = new EthiopianDate(tempYear, tempMonth.Value, tempDay);
                                DateTime dt = et.ToGregorianDate();
                                // Formatted with the yyyy-MM-dd pattern and Resources.Culture.
                                BirthDate = dt.ToString("yyyy-MM-dd", Resources.Culture);
                            }
                            catch(Exception)
                            {

                            }

                        }
                        else
                        {
                            // Gregorian path: GetDate returns null on a bad month name or parse
                            // failure. In that case BirthDate stays empty.
                            tempDate = GetDate(Day, Month, Year);
                            if (!String.IsNullOrEmpty(tempDate))
                            {
                                BirthDate = tempDate;
                            }

                        }
                    }



                }

            }
            else if (fieldName.Equals("ExpiryDate"))
            {
                // Expiry and visa issue dates are always Gregorian, even when the Ethiopian
                // calendar setting is on.
                ExpiryDate = String.Empty;
                // Same three steps as the birth date: clear the string, check that every part is
                // present, then validate and format.
                isDateValid = !string.IsNullOrEmpty(ExpiryYear) && !string.IsNullOrEmpty(ExpiryMonth) && !string.IsNullOrEmpty(ExpiryDay);


                if (isDateValid)
                {
                    isDateValid = await IsValidDate(ExpiryDay, ExpiryMonth, ExpiryYear, Resources.ExpiryDate);

                    if (isDateValid)
                    {
                        // GetDate formats with the invariant culture, giving yyyy-MM-dd.
                        tempDate = GetDate(ExpiryDay, ExpiryMonth, ExpiryYear);
                        if (!String.IsNullOrEmpty(tempDate))
                        {
                            ExpiryDate = tempDate;
                        }
                    }
                }
            }
            else if (fieldName.Equals("VisaIssueDate"))
            {
                // The visa path runs like the expiry path, with Resources.IssueDate naming the
                // field in alerts.
                VisaIssueDate = String.Empty;
                isDateValid = !string.IsNullOrEmpty(VisaIssueYear) && !string.IsNullOrEmpty(VisaIssueMonth) && !string.IsNullOrEmpty(VisaIssueDay);


                if (isDateValid)
                {
                    isDateValid = await IsValidDate(VisaIssueDay, VisaIssueMonth, VisaIssueYear, Resources.IssueDate);

                    if (isDateValid)
                    {
                        tempDate = GetDate(VisaIssueDay, VisaIssueMonth, VisaIssueYear);
                        if (!String.IsNullOrEmpty(tempDate))
                        {
                            VisaIssueDate = tempDate;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Turns a day, a localized month name and a year into yyyy-MM-dd. The month name is looked
        /// up in MonthListsEN by MonthName, so it must match the resource string exactly. Example:
        /// "5", "March" and "2030" become "05/03/2030", which parses to "2030-03-05". Returns null
        /// if anything throws.
        /// </summary>
        private string GetDate(string dd, string mmm, string yyyy)
        {
            try
            {
                DateTime selectedDate = default(DateTime);

                // m is null when mmm matches no MonthName. The exact parse below then fails and
                // the method returns null.
                var m = MonthListsEN.Where(i => i.MonthName == mmm)?.FirstOrDefault()?.Value.ToString();

                // A one-digit day such as "5" becomes "05" for the dd pattern.
                if (!String.IsNullOrEmpty(dd) && dd.Length == 1)
                    dd = "0" + dd;

                // The month number is zero-padded so that the "dd/MM/yyyy" exact parse accepts it.
                // Months 10 to 12 are already two digits.
                if (!String.IsNullOrEmpty(m) && m.Length == 1)
                    m = "0" + m;


                // ParseExact also rejects impossible dates. Day 31 with the April name gives
                // "31/04/" plus the year, which throws, and the catch returns null.
                selectedDate = DateTime.ParseExact(String.Format("{0}/{1}/{2}", dd, m, yyyy), "dd/MM/yyyy", CultureInfo.InvariantCulture);

                return selectedDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                // The error is logged and null is returned. ValidateCustomDate then leaves its
                // date string empty.
                Utility.ErrorLog(ex, "GetDate()");
                return null;
            }
        }

        /// <summary>
        /// Checks that the parts form a real date, and shows an alert naming fieldName when they do
        /// not. For a birth date in Ethiopian mode, only a successful conversion is tested.
        /// Convert.ToInt16 throws if a year or day is not a number in the Int16 range, and that
        /// exception reaches the caller.
        /// </summary>
        private async Task<bool> IsValidDate(string dd, string mmm, string yyyy, string fieldName)
        {
            // For example "40000" throws an overflow error and "abc" a format error, before any
            // alert can be shown.
            int yyyyParsed = Convert.ToInt16(yyyy);
            int ddParsed = Convert.ToInt16(dd);

            if (Settings.Current.ShowDateTimeInEthiopianCalendar)
            {
                // fieldName is compared with the localized caption, the same string
                // ValidateCustomDate passes for the birth date.
                if (fieldName == Resources.DateOfBirth)
                {
                    try
                    {
                        // This reads the Month property, not mmm, so it only holds for the birth
                        // date. The fieldName check above makes sure no other date reaches this
                        // branch.
                        var tempMonth = monthLists.Where(i => i.MonthName == Month).FirstOrDefault();
                        // tempMonth is null for an unknown month name. Reading its Value then
                        // throws into the catch, which returns false without an alert.
                        var et = new EthiopianDate(yyyyParsed, tempMonth.Value, ddParsed);
                        DateTime dt = et.ToGregorianDate();
                        return true;
                    }
                    catch(Exception)
                    {
                        return false;
                    }

                }
            }


            // Gregorian path. It is also used for expiry and visa dates when the Ethiopian setting
            // is on.
            int selectedMonth = 0;

            var tempSelectedMonth = MonthListsEN.Where(i => i.MonthName == mmm)?.FirstOrDefault()?.Value;

            if (tempSelectedMonth.HasValue)
                selectedMonth = tempSelectedMonth.Value;

            // selectedMonth stays 0 when the name is not in MonthListsEN, so an unknown month
            // lands here.
            if (selectedMonth < 1 || selectedMonth > 12)
            {
                // The message joins the invalid-month text and the field caption with a slash. The
                // method returns false after the alert call completes.
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, string.Format("{0}/{1}", Resources.InvalidMonth, fieldName), Resources.Ok.ToUpper(), null);
                return false;
            }

            // Day must lie between 1 and the month's length, leap years included. Example: 29 is
            // accepted for February 2024 but rejected for February 2023.
            if (ddParsed > 0 && ddParsed <= DateTime.DaysInMonth(yyyyParsed, selectedMonth))
            {
                // Reached for days from 1 up to the month length. DaysInMonth itself throws for a
                // year outside 1 to 9999, such as 0 or a negative Int16, and that exception
                // reaches the caller.
                return true;
            }
            else
            {
                // Covers day 0, negative days and days past the month end, for example 31 in a
                // 30-day month.
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, string.Format("{0}/{1}", Resources.InvalidDay, fieldName), Resources.Ok.ToUpper(), null);

                return false;
            }
        }

        #endregion

        #region Models
        /// <summary>
        /// Selected list entries. Submit writes their Value to the request and the model, while the
        /// string properties bound to the form show the Name.
        /// </summary>
        public Nationality NationalityObj { get; set; }
        public Country IssuingCountryObj { get; set; }
        public DocumentType DocumentTypeObj { get; set; }
        public Country ContactCountryObj { get; set; }
        public Country ResidenceCountryObj { get; set; }
        public Country DestinationCountryObj { get; set; }

        public PassengerDetailsModel CurrentPassengerDetails { get; set; }

        #endregion

        #region Lists
        /// <summary>
        /// Null until PrepareViewModel fills them. DocumentTypeList is rebuilt on each call, and
        /// the other two are replaced only by a non-empty response.
        /// </summary>
        public List<Nationality> NationalityList { get; set; }
        public List<Country> CountryList { get; set; }
        public List<DocumentType> DocumentTypeList { get; set; }

        #endregion

        /// <summary>
        /// Birth-date picker bounds, set in the constructor and narrowed by PrepareViewModel for
        /// children and infants.
        /// </summary>
        private DateTime minimumBirthDate;
        public DateTime MinimumBirthDate
        {
            get { return minimumBirthDate; }
            set { SetPropertyChanged(ref minimumBirthDate, value); }
        }

        private DateTime maximumBirthDate;
        public DateTime MaximumBirthDate
        {
            get { return maximumBirthDate; }
            set { SetPropertyChanged(ref maximumBirthDate, value); }
        }


        /// <summary>
        /// Expiry bounds run from the moment the view model was created up to five years later.
        /// </summary>
        private DateTime minimumExpiryDate;
        public DateTime MinimumExpiryDate
        {
            get { return minimumExpiryDate; }
            set { SetPropertyChanged(ref minimumExpiryDate, value); }
        }

        private DateTime maximumExpiryDate;
        public DateTime MaximumExpiryDate
        {
            get { return maximumExpiryDate; }
            set { SetPropertyChanged(ref maximumExpiryDate, value); }
        }

        /// <summary>
        /// Departure of the first itinerary flight, set in PrepareViewModel. It stays
        /// DateTime.MinValue if that method fails before reaching it, and then the six-month rule
        /// is skipped on submit.
        /// </summary>
        private DateTime TravelCommencmentDate;

        /// <summary>
        /// Set only from parsed stored strings in PrepareViewModel. The picker parts and
        /// ValidateCustomDate never update it, so it can differ from BirthDate after editing.
        /// </summary>
        private DateTime birthDateTime;
        public DateTime BirthDateTime
        {
            get { return birthDateTime; }
            set { SetPropertyChanged(ref birthDateTime, value); }
        }

        /// <summary>
        /// Set from the stored expiry in PrepareViewModel and re-parsed from ExpiryDate at submit.
        /// The re-parsed value is the one the six-month rule uses.
        /// </summary>
        private DateTime expiryDateTime;
        public DateTime ExpiryDateTime
        {
            get { return expiryDateTime; }
            set { SetPropertyChanged(ref expiryDateTime, value); }
        }

        /// <summary>
        /// Set only when PrepareViewModel parses the stored visa issue date. Year 1 means no parsed
        /// date.
        /// </summary>
        private DateTime visaIssueDateTime;
        public DateTime VisaIssueDateTime
        {
            get { return visaIssueDateTime; }
            set { SetPropertyChanged(ref visaIssueDateTime, value); }
        }

        /// <summary>
        /// Visa issue bounds run from 40 years before creation up to the moment of creation.
        /// </summary>
        private DateTime minimumVisaIssueDate;
        public DateTime MinimumVisaIssueDate
        {
            get { return minimumVisaIssueDate; }
            set { SetPropertyChanged(ref minimumVisaIssueDate, value); }
        }

        private DateTime maximumVisaIssueDate;
        public DateTime MaximumVisaIssueDate
        {
            get { return maximumVisaIssueDate; }
            set { SetPropertyChanged(ref maximumVisaIssueDate, value); }
        }

        /// <summary>
        /// Holds the Name of the selected document type. RequiredIf makes it mandatory when
        /// passport info is required.
        /// </summary>
        [RequiredIf("IsPassportInfoRequired", Operator.EqualTo, true, "DocumentTypeIsRequired")]
        [Display(Name = "DocumentType", ResourceType = typeof(Resources))]
        public string DocumentType
        {
            get { return documentType; }
            set
            {
                SetPropertyChanged(ref documentType, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// MinimumLength 0 leaves emptiness to RequiredIf. A value of 14 characters passes, and one
        /// of 15 fails with the StringLengthMustBe14 message.
        /// </summary>
        [RequiredIf("IsPassportInfoRequired", Operator.EqualTo, true, "DocumentNumberIsRequired")]
        [Display(Name = "DocumentNumber", ResourceType = typeof(Resources))]
        [StringLength(14, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe14")]
        public string DocumentNumber
        {
            get { return documentNumber; }
            set
            {
                SetPropertyChanged(ref documentNumber, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Display name of the issuing country. IssuingCountryObj's Value is what submit sends.
        /// </summary>
        [RequiredIf("IsPassportInfoRequired", Operator.EqualTo, true, "IssuingCountryIsRequired")]
        [Display(Name = "IssuingCountry", ResourceType = typeof(Resources))]
        public string IssuingCountry
        {
            get { return issuingCountry; }
            set
            {
                SetPropertyChanged(ref issuingCountry, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Display name of the nationality. NationalityObj supplies the Value sent on submit.
        /// </summary>
        [RequiredIf("IsPassportInfoRequired", Operator.EqualTo, true, "NationalityIsRequired")]
        [Display(Name = "Nationality", ResourceType = typeof(Resources))]
        public string Nationality
        {
            get { return nationality; }
            set
            {
                SetPropertyChanged(ref nationality, value);
                ValidateProperty(value);
            }
        }

        /// <summary>
        /// Plain auto-properties without change notification. PassengerType holds "Adult" or
        /// "Child" after ReassignPassengerType, or the raw WeightCategoryProp value copied in
        /// PrepareViewModel.
        /// </summary>
        public string PassengerType { get; set; }
        public WeightCategory WeightCategory { get; set; }

        /// <summary>
        /// Switches the RequiredIf rules on VisaIssueDate, VisaNumber and VisaIssuePlace. On submit
        /// it decides whether the visa request is filled.
        /// </summary>
        public bool IsAdditionalVerificationRequired
        {
            get { return isAdditionalVerificationRequired; }
            set { SetPropertyChanged(ref isAdditionalVerificationRequired, value); }
        }
        /// <summary>
        /// Set from AdditionalVerificationProp in PrepareViewModel and sent back unchanged on
        /// submit.
        /// </summary>
        private string CurrentPassengerVisaCountryCode { get; set; }
        private string visaIssuePlace;
        private string visaNumber;

        /// <summary>
        /// Switches the passport RequiredIf rules and the gender requirement on submit.
        /// </summary>
        public bool IsPassportInfoRequired
        {
            get { return isPassportInfoRequired; }
            set { SetPropertyChanged(ref isPassportInfoRequired, value); }
        }

        /// <summary>
        /// When true, ReassignGender re-applies the passenger type and submit writes the category
        /// and type. When false, submit may keep or remove the category section.
        /// </summary>
        public bool IsWeightCategoryRequired
        {
            get { return isWeightCategoryRequired; }
            set { SetPropertyChanged(ref isWeightCategoryRequired, value); }
        }

        #region Primitive Models

        /// <summary>
        /// Backing fields for the toggle styles and section flags. Their properties below raise
        /// change notifications.
        /// </summary>
        private string nationality;
        private string maleToggleButtonFontAttribute;
        private Color maleToggleButtonTextColor;

        private string femaleToggleButtonFontAttribute;
        private Color femaleToggleButtonTextColor;

        private bool isWeightCategoryRequired = false;
        private bool isAdditionalVerificationRequired;

        private Color adultToggleButtonBackgroundColor;
        private Color childToggleButtonBackgroundColor;


        #endregion

        #region Primitive toggle button properties

        /// <summary>
        /// Gender toggle style properties. The constructor and ReassignGender set all four for both
        /// toggles together, switching between the selected and unselected look.
        /// </summary>
        public string MaleToggleButtonFontAttribute
        {
            get { return maleToggleButtonFontAttribute; }
            set { SetPropertyChanged(ref maleToggleButtonFontAttribute, value); }
        }
        public Color MaleToggleButtonTextColor
        {
            get { return maleToggleButtonTextColor; }
            set { SetPropertyChanged(ref maleToggleButtonTextColor, value); }
        }
        private Color _maleToggleButtonBackgroundColor;
        public Color MaleToggleButtonBackgroundColor
        {
            get { return _maleToggleButtonBackgroundColor; }
            set { SetPropertyChanged(ref _maleToggleButtonBackgroundColor, value); }
        }
        public double MaleToggleButtonFontSize
        {
            get { return _maleToggleButtonFontSize; }
            set { SetPropertyChanged(ref _maleToggleButtonFontSize, value); }
        }

        public string FemaleToggleButtonFontAttribute
        {
            get { return femaleToggleButtonFontAttribute; }
            set { SetPropertyChanged(ref femaleToggleButtonFontAttribute, value); }
        }

        public Color FemaleToggleButtonTextColor
        {
            get { return femaleToggleButtonTextColor; }
            set { SetPropertyChanged(ref femaleToggleButtonTextColor, value); }
        }

        private Color _femaleToggleButtonBackgroundColor;

        public Color FemaleToggleButtonBackgroundColor
        {
            get { return _femaleToggleButtonBackgroundColor; }
            set { SetPropertyChanged(ref _femaleToggleButtonBackgroundColor, value); }
        }

        public double FemaleToggleButtonFontSize
        {
            get { return _femaleToggleButtonFontSize; }
            set { SetPropertyChanged(ref _femaleToggleButtonFontSize, value); }
        }


        #endregion

        #region Passenger type toggle button properties

        /// <summary>
        /// Passenger type toggle styles, set in groups of four by ReassignPassengerType with the
        /// same selected and unselected look as the gender toggles. Unlike the gender toggles, the
        /// constructor does not set these, so they hold default values until ReassignPassengerType
        /// runs.
        /// </summary>
        public Color AdultToggleButtonBackgroundColor
        {
            get { return adultToggleButtonBackgroundColor; }
            set { SetPropertyChanged(ref adultToggleButtonBackgroundColor, value); }
        }

        public Color ChildToggleButtonBackgroundColor
        {
            get { return childToggleButtonBackgroundColor; }
            set { SetPropertyChanged(ref childToggleButtonBackgroundColor, value); }
        }

        private double _adultToggleButtonFontSize;
        public double AdultToggleButtonFontSize
        {
            get { return _adultToggleButtonFontSize; }
            set { SetPropertyChanged(ref _adultToggleButtonFontSize, value); }
        }

        private Color _adultToggleButtonTextColor;
        public Color AdultToggleButtonTextColor
        {
            get { return _adultToggleButtonTextColor; }
            set { SetPropertyChanged(ref _adultToggleButtonTextColor, value); }
        }

        private string _adultToggleButtonFontAttribute;
        public string AdultToggleButtonFontAttribute
        {
            get { return _adultToggleButtonFontAttribute; }
            set { SetPropertyChanged(ref _adultToggleButtonFontAttribute, value); }
        }
        private double _childToggleButtonFontSize;
        public double ChildToggleButtonFontSize
        {
            get { return _childToggleButtonFontSize; }
            set { SetPropertyChanged(ref _childToggleButtonFontSize, value); }
        }

        private Color _childToggleButtonTextColor;
        public Color ChildToggleButtonTextColor
        {
            get { return _childToggleButtonTextColor; }
            set { SetPropertyChanged(ref _childToggleButtonTextColor, value); }
        }

        private string _childToggleButtonFontAttribute;
        public string ChildToggleButtonFontAttribute
        {
            get { return _childToggleButtonFontAttribute; }
            set { SetPropertyChanged(ref _childToggleButtonFontAttribute, value); }
        }


        #endregion

        #region Address Information

        /// <summary>
        /// Each flag switches the RequiredIf rules of its five address fields and decides whether
        /// submit adds that address.
        /// </summary>
        public bool IsResidenceAddressRequired
        {
            get { return isResidenceAddressRequired; }
            set { SetPropertyChanged(ref isResidenceAddressRequired, value); }
        }

        public bool IsDestinationAddressRequired
        {
            get { return isDestinationAddressRequired; }
            set { SetPropertyChanged(ref isDestinationAddressRequired, value); }
        }


        private bool isResidenceAddressRequired;
        private bool isDestinationAddressRequired;
        private string residencePostalCode;
        private string residenceStreetAddress;
        private string residenceState;
        private string residenceCity;
        private string residenceCountry;

        private string destinationPostalCode;
        private string destinationStreetAddress;
        private string destinationState;
        private string destinationCity;
        private string destinationCountry;

        /// <summary>
        /// Letters, digits and hyphens, up to 10 characters. "AB-123" passes, while "AB 123" fails
        /// because spaces are not in the pattern.
        /// </summary>
        [RequiredIf("IsResidenceAddressRequired", Operator.EqualTo, true, "PostalCodeIsRequired")]
        [Display(Name = "PostalCode", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[0-9A-Za-z\-]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidPostalCode")]
        [StringLength(10, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe10")]
        public string ResidencePostalCode
        {
            get { return residencePostalCode; }
            set { SetPropertyChanged(ref residencePostalCode, value); ValidateProperty(value); }
        }

        /// <summary>
        /// Letters, digits, hyphens and whitespace, up to 30 characters. Punctuation such as a
        /// comma or period fails the pattern.
        /// </summary>
        [RequiredIf("IsResidenceAddressRequired", Operator.EqualTo, true, "StreetAddressIsRequired")]
        [Display(Name = "StreetAddress", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[0-9a-zA-Z\-\s]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidStreetAddressCode")]
        [StringLength(30, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe30")]
        public string ResidenceStreetAddress
        {
            get { return residenceStreetAddress; }
            set { SetPropertyChanged(ref residenceStreetAddress, value); ValidateProperty(value); }
        }

        /// <summary>
        /// Letters, hyphens and whitespace, 2 to 30 characters. Any digit fails the pattern, and a
        /// one-letter city fails the length rule.
        /// </summary>
        [RequiredIf("IsResidenceAddressRequired", Operator.EqualTo, true, "CityIsRequired")]
        [RegularExpression(@"^[a-zA-Z\-\s]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidCity")]
        [Display(Name = "City", ResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBeBetween2And30")]
        public string ResidenceCity
        {
            get { return residenceCity; }
            set { SetPropertyChanged(ref residenceCity, value); ValidateProperty(value); }
        }

        /// <summary>
        /// Same characters as the city, but with no minimum length.
        /// </summary>
        [RequiredIf("IsResidenceAddressRequired", Operator.EqualTo, true, "StateIsRequired")]
        [Display(Name = "State", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[a-zA-Z\-\s]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidState")]
        [StringLength(30, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe30")]
        public string ResidenceState
        {
            get { return residenceState; }
            set { SetPropertyChanged(ref residenceState, value); ValidateProperty(value); }
        }

        /// <summary>
        /// Holds the country Name for display, and submit sends ResidenceCountryObj's Value. No
        /// length or pattern rule applies.
        /// </summary>
        [RequiredIf("IsResidenceAddressRequired", Operator.EqualTo, true, "CountryIsRequired")]
        [Display(Name = "Country", ResourceType = typeof(Resources))]
        public string ResidenceCountry
        {
            get { return residenceCountry; }
            set { SetPropertyChanged(ref residenceCountry, value); ValidateProperty(value); }
        }

        /// <summary>
        /// The destination fields repeat the residence rules and messages, switched by
        /// IsDestinationAddressRequired.
        /// </summary>
        [RequiredIf("IsDestinationAddressRequired", Operator.EqualTo, true, "PostalCodeIsRequired")]
        [Display(Name = "PostalCode", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[0-9A-Za-z\-]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidPostalCode")]
        [StringLength(10, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe10")]
        public string DestinationPostalCode
        {
            get { return destinationPostalCode; }
            set { SetPropertyChanged(ref destinationPostalCode, value); ValidateProperty(value); }
        }

        [RequiredIf("IsDestinationAddressRequired", Operator.EqualTo, true, "StreetAddressIsRequired")]
        [Display(Name = "StreetAddress", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[0-9a-zA-Z\-\s]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidStreetAddressCode")]
        [StringLength(30, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe30")]
        public string DestinationStreetAddress
        {
            get { return destinationStreetAddress; }
            set { SetPropertyChanged(ref destinationStreetAddress, value); ValidateProperty(value); }
        }

        [RequiredIf("IsDestinationAddressRequired", Operator.EqualTo, true, "CityIsRequired")]
        [Display(Name = "City", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[a-zA-Z\-\s]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidCity")]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBeBetween2And30")]
        public string DestinationCity
        {
            get { return destinationCity; }
            set { SetPropertyChanged(ref destinationCity, value); ValidateProperty(value); }
        }

        [RequiredIf("IsDestinationAddressRequired", Operator.EqualTo, true, "StateIsRequired")]
        [Display(Name = "State", ResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe30")]
        [RegularExpression(@"^[a-zA-Z\-\s]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidState")]
        public string DestinationState
        {
            get { return destinationState; }
            set { SetPropertyChanged(ref destinationState, value); ValidateProperty(value); }
        }


        [RequiredIf("IsDestinationAddressRequired", Operator.EqualTo, true, "CountryIsRequired")]
        [Display(Name = "Country", ResourceType = typeof(Resources))]
        public string DestinationCountry
        {
            get { return destinationCountry; }
            set { SetPropertyChanged(ref destinationCountry, value); ValidateProperty(value); }
        }

        #endregion

        #region Additional Verification
        /// <summary>
        /// Combined yyyy-MM-dd visa issue date, rebuilt from the visa picker parts. Its RequiredIf
        /// message key is IssueDate.
        /// </summary>
        [Display(Name = "IssueDate", ResourceType = typeof(Resources))]
        [RequiredIf("IsAdditionalVerificationRequired", Operator.EqualTo, true, "IssueDate")]
        public string VisaIssueDate
        {
            get { return visaIssueDate; }
            set { SetPropertyChanged(ref visaIssueDate, value); ValidateProperty(value); }
        }

        /// <summary>
        /// No format or length rule, only the requirement when additional verification is needed.
        /// </summary>
        [Display(Name = "VisaNumber", ResourceType = typeof(Resources))]
        [RequiredIf("IsAdditionalVerificationRequired", Operator.EqualTo, true, "VisaNumber")]
        public string VisaNumber
        {
            get { return visaNumber; }
            set { SetPropertyChanged(ref visaNumber, value); ValidateProperty(value); }
        }

        /// <summary>
        /// Same pattern as the name fields, starting with a letter, but with no length limit.
        /// </summary>
        [Display(Name = "VisaIssuePlace", ResourceType = typeof(Resources))]
        [RequiredIf("IsAdditionalVerificationRequired", Operator.EqualTo, true, "VisaIssuePlace")]
        [RegularExpression(@"^[A-Za-z][A-Za-z\-\s\']*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ValueMustContainOnlyLetters")]
        public string VisaIssuePlace
        {
            get { return visaIssuePlace; }
            set { SetPropertyChanged(ref visaIssuePlace, value); ValidateProperty(value); }
        }
        #endregion

        #region Emergency Contact

        private bool isEmergencyContactRequired;
        private string contactFirstName;
        private string contactLastName;
        private string contactRelationship;
        private string contactPhoneNumber;
        private string contactCountry;

        /// <summary>
        /// Switches the RequiredIf rules on the five contact fields and decides whether submit
        /// fills or removes the emergency contact request.
        /// </summary>
        public bool IsEmergencyContactRequired
        {
            get { return isEmergencyContactRequired; }
            set { SetPropertyChanged(ref isEmergencyContactRequired, value); }
        }

        /// <summary>
        /// Same pattern as FirstName, 2 to 30 characters, with the shared length message.
        /// </summary>
        [RequiredIf("IsEmergencyContactRequired", Operator.EqualTo, true, "FirstNameIsRequired")]
        [Display(Name = "FirstName", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[A-Za-z][A-Za-z\-\s\']*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "FirstNameMustContainAlphanumericCharacters")]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBeBetween2And30")]
        public string ContactFirstName
        {
            get { return contactFirstName; }
            set { SetPropertyChanged(ref contactFirstName, value); ValidateProperty(value); }
        }

        [RequiredIf("IsEmergencyContactRequired", Operator.EqualTo, true, "LastNameIsRequired")]
        [Display(Name = "LastName", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[A-Za-z][A-Za-z\-\s\']*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "LastNameMustContainAlphanumericCharacters")]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBeBetween2And30")]
        public string ContactLastName
        {
            get { return contactLastName; }
            set { SetPropertyChanged(ref contactLastName, value); ValidateProperty(value); }
        }

        /// <summary>
        /// Letters, hyphens and whitespace only, 2 to 30 characters. Apostrophes are rejected here,
        /// unlike in the name fields.
        /// </summary>
        [RequiredIf("IsEmergencyContactRequired", Operator.EqualTo, true, "RelationshipIsRequired")]
        [Display(Name = "Relationship", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[a-zA-Z\-\s]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "InvalidContactRelationship")]
        [StringLength(30, MinimumLength = 2, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBeBetween2And30")]
        public string ContactRelationship
        {
            get { return contactRelationship; }
            set { SetPropertyChanged(ref contactRelationship, value); ValidateProperty(value); }
        }

        /// <summary>
        /// Digits only, up to 32 characters. A leading + or spaces are rejected.
        /// </summary>
        [RequiredIf("IsEmergencyContactRequired", Operator.EqualTo, true, "PhoneNumberIsRequired")]
        [Display(Name = "PhoneNumber", ResourceType = typeof(Resources))]
        [RegularExpression(@"^[0-9]*$", ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "PhoneNumbersMustBeNumericOnly")]
        [StringLength(32, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe32")]
        public string ContactPhoneNumber
        {
            get { return contactPhoneNumber; }
            set { SetPropertyChanged(ref contactPhoneNumber, value); ValidateProperty(value); }
        }

        /// <summary>
        /// Holds the selected country Name, up to 30 characters. Submit sends ContactCountryObj's
        /// Value as CountryCode.
        /// </summary>
        [RequiredIf("IsEmergencyContactRequired", Operator.EqualTo, true, "CountryIsRequired")]
        [Display(Name = "Country", ResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 0, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "StringLengthMustBe30")]
        public string ContactCountry
        {
            get { return contactCountry; }
            set { SetPropertyChanged(ref contactCountry, value); ValidateProperty(value); }
        }
        #endregion
    }
}
