/*
 * Clears user data, runs a web login with optional cookie data and success text, and refreshes a
 * logged-in user's profile.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IAccount
    {
        void ClearUserInformation();
        Task<bool> WebLoginAsync(LoginType loginType, string message, CookieSabreDataRequest cookieSabreDataRequest = null, string successMessage = null);
        Task RefreshUserProfile_IfUserLoggedInAsync();
    }
}
