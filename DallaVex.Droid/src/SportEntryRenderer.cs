/*
 * Native renderer for the shared SportEntry control. It gives the Android EditText a transparent
 * background and applies the element's font size, horizontal alignment and max length when the
 * element is attached. Later font and alignment changes are reapplied. Max length is set only on
 * attach, so changing MaxLength afterwards has no effect.
 */
using DallaVex.Shared;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(DallaVex.Shared.SportEntry), typeof(DallaVex.SportEntryRenderer))]

namespace DallaVex
{
    public class SportEntryRenderer : EntryRenderer
    {
        public SportEntryRenderer(Android.Content.Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // A transparent background also removes the underline the default EditText
                // background draws.
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }

            // A null NewElement means the renderer is being detached, so no settings are applied.
            if (e.NewElement == null)
                return;

            var view = (SportEntry)Element;
            SetFont(view);
            SetTextAlignment(view);
            SetMaxLength(view);
        }

        protected override void OnElementPropertyChanged(object sender,
                                 System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                base.OnElementPropertyChanged(sender, e);
                var view = (SportEntry)Element;

                // Only font and XAlign changes are handled here; every other property is handled
                // by the base renderer, which already ran above.
                if (e.PropertyName == SportEntry.FontProperty.PropertyName)
                {
                    SetFont(view);
                }

                if (e.PropertyName == SportEntry.XAlignProperty.PropertyName)
                {
                    SetTextAlignment(view);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        void SetTextAlignment(SportEntry view)
        {
            // Assigning Gravity replaces the whole value, so each case sets horizontal placement
            // only and clears any vertical gravity bits.
            switch (view.XAlign)
            {
                case TextAlignment.Center:
                    Control.Gravity = Android.Views.GravityFlags.CenterHorizontal;
                    break;
                case TextAlignment.End:
                    Control.Gravity = Android.Views.GravityFlags.End;
                    break;
                case TextAlignment.Start:
                    Control.Gravity = Android.Views.GravityFlags.Start;
                    break;
                default:
                    break;
            }

        }

        void SetFont(SportEntry view)
        {
            // The default font leaves the native text size alone; otherwise ToScaledPixel gives a
            // size in scaled pixels, the unit EditText.TextSize uses.
            if (view.Font != Font.Default)
                Control.TextSize = view.Font.ToScaledPixel();
        }

        void SetMaxLength(SportEntry view)
        {
            // SetFilters replaces every existing input filter with a single length filter, so
            // typed or pasted text beyond MaxLength characters is cut off.
            Control.SetFilters(new Android.Text.IInputFilter[] { new Android.Text.InputFilterLengthFilter(view.MaxLength) });
        }
    }
}
