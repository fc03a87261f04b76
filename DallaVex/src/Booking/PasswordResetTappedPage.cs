using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The project's own missing page opened from the login page's reset link: tabs for resetting
    /// the PIN with membership number and e-mail, and for recovering the membership number.
    /// </summary>
    public class PasswordResetTappedPage : TabbedPage
    {
        public PasswordResetTappedPage()
        {
            Title = DallaVex.Shared.Resources.NewPassword;
            Children.Add(new PasswordresetPage());
            Children.Add(new MembershipResetPage());
        }
    }
}
