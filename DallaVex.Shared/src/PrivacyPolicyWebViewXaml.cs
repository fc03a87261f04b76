/*
 * Closes BaseContentPage over PrivacyPolicyWebViewModel as a non-generic class; its constructor
 * adds nothing.
 */
using DallaVex.Shared;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class PrivacyPolicyWebViewXaml : BaseContentPage<PrivacyPolicyWebViewModel>
    {
        public PrivacyPolicyWebViewXaml()
        {

        }
    }
}
