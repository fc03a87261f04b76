/*
 * Drives a form that recovers a member's membership ID from first name, surname, email and a date
 * of birth picked as separate day, month-name and year parts. Setting any non-empty date part
 * re-checks the whole date. On success it stores a DateTime in SelectedDate and a dd-MM-yyyy
 * string in BirthDate. When the parts are incomplete or out of range, it clears BirthDate. The
 * submit command validates the fields and sends the trimmed names, email and SelectedDate to the
 * reset service. It then shows the returned ID, broadcasts it under "MemberId" and closes the
 * page.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Fusillade;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class MembershipResetViewModel:BaseViewModel
    {
        private ISelroRiaService _iSelroRiaService;
        /// <summary>
        /// Text behind the bound fields; birthdate is filled by ValidateCustomDate with the
        /// dd-MM-yyyy string built from the day, month and year parts.
        /// </summary>
        private string firstname, surname,birthdate;
        /// <summary>
        /// Parsed birth date that goes into the request. GetDate sets it only on a successful
        /// parse, so after a failed parse it keeps its previous value, which starts as
        /// default(DateTime).
        /// </summary>
        private DateTime _birthdate;
        private string emailMembership;
        private ResetType resetType;
        /// <summary>
        /// Day and year are numeric text, and month is a full month name in Resources.Culture,
        /// because GetDate and IsValidDate parse them that way.
        /// </summary>
        private string day, month, year; 
        private bool isPlatformiOS, isPlatformAndroid;



        /// <summary>
        /// The constructor sets MembershipID, and submit only proceeds in that mode.
        /// </summary>
        public ResetType ResetType
        {
            get
            {
                return resetType;
            }
            set
            {
                SetPropertyChanged(ref resetType, value);
            }
        }
        [Email]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "Email_Star", ResourceType = typeof(Resources))]
        public string EmailOnMembership
        {
            get
            {
                return emailMembership;
            }
            set
            {
                emailMembership = value;
                // The change is raised and then the value is validated; validation is passed the
                // value explicitly.
                SetPropertyChanged("EmailOnMembership");
                ValidateProperty(value, "EmailOnMembership");

            }
        }
        [Required(ErrorMessageResourceName = "FirstNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "FirstName_Star", ResourceType = typeof(Resources))]
        public string FirstName 
        { 
            get
            { return firstname;
            }
            set
            {
                // Validation runs on the incoming value before it is stored.
                ValidateProperty(value, "FirstName");
                SetPropertyChanged(ref firstname, value);

            }
        }
        [Required(ErrorMessageResourceName = "SurNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "SurName_Star", ResourceType = typeof(Resources))]
        public string SurName 
        { get
            {
                return surname;
            }
            set
            {
                surname = value;
                SetPropertyChanged("SurName");
                ValidateProperty(value, "SurName");

            } }

        public bool IsPlatformiOS
        {
            get
            {
                return isPlatformiOS;
            }
            set
            {
                SetPropertyChanged(ref isPlatformiOS, value);
            }
        }
        public bool IsPlatformAndroid
        {
            get
            {
                return isPlatformAndroid;
            }
            set
            {
                SetPropertyChanged(ref isPlatformAndroid, value);
            }
        }
        

        [Display(Name = "Day", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "DayIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Day
        {
            get { return day; }
            set
            {
                SetPropertyChanged(ref day, value);
                // The date check runs only when a non-empty part is set, so clearing a part leaves
                // BirthDate as it was. The same holds for Month and Year.
                if (!string.IsNullOrEmpty(day))
                {
                    // The returned task is not awaited, so any alert from IsValidDate appears
                    // after the setter has returned.
                    ValidateCustomDate();
                }
            }
        }

        [Display(Name = "Month", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "MonthIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Month
        {
            get { return month; }
            set
            {
                SetPropertyChanged(ref month, value);
                if (!string.IsNullOrEmpty(month))
                {
                    ValidateCustomDate();
                }
            }
        }

        [Display(Name = "Year", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "YearIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string Year
        {
            get { return year; }
            set
            {
                SetPropertyChanged(ref year, value);
                if (!string.IsNullOrEmpty(year))
                {
                    ValidateCustomDate();
                }
            }
        }

        [Display(Name = "DateOfBirth", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BirthDateIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string BirthDate
        {
            get
            { return birthdate; }
           set
            {
                SetPropertyChanged(ref birthdate, value);
                // Validation runs on every assignment, including the empty string from
                // ValidateCustomDate, so a rejected date surfaces as the BirthDateIsRequired
                // error.
                ValidateProperty(value, "BirthDate");

            }
        }
        public DateTime SelectedDate
        {
            get
            {
                return _birthdate;
            }
            set
            {
                SetPropertyChanged(ref _birthdate, value);
            }
        }

        private async Task ValidateCustomDate()
        {
            string validateDate = string.Empty;
            // The date counts only when all three parts are filled in.
            bool hasYear = (!string.IsNullOrEmpty(Year) && !string.IsNullOrEmpty(Month) && !string.IsNullOrEmpty(Day));
            if (hasYear)
                hasYear = await IsValidDate(Day, Month, Year, Resources.DateOfBirth);
            if (hasYear)
            {
                validateDate = GetDate(Day, Month, Year);
                // GetDate returns null when parsing fails, and in that case BirthDate keeps its
                // earlier value.
                if (!string.IsNullOrEmpty(validateDate))
                {
                    BirthDate = validateDate;
                }
            }
            else
            {
                // Reached for incomplete parts or a date that IsValidDate rejected.
                BirthDate = string.Empty;
            }
        }

        private string GetDate(string dd, string mmm, string yyyy)
        {
            DateTime validityDATE;
            validityDATE = new DateTime();
            try
            {
                // The month name is turned into its number, for example "March" becomes 3 and then
                // "03" after padding.
                var month = DateTime.ParseExact(mmm, "MMMM", Resources.Culture).Month.ToString();
                if (!string.IsNullOrEmpty(dd) && dd.Length == 1)
                    dd = "0" + dd;
                if (!string.IsNullOrEmpty(month) && (month.Length == 1))
                    month = "0" + month;
                // For example, day "7", month "March" and year "1990" become "07/03/1990", which
                // is parsed as 7 March 1990.
                validityDATE = DateTime.ParseExact(string.Format("{0}/{1}/{2}", dd, month, yyyy), "dd'/'MM'/'yyyy", Resources.Culture);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "GetDate()");
                // SelectedDate is left unchanged on failure.
                return null;
            }
            SelectedDate = validityDATE;
            // The invariant culture keeps the output fixed as dd-MM-yyyy digits with dashes, for
            // example "07-03-1990".
            return validityDATE.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture);


        }

        private async Task<bool> IsValidDate(string dd, string mmm, string yyyy, string fieldName)
        {
            // Non-numeric text makes Convert.ToInt16 throw, and an unknown month name makes
            // ParseExact throw; neither is caught here.
            var year = Convert.ToInt16(yyyy);
            var day = Convert.ToInt16(dd);
            var month = DateTime.ParseExact(mmm, "MMMM", Resources.Culture).Month;
            if (month < 1 || month > 12)
            {
                // The alert text is the InvalidMonth resource joined to the field name with a
                // slash.
                await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, string.Format("{0}/{1}", Resources.InvalidMonth, fieldName), Resources.Ok.ToUpper(), null);
                return false;
            }
                
            // The day must fit the actual month length. For example, 29 with February 2001 fails
            // because DaysInMonth returns 28, while 2000 allows it.
            if (day > 0 && day <= DateTime.DaysInMonth(year, month))
                return true;

            await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.ErrorHasOccured, string.Format("{0}/{1}", Resources.InvalidDay, fieldName), Resources.Ok.ToUpper(), null);

            return false;
        }


        public MembershipResetViewModel()
        {
            // One service instance is built per view model and reused by every submit.
            _iSelroRiaService = new SelroRiaService(new ApiSelroRiaService(null));
            SubmitButtonMembership = new Command(async () => await submitButtomMembership());          
            // This default is what lets submit pass its mode check.
            ResetType=ResetType.MembershipID;
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
        }
        private async void CloseButton_Clicked()
        {
            // Answering No leaves the user on the page.
            if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No))
                return;
            await PageService.GetPageServiceInstance.OnPopToRoot();
        }

        private async Task submitButtomMembership()
        {
            // Returns at once while IsBusy is set; the Busy scope below wraps the whole submit.
            if (IsBusy)
                return;
            try
            {
                using (new Busy(this))
                {

                    // When offline, a network message is shown and no validation or request
                    // happens.
                    if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    // All four fields are validated even if they were never touched, so empty
                    // fields show their Required errors before anything is sent.
                    ValidateProperty(FirstName, "FirstName");
                    ValidateProperty(SurName, "SurName");
                    ValidateProperty(BirthDate, "BirthDate");
                    ValidateProperty(EmailOnMembership, "EmailOnMembership");
                    if (HasErrors)
                    {
                        // Moves the view to the first field that failed validation.
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }

                    bool isValid = false;
                    // Names and email are re-checked as non-empty. BirthDate was already covered
                    // by validation above, and SelectedDate is what gets sent.
                    if(ResetType == ResetType.MembershipID && !string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(SurName) && !string.IsNullOrEmpty(EmailOnMembership))
                    {
                        isValid = true;
                    }
                    if (isValid)
                    {
                        using (new HUD())
                        {
                            // The request carries the DateTime from SelectedDate rather than the
                            // BirthDate string.
                            var memberReset = new SelroriaResetPasswordRequestwithMembership
                            {
                                Email = EmailOnMembership.Trim(),
                                Birthdate = SelectedDate,
                                SureName = SurName.Trim(),
                                FirstName = FirstName.Trim(),
                                IsResetWithMemberShip = true,
                            };
                            var passwordResetResponse = await _iSelroRiaService.ResetPasswordwithMembershipAsync(Priority.UserInitiated, memberReset, "Bearer OAUTH-TOKEN");
                            if (passwordResetResponse != null)
                            {
                                // A non-blank FlyerID counts as success. Otherwise the response
                                // Message is shown, then ProcessStatus, and finally a generic
                                // error toast.
                                if (!string.IsNullOrEmpty(passwordResetResponse?.FlyerID) && (!string.IsNullOrWhiteSpace(passwordResetResponse?.FlyerID)))
                                {                                    
                                    // Choosing Cancel returns without broadcasting the ID or
                                    // leaving the page.
                                    if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Success, string.Format("{0} {1}", Resources.YourMembershipIDIs, passwordResetResponse.FlyerID), Resources.Ok.ToUpper(),Resources.Cancel))
                                        return;
                                    // Subscribers receive the ID before this page is popped.
                                    MessagingCenter.Send<MembershipResetViewModel,string>(this, "MemberId",passwordResetResponse.FlyerID);
                                    await PageService.GetPageServiceInstance.OnPopAsync();
                                }
                                else if (!string.IsNullOrEmpty(passwordResetResponse.Message))
                                    AppUserFreindlyMessage.StatusNotOkMessage(passwordResetResponse.Message);
                                else if (!string.IsNullOrEmpty(passwordResetResponse.ProcessStatus))
                                    AppUserFreindlyMessage.StatusNotOkMessage(passwordResetResponse.ProcessStatus);
                                else
                                    Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error, null);
                            }
                            else
                            {
                                // A null response from the service gets its own message.
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                    }
                    else
                        AppUserFreindlyMessage.NullValueMessage();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged along with the selected flight list held in the booking
                // globals.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.SelectedFlightList);
            }

        }

        /// <summary>
        /// Checks first name, surname, email and birth date in that order and toasts a warning for
        /// the first empty one. Returns true only when all four are filled.
        /// </summary>
        private bool ValiationToPasswordReset()
        {
            string errorMsg = string.Empty;
            if (string.IsNullOrEmpty(FirstName))
                errorMsg = Resources.FirstNameIsRequired;
            else if (string.IsNullOrEmpty(SurName))
                errorMsg = Resources.SurNameIsRequired;
            else if (string.IsNullOrEmpty(EmailOnMembership))
                errorMsg = Resources.EmailAddressIsRequired;
            else if (string.IsNullOrEmpty(BirthDate))
                errorMsg = Resources.PleaseEnterAValidDateOfBirth;


            if (string.IsNullOrEmpty(errorMsg))
                return true;
            Extensions.ToToast(errorMsg, ToastNotificationType.Warning, null);
            return false;
        }

        public ICommand Password_Reset { get; private set; }
        public ICommand SubmitButtonMembership { get; private set; }
        public ICommand OnCloseButtonClickedCommand { get; private set; }
    }
}
