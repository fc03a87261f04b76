/*
 * An empty view model whose behaviour comes entirely from BaseViewModel.
 */
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class FlyGatWebViewViewMode: BaseViewModel
    {
        public FlyGatWebViewViewMode()
        {
        }
    }
}
