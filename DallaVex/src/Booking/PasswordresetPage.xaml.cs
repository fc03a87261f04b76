using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Resets the PIN: membership number and e-mail (the project's own missing page of
    /// PasswordresetViewModel).
    /// </summary>
    public partial class PasswordresetPage : PasswordresetPageXaml
    {
        public PasswordresetPage()
        {
            InitializeComponent();
        }
    }

    public class PasswordresetPageXaml : BaseContentPage<PasswordresetViewModel>
    {
    }
}
