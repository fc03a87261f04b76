/*
 * Ties BaseContentPage to SubscriptionOfferViewModel as the page's non-generic base.
 */
namespace DallaVex.Shared
{
    public class SubscriptionOfferPageXaml : BaseContentPage<SubscriptionOfferViewModel>
    {
    }
}
