/*
 * Custom renderer registered for every Xamarin.Forms Picker in the app. It performs the base
 * PickerRenderer setup; the base call sits outside the try, so only failures after it are logged.
 */
using DallaVex.Shared;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using static DallaVex.Shared.Utility;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Picker), typeof(DallaVex.ETPickerRenderer))]

namespace DallaVex
{
    public class ETPickerRenderer : PickerRenderer
    {
        /// <summary>
        /// Xamarin.Forms creates renderers through this Context constructor.
        /// </summary>
        public ETPickerRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);

            try
            {
                if (e.OldElement != null)
                {
                }

                if (e.NewElement != null)
                {
                }
            }
            catch (System.Exception ex)
            {
                ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");

            }
        }
    }
}
