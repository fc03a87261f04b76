/*
 * Android side of the shared localisation service. SetLocale pushes a .NET culture onto the
 * current thread and onto the Java default locale. GetCurrentCultureInfo goes the other way: it
 * maps the app's chosen language code to a CultureInfo through a table of Android-only codes, then
 * tries a language-only fallback, then English. GetDevicePath builds a resources file path under
 * the personal folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using DallaVex.Shared;
using Java.Util;
using static DallaVex.Shared.Utility;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Localize))]

namespace DallaVex.Droid
{
    public class Localize : DallaVex.Shared.ILocalize
    {
        public void SetLocale(CultureInfo ci)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;

                // Both branches receive only the two-letter language, so any region is dropped,
                // e.g. fr-CA becomes a Java locale of just fr.
                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.KitkatWatch)
                {
                    Locale.Default = Locale.ForLanguageTag(ci.TwoLetterISOLanguageName);
                }
                else
                {
                    Locale.Default = new Locale(ci.TwoLetterISOLanguageName);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the SDK level; culture assignments that succeeded
                // before the exception stay in effect.
                ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}", Android.OS.Build.VERSION.SdkInt.ToString());
            }
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            var androidLocale = AndroidToDotnetLanguage(Utility.GetLocalizedLanguageCode(false));
            CultureInfo ci = null;
            try
            {
                // A mapped code such as "ms-MY", already turned into "ms", constructs here
                // directly.
                ci = new CultureInfo(androidLocale);
            }
            catch (CultureNotFoundException ex1)
            {

                try
                {
                    // The second attempt keeps only the language part parsed by PlatformCulture,
                    // so an unknown region falls back to its bare language, and "gsw" is turned
                    // into de-CH.
                    ci = new CultureInfo(ToDotnetFallbackLanguage(new PlatformCulture(androidLocale)));
                }
                catch (CultureNotFoundException ex2)
                {

                    // English is the last fallback; when it is reached both failures are logged,
                    // the inner one first.
                    ci = new CultureInfo("en");
                    ErrorLog(ex2, $"GetCurrentCultureInfo()");
                }
                ErrorLog(ex1, $"GetCurrentCultureInfo()");
            }
            return ci;


        }

        string AndroidToDotnetLanguage(string androidLanguage)
        {
            var netLanguage = androidLanguage;

            // Android reports some codes .NET does not accept: the Malay regional variants
            // collapse to "ms", the legacy Indonesian "in-ID" becomes "id-ID", and Swiss German
            // maps to de-CH; every other code passes through unchanged.
            switch (androidLanguage)
            {
                case "ms-BN":
                case "ms-MY":
                case "ms-SG":
                    netLanguage = "ms";
                    break;
                case "in-ID":
                    netLanguage = "id-ID";
                    break;
                case "gsw-CH":
                    netLanguage = "de-CH";
                    break;
                default:
                    break;
            }

            return netLanguage;
        }

        string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            var netLanguage = platCulture.LanguageCode;

            if (platCulture.LanguageCode == "gsw")
                netLanguage = "de-CH";

            return netLanguage;
        }

        public string GetDevicePath()
        {
            var myDocs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            var devicePath = Path.Combine(myDocs, "Resources.resources");
            var backupPath = Path.Combine(Environment.CurrentDirectory, "Resources.resources");
            // The path returned is the one under the personal documents folder.
            return devicePath;
        }
    }
}
