/*
 * Gives the landing page a BaseContentPage base typed to LandingPageViewModel.
 */
using DallaVex.Shared;
namespace DallaVex.Booking
{
    public class LoginLandingPageXaml : BaseContentPage<LandingPageViewModel>
    {
        public LoginLandingPageXaml()
        {
        }
    }
}
