/*
 * Runs a password reset form that collects a member number and an email, both validated through
 * data annotations, and posts them through ISelroRiaService. The submit command guards against
 * re-entry, checks connectivity, validates both fields and sends a request with
 * IsResetWithPassword set. It then reads ProcessStatus: anything other than "OK" shows the service
 * message, the status text or a generic toast. On success, if the user confirms the alert, the
 * page is popped and the member number is broadcast through MessagingCenter under "MemberId". The
 * close command asks for confirmation before popping to the root page.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class PasswordresetViewModel : BaseViewModel
    {
        /// <summary>
        /// Built in the constructor around ApiSelroRiaService and used only for the reset call.
        /// </summary>
        ISelroRiaService _iSelroRiaService;
        public ICommand Password_Reset { get; private set; }
        public ICommand SubmitButton { get; private set; }
        public ICommand OnCloseButtonClickedCommand { get; private set; }
        /// <summary>
        /// Field named selroriaNumber and bound through SelroriaNumber. It is sent as FlyerID
        /// in the reset request.
        /// </summary>
        string selroriaNumber;
        string emailPassword;
        bool _password;
        bool isPasswordSubmit;
        ResetType resetType;
        /// <summary>
        /// Set to Password in the constructor. Only that value leads to a request; any other value
        /// makes submit finish without a request or a message.
        /// </summary>
        public ResetType ResetType
        {
            get => resetType;
            set => SetPropertyChanged(ref resetType, value);
        }
        public bool IsPasswordSubmit
        {
            get => isPasswordSubmit;
            set
            {
                isPasswordSubmit = value;
                SetPropertyChanged(nameof(IsPasswordSubmit));
            }
        }
        /// <summary>
        /// Validated on each assignment and again explicitly on submit.
        /// </summary>
        [Required(ErrorMessageResourceName = "MembershipIdIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "MemberId_Star", ResourceType = typeof(Resources))]
        public string SelroriaNumber
        {
            get => selroriaNumber;
            set
            {
                selroriaNumber = value;
                SetPropertyChanged(nameof(SelroriaNumber));
                ValidateProperty(value, nameof(SelroriaNumber));

            }
        }
        /// <summary>
        /// Must be non-empty and must pass the [Email] attribute check.
        /// </summary>
        [Email]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "Email_Star", ResourceType = typeof(Resources))]
        public string EmailOnPassword
        {
            get => emailPassword;
            set
            {
                emailPassword = value;
                SetPropertyChanged(nameof(EmailOnPassword));
                ValidateProperty(value, nameof(EmailOnPassword));
            }
        }

        public PasswordresetViewModel()
        {
            _iSelroRiaService = new SelroRiaService(new ApiSelroRiaService());
            ResetType = ResetType.Password;
            SubmitButton = new Command(async () => await SubmitButton_Password());
            OnCloseButtonClickedCommand = new Command(() => CloseButton_Clicked());
        }

        /// <summary>
        /// Pops to the root page only when the user answers Yes.
        /// </summary>
        async void CloseButton_Clicked()
        {
            if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No))
            {
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }
        async Task SubmitButton_Password()
        {
            if (IsBusy)
            {
                return;
            }
            try
            {
                using (new Busy(this))
                {
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }
                    // Both fields are validated explicitly because the setters only validate on
                    // assignment, so a field never typed into would otherwise show no error.
                    ValidateProperty(SelroriaNumber, nameof(SelroriaNumber));
                    ValidateProperty(EmailOnPassword, nameof(EmailOnPassword));
                    if (HasErrors)
                    {
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }
                    bool isValidForResetWithPassword = false;
                    if (ResetType == ResetType.Password)
                    {
                        // After validation has passed, this mainly limits the request to the
                        // Password reset type.
                        if (!string.IsNullOrEmpty(EmailOnPassword) && !string.IsNullOrEmpty(SelroriaNumber))
                        {
                            isValidForResetWithPassword = true;
                        }
                    }
                    if (isValidForResetWithPassword)
                    {
                        // The HUD stays up for the service call, and connectivity is checked again
                        // just before sending.
                        using (new HUD())
                        {
                            if (!CrossConnectivity.Current.IsConnected)
                            {
                                AppUserFreindlyMessage.NetworErrorMessage();
                                return;
                            }
                            //create selroria request body
                            var request = new SelroriaResetPasswordRequestWithPassword
                            {
                                Email = EmailOnPassword,
                                FlyerID = SelroriaNumber,
                                IsResetWithPassword = true
                            };
                            // Sent with Fusillade's UserInitiated priority; the authorization
                            // string is passed as written.
                            var processStatus = await _iSelroRiaService.ResetPasswordwithPasswordAsync(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                            if (processStatus != null)
                            {
                                // Any status other than "OK", compared case-insensitively, enters
                                // this branch, including "Error" and null. For example "ok"
                                // passes, while "Pending" shows its message or the status text
                                // itself.
                                if (string.Equals(processStatus?.ProcessStatus, Enum.GetName(typeof(OperationStatus), OperationStatus.Error), StringComparison.OrdinalIgnoreCase) || string.Equals(processStatus?.ProcessStatus, "OK", StringComparison.OrdinalIgnoreCase) == false)
                                {
                                    if (!string.IsNullOrEmpty(processStatus.Message))
                                    {
                                        AppUserFreindlyMessage.StatusNotOkMessage(processStatus.Message);
                                        return;
                                    }
                                    else if (!string.IsNullOrEmpty(processStatus.ProcessStatus))
                                    {
                                        AppUserFreindlyMessage.StatusNotOkMessage(processStatus.ProcessStatus);
                                        return;
                                    }
                                    else
                                    {
                                        Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Error);
                                        return;
                                    }
                                }
                                // The page is popped and the member number broadcast only if the
                                // user taps OK; Cancel leaves the form open.
                                if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.Success, Resources.YourPinIsSucessfullyResetd, Resources.Ok.ToUpper(), Resources.Cancel))
                                {
                                    await PageService.GetPageServiceInstance.OnPopAsync();
                                    MessagingCenter.Send(this, "MemberId", SelroriaNumber);
                                }
                            }
                            else
                            {
                                // A null response gets its own message rather than the error
                                // toast.
                                AppUserFreindlyMessage.NullValueMessage();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Returns false with a warning toast naming the first missing field; the member number is
        /// checked before the email.
        /// </summary>
        bool ValiationToPasswordReset()
        {
            string message = string.Empty;
            if (string.IsNullOrEmpty(SelroriaNumber))
            {
                message = Resources.MembershipIdIsRequired;
            }
            else if (string.IsNullOrEmpty(EmailOnPassword))
            {
                message = Resources.EmailAddressIsRequired;
            }
            if (!string.IsNullOrEmpty(message))
            {
                message.ToToast(ToastNotificationType.Warning);
                return false;
            }
            return true;
        }
    }
}
