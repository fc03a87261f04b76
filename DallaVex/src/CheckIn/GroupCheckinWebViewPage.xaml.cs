/*
 * Page that loads the given URL into a web view and is bound, through GroupCheckinWebViewXaml, to
 * an empty view model.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.CheckIn
{
    public partial class GroupCheckinWebViewPage : GroupCheckinWebViewXaml
    {
        public GroupCheckinWebViewPage(string url)
        {
            InitializeComponent();
            groupCheckinWebView.Source = url;
        }
    }
    public class GroupCheckinWebViewXaml : BaseContentPage<GroupCheckinWebViewModel> { }
}
