/*
 * Login input of user ID, password and captcha, plus a CookieSabreDataRequest carried with it.
 */
namespace DallaVex.Shared
{
    public class SelroriaLoginRequest
    {
        public string userId { get; set; }
        public string password { get; set; }
        public string captcha { get; set; }
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }
}
