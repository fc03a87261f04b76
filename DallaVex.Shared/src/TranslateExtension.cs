/*
 * XAML markup extension that turns the resource key in Text into a localized string. It reads from
 * the embedded resource set named by ResourceId. On iOS and Android the culture comes from the
 * platform ILocalize service when the extension is built. Otherwise ci stays null, and
 * ResourceManager then uses the current UI culture. A missing key gives the key itself, and an
 * optional Converter can then change the result.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    [ContentProperty ("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        readonly CultureInfo ci;
        const string ResourceId = "DallaVex.Shared.Localization.Resources";

        /// <summary>
        /// Lazy builds one ResourceManager on first use, and every instance shares it.
        /// </summary>
        static readonly Lazy<ResourceManager> resmgr = new Lazy<ResourceManager>(() => new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));

        public TranslateExtension()
        {

           if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android)
           {
               // Needs a platform implementation of ILocalize registered with DependencyService.
               ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
           }
           

        }

        public string Text { get; set; }

        public IValueConverter Converter { get; set; }


        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return "";

            // GetString returns null when the key is not found in the culture or any of its
            // fallbacks.
            var translation = resmgr.Value?.GetString(Text, ci);

            if (translation == null)
            {
                translation = Text; // returns the key, which GETS DISPLAYED TO THE USER
            }

            if (Converter != null)
            {
                // Apply converter. Allows to: Convert.ToString, add a prefix, add a suffix
                translation = (string)Converter.Convert(translation, translation.GetType(), null, CultureInfo.CurrentCulture);
            }
            return translation;
        }

        /// <summary>
        /// Does the same lookup as ProvideValue, but the caller gives the culture and no converter
        /// is applied. A null key gives an empty string.
        /// </summary>
        public string Locale(string Text , CultureInfo ci)
        {
            if (Text == null)
                return string.Empty;

            var translation = resmgr.Value?.GetString(Text, ci);

            if (translation == null)
            {
                translation = Text; // returns the key, which GETS DISPLAYED TO THE USER
            }

            return translation;
        }
    }
}
