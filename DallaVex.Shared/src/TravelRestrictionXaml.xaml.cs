/*
 * Non-generic base that gives TravelRestrictionPage a ViewModel of type TravelRestrictionViewModel
 * through BaseContentPage.
 */
namespace DallaVex.Shared
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public class TravelRestrictionXaml : BaseContentPage<TravelRestrictionViewModel>
    {
    }
}
