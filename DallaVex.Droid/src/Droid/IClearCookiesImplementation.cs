/*
 * Removes every cookie in the Android WebView cookie store, both persistent and session, and then
 * flushes the store so the cleared state is written to storage.
 */
using Android.Webkit;
using DallaVex.Shared;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.IClearCookiesImplementation))]

namespace DallaVex.Droid
{
    public class IClearCookiesImplementation : IClearCookies
    {
        public void Clear()
        {
            CookieManager cookieManager = CookieManager.Instance;
            cookieManager.RemoveAllCookie();
            cookieManager.RemoveSessionCookie();
            cookieManager.Flush();
        }
    }
}
