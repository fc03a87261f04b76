using DallaVex.ViewModels;
using DallaVex.Shared;

namespace DallaVex.UI.Page
{
    /// <summary>
    /// Base of the lounge list page: closes BaseContentPage over the lounge view model (XAML cannot
    /// name a generic base).
    /// </summary>
    public class StarAllianceLoungeViewXaml : BaseContentPage<StarAllianceLoungeViewViewModel>
    {
    }
}
