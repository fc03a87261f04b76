/*
 * Declares a page that passes RecentActivityViewModel to its generic base and adds nothing
 * further.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class RecentActivityPageXaml : BaseContentPage<RecentActivityViewModel>
    {
        public RecentActivityPageXaml()
        {
        }
    }
}
