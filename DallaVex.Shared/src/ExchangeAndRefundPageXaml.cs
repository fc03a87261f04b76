using DallaVex.Shared;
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
