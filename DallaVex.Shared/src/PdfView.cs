/*
 * Extends WebView with a bindable string property Uri, which defaults to null and is stored
 * through GetValue and SetValue; the class never reads it itself.
 */
using System;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class PdfView : WebView
    {
        public static readonly BindableProperty UriProperty = BindableProperty.Create("Uri", typeof(string), typeof(PdfView), default(string));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }

        public PdfView()
        {

        }
    }
}
