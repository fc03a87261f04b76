/*
 * Shows one lounge from search results by handing it to the page's view model and then calling
 * that model's detail setup.
 */
using DallaVex.Models.Lounge_Finder;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.UI.Page
{
  [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
  public partial class StarAlianceLoungeViewDetail : StarAlianceLoungeViewDetailXaml
  {
    public StarAlianceLoungeViewDetail (LoungeSearchResModel.LoungeDetail SelectedLounge)
    {
      InitializeComponent ();
      // The lounge is assigned before InitializeDetailView runs, so that call can see it.
      ViewModel.SelectedLounge = SelectedLounge;
      ViewModel.InitializeDetailView ();
    }
  }
}
