using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlusGradePage : PlusGradePageXaml
    {
        // The menu opens the page by its route, which builds it without arguments.
        public PlusGradePage() : this(false)
        {
        }

        public PlusGradePage(bool isFromCheckIn=false)
        {
            InitializeComponent();
            // Set after InitializeComponent so the view model exists before it is written.
            ViewModel.IsFromCheckIn = isFromCheckIn;
        }
    }

    public class PlusGradePageXaml : BaseContentPage<PlusGradePageViewModel>
    {
    }
}
