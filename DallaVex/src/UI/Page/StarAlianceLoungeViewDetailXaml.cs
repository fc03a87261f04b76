/*
 * Declares a page whose base class is typed to StarAllianceLoungeViewViewModel; its only member is
 * an empty constructor.
 */
using DallaVex.ViewModels;
using DallaVex.Shared;

namespace DallaVex.UI.Page
{
    public class StarAlianceLoungeViewDetailXaml : BaseContentPage<StarAllianceLoungeViewViewModel>
    {
        public StarAlianceLoungeViewDetailXaml()
        {

        }
    }
}
