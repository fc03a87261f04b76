/*
 * Attaches a background to a native button control, choosing the drawable by the current language
 * setting. When `Settings.Current.Language` equals the name of `Language.am`, it uses the drawable
 * with the `_english` suffix; every other value gets the default lowest-price background.
 * Detaching restores nothing.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ResolutionGroupName("Xamarin")]
[assembly: Xamarin.Forms.ExportEffect(typeof(DallaVex.Droid.Effects.LowestPriceButtonEffect), nameof(DallaVex.Droid.Effects.LowestPriceButtonEffect))]

namespace DallaVex.Droid.Effects
{
    public class LowestPriceButtonEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            try
            {
                // When no native control exists yet, the effect leaves things as they are.
                if (Control == null)
                    return;

                if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.am))
                {

                    Control.SetBackgroundResource(Resource.Drawable.lowest_price_button_background_english);
                }
                else
                {
                    Control.SetBackgroundResource(Resource.Drawable.lowest_price_button_background);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under this type's full name and not rethrown, so attaching
                // the effect never breaks the page.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
