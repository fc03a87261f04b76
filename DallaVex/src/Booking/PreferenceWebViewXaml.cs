/*
 * Gives the preference web view a BaseContentPage base typed to PreferenceWebViewViewModel.
 */
using DallaVex.Shared;
namespace DallaVex.Booking
{
    public class PreferenceWebViewXaml : BaseContentPage<PreferenceWebViewViewModel>
    {
        public PreferenceWebViewXaml()
        {
        }
    }
}
