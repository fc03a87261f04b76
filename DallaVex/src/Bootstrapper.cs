using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex
{
    /// <summary>
    /// Missing from the sources: applies the culture the platform's ILocalize now reports to the
    /// app's resources, so strings read after a language switch come in the new language.
    /// </summary>
    public static class Bootstrapper
    {
        public static void Localize()
        {
            var cultureInfo = DependencyService.Get<ILocalize>()?.GetCurrentCultureInfo();
            if (cultureInfo != null)
            {
                Shared.Resources.Culture = cultureInfo;
                System.Globalization.CultureInfo.CurrentUICulture = cultureInfo;
            }
        }
    }
}
