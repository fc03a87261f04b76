/*
 * Keeps the signed-in loyalty user in step with the web profile service. WebLoginAsync sends the
 * stored user name and password and reports whether the login worked.
 * RefreshUserProfile_IfUserLoggedInAsync repeats the same login and copies the returned profile
 * into Settings.Current. ClearUserInformation blanks those settings and deletes the stored
 * credentials, and by setting LoginType to Others it stops the refresh from running. Both network
 * paths count a reply as successful only when StatusAPI matches the OperationStatus.SUCCESS name,
 * ignoring case, and both log any exception rather than rethrow it.
 */
using Fusillade;
using System.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class Account : IAccount
    {
        /// <summary>
        /// Credential store created once in the constructor; ClearUserInformation deletes through
        /// it, and the refresh check reads its user name and password.
        /// </summary>
        ICredentialsService credentialsService;
        public Account()
        {
            credentialsService = new CredentialsService();
        }

        #region LoyaltyAccountLogIn PROCESS
        /// <summary>
        /// Returns true only when the login reply reports success; a null reply, a missing status,
        /// any other status or a thrown exception all yield false. On success it also stores the
        /// reply's cookies and card expiry date before showing a toast.
        /// </summary>
        public async Task<bool> WebLoginAsync(LoginType loginType, string message, CookieSabreDataRequest cookieSabreDataRequest = null, string successMessage = null)
        {
            var isSuccess = false;

            // The HUD object lives for the whole request and is disposed when the block ends,
            // whether the call succeeded, failed or threw.
            using (new HUD())
            {
                ICredentialsService credentialsService = new CredentialsService();

                var loginReq = new SelroriaLoginRequest()
                {
                    userId = credentialsService.UserName,
                    password = credentialsService.Password
                };

                // Optional cookie data from the caller travels with the request; null is passed
                // through unchanged.
                loginReq.CookieSabreDataRequest = cookieSabreDataRequest;

                #region WEB_PROFILE_SERVICE CALL
                ILogInService logInService = new LogInService(new LogInApiService(null));
                try
                {
                    var loginResJson = await logInService.WebLogInAsync(Priority.UserInitiated, loginReq, "Bearer OAUTH-TOKEN");

                    // GetName yields the enum member's name, so a StatusAPI of "success" or
                    // "SUCCESS" both count, while the null checks keep a missing reply or status
                    // from throwing.
                    if (loginResJson != null && loginResJson.StatusAPI != null && loginResJson.StatusAPI.Equals(System.Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), System.StringComparison.OrdinalIgnoreCase))
                    {
                        isSuccess = true;
                        // cookie from web profile response
                        SabreCookieGlobalVariables.WebProfileCookies = loginResJson.CookieSabreDataRequest?.SabreCookies;
                        // A reply without selroRiaDetails stores null here, overwriting any
                        // earlier expiry date.
                        Settings.Current.ExpiryDateOnCard = loginResJson.selroRiaDetails?.ExpiryDateOnCard;
                        if (loginType == LoginType.SelroRia)
                        {
                            // Only a SelroRia login shows the message supplied by the caller.
                            // Every other login type shows the fixed booking-attached message.
                            successMessage?.ToToast();
                        }
                        else
                        {
                            Resources.YourAccountIsAttachedWithThisBooking.ToToast();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors are logged and swallowed, so isSuccess stays false and the caller
                    // sees a failed login rather than an exception.
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);

                }

                #endregion WEB_PROFILE_SERVICE CALL
            }

            return isSuccess;
        }

        /// <summary>
        /// Resets the stored profile fields to empty, zero or false so the app treats the user as
        /// signed out; setting LoginType to the Others name also makes later refresh calls skip
        /// their automatic login.
        /// </summary>
        public void ClearUserInformation()
        {
            Settings.Current.FlyerID = string.Empty;
            Settings.Current.Title = string.Empty;
            Settings.Current.FirstName = string.Empty;
            Settings.Current.MiddleName = string.Empty;
            Settings.Current.LastName = string.Empty;
            Settings.Current.BirthDate = string.Empty;
            Settings.Current.ExpiryDateOnCard = string.Empty;
            Settings.Current.CurrentTierLevel = string.Empty;
            Settings.Current.StatusMiles = 0;
            Settings.Current.CurStatusMiles = 0;
            Settings.Current.AwardMiles = 0;
            Settings.Current.PhoneNumber = string.Empty;
            Settings.Current.OtherPhoneNumber = string.Empty;
            Settings.Current.EmailAddress = string.Empty;
            Settings.Current.PassportNumber = string.Empty;
            Settings.Current.HighestLevel = false;
            Settings.Current.UserLoggedIn = false;
            Settings.Current.LoginType = System.Enum.GetName(typeof(LoginType), LoginType.Others);
            Settings.Current.Gender = string.Empty;
            Settings.Current.PhoneCountryCode = string.Empty;
            Settings.Current.UserName = string.Empty;
            // Deleting the saved credentials means the refresh check, which needs a non-empty user
            // name and password, cannot pass again until new ones are stored.
            credentialsService.DeleteLoginCredentials();
            Resources.YouAreSuccessfullyLoggedOut.ToToast();
        }

        /// <summary>
        /// Re-authenticates with saved credentials and copies whatever profile data the reply
        /// carries into Settings.Current; fields the reply omits keep their previous values. Any
        /// exception is logged and swallowed, so the task completes normally on failure.
        /// </summary>
        public async Task RefreshUserProfile_IfUserLoggedInAsync()
        {
            try
            {
                // A refresh happens only for a stored SelroRia login with a flyer ID and saved
                // credentials. Otherwise the method does nothing.
                if (!System.String.IsNullOrEmpty(Settings.Current.FlyerID)
                && !System.String.IsNullOrEmpty(Settings.Current.LoginType) && Settings.Current.LoginType.Equals(System.Enum.GetName(typeof(LoginType), LoginType.SelroRia), System.StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrEmpty(this.credentialsService.UserName)
                && !string.IsNullOrEmpty(this.credentialsService.Password))
                {
                    //Logged in to selroria automatically
                    ICredentialsService credentialsService = new CredentialsService();
                    var loginReq = new SelroriaLoginRequest()
                    {
                        userId = credentialsService.UserName,
                        password = credentialsService.Password
                    };

                    // The request uses the same priority and authorization value as WebLoginAsync.
                    var updatedProfileModel = await new LogInService(new LogInApiService(null)).WebLogInAsync(Priority.UserInitiated, loginReq, "Bearer OAUTH-TOKEN");
                    if (updatedProfileModel != null && updatedProfileModel.StatusAPI != null && updatedProfileModel.StatusAPI.Equals(System.Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), System.StringComparison.OrdinalIgnoreCase))
                    {
                        // Only a successful reply updates the settings, and the stored user name
                        // comes from the saved credentials rather than from the reply.
                        Settings.Current.UserName = credentialsService.UserName;
                        // Two reply shapes are handled: the profile object is preferred, and
                        // result.user is read on its own only when profile is null.
                        if (updatedProfileModel.profile != null)
                        {
                            // userDetails supplies first, middle and last name and title; without
                            // it only first and last name are taken from
                            // result.user.personalDetails, leaving middle name and title as they
                            // were.
                            if (updatedProfileModel.profile.userDetails != null)
                            {
                                Settings.Current.FirstName = updatedProfileModel.profile.userDetails.firstName;
                                Settings.Current.MiddleName = updatedProfileModel.profile.userDetails.middleName;
                                Settings.Current.LastName = updatedProfileModel.profile.userDetails.lastName;
                                Settings.Current.Title = updatedProfileModel.profile.userDetails.prefix;
                            }
                            else if (updatedProfileModel.result.user != null && updatedProfileModel.result.user.personalDetails != null)
                            {
                                Settings.Current.FirstName = updatedProfileModel.result.user.personalDetails.firstName;
                                Settings.Current.LastName = updatedProfileModel.result.user.personalDetails.lastName;
                            }

                            if (updatedProfileModel.profile.userInfo != null)
                            {
                                Settings.Current.Gender = updatedProfileModel.profile.userInfo.gender;
                                Settings.Current.BirthDate = updatedProfileModel.profile.userInfo.dateOfBirth;

                                if (updatedProfileModel.profile.userInfo.emails != null && updatedProfileModel.profile.userInfo.emails.Count > 0)
                                {
                                    Settings.Current.EmailAddress = updatedProfileModel.profile.userInfo.emails[0];
                                }

                                if (updatedProfileModel.profile.userInfo.phones != null && updatedProfileModel.profile.userInfo.phones.Count > 0)
                                {
                                    // A phone whose type equals MOBILE, ignoring case, wins;
                                    // otherwise the first listed phone is used. For phones of
                                    // types HOME then mobile, the second entry's number and
                                    // country code are stored.
                                    var mobilePhoneModel = updatedProfileModel.profile.userInfo.phones.Where(p => p.type.Equals("MOBILE", System.StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                                    if (mobilePhoneModel != null)
                                    {
                                        Settings.Current.PhoneNumber = mobilePhoneModel.number;
                                        Settings.Current.PhoneCountryCode = mobilePhoneModel.countryCode;
                                    }
                                    else
                                    {
                                        Settings.Current.PhoneNumber = updatedProfileModel.profile.userInfo.phones[0].number;
                                        Settings.Current.PhoneCountryCode = updatedProfileModel.profile.userInfo.phones[0].countryCode;
                                    }
                                }

                                // Frequent flyer data is read only inside the userInfo branch, so
                                // a profile without userInfo leaves flyer ID, miles and tier
                                // untouched; only the first membership is used.
                                if (updatedProfileModel.profile.frequentFlyers != null && updatedProfileModel.profile.frequentFlyers.Count > 0)
                                {
                                    Settings.Current.FlyerID = updatedProfileModel.profile.frequentFlyers[0].membershipID;
                                    Settings.Current.StatusMiles = updatedProfileModel.profile.frequentFlyers[0].accountBalance;
                                    Settings.Current.CurrentTierLevel = updatedProfileModel.profile.frequentFlyers[0].membershipLevelTypeCode;
                                    // A non-empty tier from result.user.loyaltyDetails overrides
                                    // the membership level code just stored.
                                    if (!string.IsNullOrEmpty(updatedProfileModel.result.user?.loyaltyDetails?.tierLevel))
                                    {
                                        Settings.Current.CurrentTierLevel = updatedProfileModel.result.user.loyaltyDetails.tierLevel;
                                    }
                                }
                            }
                        }
                        else if (updatedProfileModel.result.user != null)
                        {
                            if (updatedProfileModel.result.user.personalDetails != null)
                            {
                                Settings.Current.FirstName = updatedProfileModel.result.user.personalDetails.firstName;
                                Settings.Current.LastName = updatedProfileModel.result.user.personalDetails.lastName;
                            }

                            if (updatedProfileModel.result.user.loyaltyDetails != null)
                            {
                                Settings.Current.FlyerID = updatedProfileModel.result.user.loyaltyDetails.memberId;
                                Settings.Current.StatusMiles = updatedProfileModel.result.user.loyaltyDetails.balance;
                                Settings.Current.CurrentTierLevel = updatedProfileModel.result.user.loyaltyDetails.tierLevel;
                            }
                        }

                        // The page service is told of a logged-in state only after a successful
                        // reply and after the settings above are written.
                        PageService.GetPageServiceInstance.OnLogInAndLogout(true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
        #endregion
    }
}
