using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Missing from the sources: recovers the membership number from name, birth date and e-mail
    /// (the page of MembershipResetViewModel); the number found goes back to the login page.
    /// </summary>
    public partial class MembershipResetPage : MembershipResetPageXaml
    {
        public MembershipResetPage()
        {
            InitializeComponent();
        }
    }

    public class MembershipResetPageXaml : BaseContentPage<MembershipResetViewModel>
    {
    }
}
