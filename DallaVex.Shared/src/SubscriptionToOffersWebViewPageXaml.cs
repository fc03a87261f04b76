/*
 * Supplies SubscriptionToOffersWebViewViewModel to the subscription page through BaseContentPage.
 */
namespace DallaVex.Shared
{
    public class SubscriptionToOffersWebViewPageXaml : BaseContentPage<SubscriptionToOffersWebViewViewModel>
    {
        public SubscriptionToOffersWebViewPageXaml()
        {

        }
    }
}
