/*
 * Gives the duty-free web view page its view model through BaseContentPage.
 */
namespace DallaVex.Shared
{
    public class DrareviaDutyFreeWebViewXaml : BaseContentPage<DrareviaDutyFreeWebViewViewModel>
    {
        public DrareviaDutyFreeWebViewXaml()
        {

        }
    }
}
