/*
 * Declares the empty page base that ties a content page to CheckinAncillaryListViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;

namespace DallaVex.CheckIn
{
    public class CheckinAncillaryListPageXaml : BaseContentPage<CheckinAncillaryListViewModel>
    {
        public CheckinAncillaryListPageXaml()
        {
        }
    }
}
