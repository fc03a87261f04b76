/*
 * Delegate and argument type for login and logout events; a single IsLogin field tells which of
 * the two happened.
 */
using System;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public delegate void LogInAndLogoutEventHandler(object source, LoginAndLogoutEventArgs args);


    public class LoginAndLogoutEventArgs : EventArgs
    {
        #region Public Properties 
        public bool IsLogin;
        #endregion
    }


}
