using Xamarin.Forms;

namespace DallaVex.Shared
{
    /// <summary>
    /// The web view the web pages' XAML names; a plain Forms WebView.
    /// </summary>
    public class WebViewer : WebView
    {
    }
}
