/*
 * Non-generic base that gives TravelRestrictionWebViewPage a ViewModel of type
 * TravelRestrictionWebViewViewMode through BaseContentPage.
 */
namespace DallaVex.Shared
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public class TravelRestrictionWebViewXaml : BaseContentPage<TravelRestrictionWebViewViewMode>
    {
    }
}
