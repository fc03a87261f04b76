/*
 * A page type over RequestAwardForBeneficiaryViewModel that adds nothing beyond its generic base.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class RequestAwardForBeneficiaryPageXaml : Shared.BaseContentPage<RequestAwardForBeneficiaryViewModel>
    {
        /// <summary>
        /// Empty body, so any setup comes from the implicitly called base constructor.
        /// </summary>
        public RequestAwardForBeneficiaryPageXaml()
        {
        }
    }
}
