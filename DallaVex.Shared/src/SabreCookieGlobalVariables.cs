/*
 * Holds three static cookie lists shared across the process. The constructor that would create
 * them is private and never called here, so each list stays null until some code assigns it.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public sealed class SabreCookieGlobalVariables
    {
        public static List<CookieSabreDataRequestKeyValues> SabreCookies;

        public static List<CookieSabreDataRequestKeyValues> WebProfileCookies;

        public static List<CookieSabreDataRequestKeyValues> CheckInConversationCookies;

        private SabreCookieGlobalVariables()
        {
            SabreCookies = new List<CookieSabreDataRequestKeyValues>();
            CheckInConversationCookies = new List<CookieSabreDataRequestKeyValues>();
            WebProfileCookies = new List<CookieSabreDataRequestKeyValues>();
        }
    }
}
