/*
 * Backs a change-password form: a member id and three password fields are checked against their
 * data annotations each time they are set, and three bool flags drive a show/hide toggle for each
 * password field. The constructor wires the commands, the service and the stored member id.
 * ChangePassword_Clicked then trims, validates and compares the inputs, sends them to the service
 * and, once the user confirms the reply, saves the new credentials and leaves the page.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using DallaVex.Shared;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class ChangePasswordViewmodel : BaseViewModel
    {
        string oldpassword;
        string newpassword;
        string confirmpassword;
        ISelroRiaService changePasswordService;
        string flayerId;
        ICredentialsService credentialsService;
        [Required(ErrorMessageResourceName = nameof(Resources.MembershipIdIsRequired), ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = nameof(Resources.MemberId), ResourceType = typeof(Resources))]

        public string FlayerId
        {
            get
            {
                return flayerId;
            }
            set
            {
                flayerId = value;
                SetPropertyChanged(nameof(FlayerId));
                // Because this setter validates, every assignment refreshes this property's error
                // state, including the one in the constructor and the trims in
                // ChangePassword_Clicked.
                ValidateProperty(value, nameof(FlayerId));
            }
        }

        [Required(ErrorMessageResourceName = nameof(Resources.PasswordIsRequired), ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = nameof(Resources.OldPassword), ResourceType = typeof(Resources))]
        public string OldPassword
        {
            get { return oldpassword; }
            set
            {
                oldpassword = value;
                SetPropertyChanged(nameof(OldPassword));
                ValidateProperty(value, nameof(OldPassword));
            }
        }

        [Required(ErrorMessageResourceName = nameof(Resources.PasswordIsRequired), ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = nameof(Resources.NewPassword), ResourceType = typeof(Resources))]
        public string NewPassword
        {

            get { return newpassword; }

            set
            {
                newpassword = value;
                SetPropertyChanged(nameof(NewPassword));
                ValidateProperty(value, nameof(NewPassword));
            }

        }

        [Required(ErrorMessageResourceName = nameof(Resources.PasswordIsRequired), ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = nameof(Resources.ConfirmPassword), ResourceType = typeof(Resources))]
        public string ConfirmPassword
        {

            get { return confirmpassword; }

            set
            {
                confirmpassword = value;
                SetPropertyChanged(nameof(ConfirmPassword));
                ValidateProperty(value, nameof(ConfirmPassword));
            }
        }

        /// <summary>
        /// These public auto-properties hold the values behind the IsShow* properties below.
        /// Writing them directly changes the value without raising change notification or
        /// validation.
        /// </summary>
        public bool isShowOldPassword { get; set; }

        public bool isShowNewPassword { get; set; }

        public bool isShowConfirmPassword { get; set; }

        public bool IsShowOldPassword
        {

            get
            {
                return isShowOldPassword;
            }
            set
            {
                isShowOldPassword = value;
                SetPropertyChanged(nameof(IsShowOldPassword));
                ValidateProperty(value, nameof(IsShowOldPassword));
            }
        }

        public bool IsShowNewPassword
        {

            get
            {
                return isShowNewPassword;
            }
            set
            {
                isShowNewPassword = value;
                SetPropertyChanged(nameof(IsShowNewPassword));
                ValidateProperty(value, nameof(IsShowNewPassword));
            }

        }

        public bool IsShowConfirmPassword
        {

            get
            {
                return isShowConfirmPassword;
            }
            set
            {
                isShowConfirmPassword = value;
                SetPropertyChanged(nameof(IsShowConfirmPassword));
                ValidateProperty(value, nameof(IsShowConfirmPassword));
            }
        }

        public ChangePasswordViewmodel()
        {
            // All three password fields start hidden. Going through the properties raises
            // notification, so bound views get this first state.
            IsShowOldPassword = false;
            IsShowNewPassword = false;
            IsShowConfirmPassword = false;

            // The view hands each toggle command the field's current shown state, and the matching
            // *_Clicked handler stores the inverse.
            ShowOrHideOldPassword = new Xamarin.Forms.Command<bool>((isShowOldPassword) => { ShowOrHideOldPassword_Clicked(isShowOldPassword); });
            ShowOrHideNewPassword = new Xamarin.Forms.Command<bool>((isShowNewPassword) => { ShowOrHideNewPassword_Clicked(isShowNewPassword); });
            ShowOrHideConfirmPassword = new Xamarin.Forms.Command<bool>((isShowConfirmPassword) => { ShowOrHideConfirmPassword_Clicked(isShowConfirmPassword); });
            changePasswordService = new SelroRiaService(new ApiSelroRiaService());
            ChangePasswordCommand = new Command((vm) => { ChangePassword_Clicked(); });
            // Assigning through the property runs ValidateProperty at once on the stored member
            // id.
            FlayerId = Settings.Current.FlyerID;
            credentialsService = new CredentialsService();
        }

        /// <summary>
        /// Handles the submit command. It is async void, so the command does not wait for it, and
        /// any exception inside the try is logged rather than rethrown. It returns at once when the
        /// base view model already reports IsBusy.
        /// </summary>
        async void ChangePassword_Clicked()
        {
            if (IsBusy) return;
            try
            {
                // When offline it shows the network message and sends nothing.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                // Trimming comes before validation, so surrounding spaces are neither sent nor
                // counted in the comparison below; for example, ' abc ' and 'abc' match. Each
                // assignment also re-runs that property's validation.
                OldPassword = OldPassword?.Trim();
                NewPassword = NewPassword?.Trim();
                ConfirmPassword = ConfirmPassword?.Trim();
                // Validate runs the whole model's checks. If any property has an error, the view
                // scrolls to the first invalid one and nothing is sent.
                Validate();
                GetModelValidationResult();
                if (HasErrors)
                {
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }
                // This comparison is ordinal and case-sensitive and runs only after validation has
                // passed, so 'Abc' against 'abc' is rejected as a mismatch.
                if (!NewPassword.Equals(ConfirmPassword))
                {
                    AppUserFreindlyMessage.StatusNotOkMessage("The password and confirmation password do not match");
                    return;
                }
                // The using block disposes the HUD on every exit from it, including the early
                // returns below and a thrown exception.
                using (new HUD())
                {
                    var selroriaChangePassword = new Shared.Models.User.SelroriaChangePassword()
                    {
                        CurrentPassword = OldPassword,
                        NewPassword = NewPassword,
                        ConfirmPassword = ConfirmPassword,
                        FlyerID = FlayerId
                    };
                    // The member id comes from FlayerId, which the constructor seeds from
                    // Settings.
                    OperationResultStatus operation = await changePasswordService.SebamilesChangePasswordAsync(Fusillade.Priority.UserInitiated, selroriaChangePassword, "Bearer OAUTH-TOKEN");
                    if (operation != null)
                    {
                        // An empty Message with a non-empty ErrorMessage is shown as a mismatch. A
                        // Message containing the old-password text shows that text. Any other
                        // reply is shown in a confirm dialog.
                        if(string.IsNullOrEmpty(operation.Message) && !string.IsNullOrEmpty(operation.ErrorMessage.ToString()))
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage("The password and confirmation password do not match");
                            return;
                        }
                        else if (operation.Message.Contains("Please provide your correct old password"))
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage("Please provide your correct old password");
                            return;
                        }
                        // Only when the user taps OK are the stored credentials replaced with the
                        // member id and new password and the page popped. Cancel leaves both
                        // unchanged.
                        if (await PageService.GetPageServiceInstance.OnDisplayAlertAsync("Change Password", operation.Message, Resources.Ok.ToUpper(), Resources.Cancel))
                        {
                            credentialsService.SaveCredentials(selroriaChangePassword.FlyerID, this.NewPassword);
                            await PageService.GetPageServiceInstance.OnPopAsync();
                        }
                    }
                    else
                    {
                        // A null reply shows the null-value message and leaves the page open.
                        AppUserFreindlyMessage.NullValueMessage();
                    }
                }
            }
            catch (Exception ex)
            {
                // The log source tag is the type's full name followed by its short name.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// For example, the view passes true while the old password is shown, so IsShowOldPassword
        /// becomes false and the field hides.
        /// </summary>
        void ShowOrHideOldPassword_Clicked(bool isShowOldPassword)
        {
            IsShowOldPassword = !isShowOldPassword;
        }
        void ShowOrHideNewPassword_Clicked(bool isShowNewPassword)
        {
            IsShowNewPassword = !isShowNewPassword;
        }
        void ShowOrHideConfirmPassword_Clicked(bool isShowConfirmPassword)
        {
            IsShowConfirmPassword = !isShowConfirmPassword;
        }
        /// <summary>
        /// The constructor assigns these once, and the private setters stop views from replacing
        /// them.
        /// </summary>
        public ICommand ChangePasswordCommand { private set; get; }
        public ICommand ShowOrHideOldPassword { private set; get; }
        public ICommand ShowOrHideNewPassword { private set; get; }
        public ICommand ShowOrHideConfirmPassword { private set; get; }
    }
}
