/*
 * Gives the login page a BaseContentPage base typed to LoginViewModel.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class LoginPageXaml : BaseContentPage<LoginViewModel>
    {
        public LoginPageXaml()
        {
        }
    }
}
