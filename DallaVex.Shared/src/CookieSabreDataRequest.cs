/*
 * Carries a list of cookie key and value pairs. The constructor starts the list empty, so callers
 * can add to it without a null check.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class CookieSabreDataRequest
    {
        public List<CookieSabreDataRequestKeyValues> SabreCookies { get; set; }

        public CookieSabreDataRequest()
        {
            SabreCookies = new List<CookieSabreDataRequestKeyValues>();

        }
    }

    public class CookieSabreDataRequestKeyValues
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
