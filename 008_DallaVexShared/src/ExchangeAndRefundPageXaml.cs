using DallaVex.Portable.Resources;
using DallaVex.Shared;
using DallaVex.UI;
using DallaVex.ViewModels;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    /// <summary>
    /// Non-generic subclass so the XAML page can derive from a closed generic base.
    /// </summary>
    public class ExchangeAndRefundPageXaml : BaseContentPage<ExchangeAndRefundPageViewModel>
    {
        public ExchangeAndRefundPageXaml()
        {
          
        }
    }
}
