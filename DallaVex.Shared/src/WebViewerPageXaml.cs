/*
 * Binds the web viewer page to WebViewerViewModel through BaseContentPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public class WebViewerPageXaml : BaseContentPage<WebViewerViewModel>
    {
    }

}
