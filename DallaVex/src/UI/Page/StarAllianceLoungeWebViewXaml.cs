/*
 * A page whose view model type is set through BaseContentPage and which adds nothing else.
 */
using Xamarin.Forms;
using DallaVex.Shared;
namespace DallaVex.UI.Page
{
    public class StarAllianceLoungeWebViewXaml:BaseContentPage<StarAllianceLoungeFinderWebViewViewModel>
    {
        public StarAllianceLoungeWebViewXaml()
        {
        }
    }
}
