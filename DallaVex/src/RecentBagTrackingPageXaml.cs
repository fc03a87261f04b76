/*
 * Non-generic page class fixing BaseContentPage's view model to RecentBagTrackingViewModel.
 */
using DallaVex.Shared;

namespace DallaVex
{
    public class RecentBagTrackingPageXaml : BaseContentPage<RecentBagTrackingViewModel>
    {
    }
}
