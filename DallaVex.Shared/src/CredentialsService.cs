/*
 * Reads and writes sign-in values (tokens and two user name and password pairs) in
 * Xamarin.Essentials SecureStorage, each under a fixed string key. Getters block on the
 * asynchronous read, log any failure and return null. Save methods write only non-empty arguments,
 * removing the old entry before setting the new one. They are async void, so a caller cannot wait
 * for the write or see its errors. Delete methods remove entries by the same keys the getters
 * read.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace DallaVex.Shared
{
    public class CredentialsService : ICredentialsService
    {
        /// <summary>
        /// Blocks the calling thread until the read completes. Result wraps any exception in an
        /// AggregateException, which is logged, and null is returned instead.
        /// </summary>
        public string AccessToken
        {
            get
            {
                try
                {
                    return SecureStorage.GetAsync("AccessToken")?.Result;
                }
                catch (Exception ex)
                {
                    // The context string is the type's full name followed by its short name, so it
                    // names the class but not the member that failed.
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    return null;
                }
            }
        }

        public string RefreshToken
        {
            get
            {
                try
                {
                    return SecureStorage.GetAsync("RefreshToken")?.Result;
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    return null;
                }
            }
        }
        public string SelroRiaAccessToken
        {
            get
            {
                try
                {
                    return SecureStorage.GetAsync("SelroRiaAccessToken")?.Result;
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    return null;
                }
            }
        }
        /// <summary>
        /// Each token is written only when non-empty, so a new access token with a null refresh
        /// token leaves the stored refresh token as it was. The refresh write starts only after the
        /// access write completes. Being async void, the method returns to the caller at the first
        /// awaited write, so a getter called right away may still read the old value.
        /// </summary>
        public async void SaveAccessAndRefreshTokenCredentials(string accessToken, string refreshToken)
        {
            try
            {
                if (!string.IsNullOrEmpty(accessToken) || !string.IsNullOrEmpty(refreshToken))
                {
                    if (!string.IsNullOrEmpty(accessToken))
                    {
                        SecureStorage.Remove("AccessToken");
                        await SecureStorage.SetAsync("AccessToken", accessToken);
                    }

                    if (!string.IsNullOrEmpty(refreshToken))
                    {
                        SecureStorage.Remove("RefreshToken");
                        await SecureStorage.SetAsync("RefreshToken", refreshToken);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Same pattern for a single token: an empty or null argument leaves the stored value
        /// untouched.
        /// </summary>
        public async void SaveSelroRiaAccessTokenCredentials(string selroRiaAccessToken)
        {
            try
            {
                if (!string.IsNullOrEmpty(selroRiaAccessToken))
                {
                    if (!string.IsNullOrEmpty(selroRiaAccessToken))
                    {
                        SecureStorage.Remove("SelroRiaAccessToken");
                        await SecureStorage.SetAsync("SelroRiaAccessToken", selroRiaAccessToken);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        public string UserName
        {
            get
            {
                try
                {
                    return SecureStorage.GetAsync("UserName")?.Result;
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    return null;
                }
            }
        }

        public string Password
        {
            get
            {
                try
                {
                    return SecureStorage.GetAsync("Password")?.Result;
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    return null;
                }
            }
        }  
        
        /// <summary>
        /// Reads the key written by SaveTravelBankCredentials, separate from the UserName key.
        /// </summary>
        public string TravelBankUserName
        {
            get
            {
                try
                {
                    return SecureStorage.GetAsync("TravelBankUserName")?.Result;
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    return null;
                }
            }
        }  
        public string TravelBankPassword
        {
            get
            {
                try
                {
                    return SecureStorage.GetAsync("TravelBankPassword")?.Result;
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    return null;
                }
            }
        }

        /// <summary>
        /// Updates user name and password independently, so SaveCredentials("a", "") replaces only
        /// the user name. Exceptions thrown during either write are logged here rather than
        /// reaching the caller.
        /// </summary>
        public async void SaveCredentials(string userName, string password)
        {
            try
            {
                if (!string.IsNullOrEmpty(userName) || !string.IsNullOrEmpty(password))
                {
                    if (!string.IsNullOrEmpty(userName))
                    {
                        SecureStorage.Remove("UserName");
                        await SecureStorage.SetAsync("UserName", userName);
                    }

                    if (!string.IsNullOrEmpty(password))
                    {
                        SecureStorage.Remove("Password");
                        await SecureStorage.SetAsync("Password", password);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Removes both entries. If the first removal throws, the second is skipped and the error
        /// is logged.
        /// </summary>
        public void DeleteLoginCredentials()
        {
            try
            {
                SecureStorage.Remove("UserName");
                SecureStorage.Remove("Password");
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }    
        
        /// <summary>
        /// Applies the same rules as SaveCredentials to the separate travel bank keys, so saving
        /// one pair never touches the other.
        /// </summary>
        public async void SaveTravelBankCredentials(string userName, string password)
        {
            try
            {
                if (!string.IsNullOrEmpty(userName) || !string.IsNullOrEmpty(password))
                {
                    if (!string.IsNullOrEmpty(userName))
                    {
                        SecureStorage.Remove("TravelBankUserName");
                        await SecureStorage.SetAsync("TravelBankUserName", userName);
                    }

                    if (!string.IsNullOrEmpty(password))
                    {
                        SecureStorage.Remove("TravelBankPassword");
                        await SecureStorage.SetAsync("TravelBankPassword", password);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Unlike DeleteLoginCredentials, this has no try/catch, so an exception from SecureStorage
        /// reaches the caller.
        /// </summary>
        public void DeleteTravelBankLoginCredentials()
        {
            SecureStorage.Remove("TravelBankUserName");
            SecureStorage.Remove("TravelBankPassword");
        }

        /// <summary>
        /// Set from AppInfo.Name once, when the instance is created.
        /// </summary>
        public string appName = AppInfo.Name;
    }
}
