namespace DallaVex.Shared
{
    /// <summary>
    /// View model of the subscription offers web page; the page uses only the busy state.
    /// </summary>
    public class SubscriptionToOffersWebViewViewModel : BaseViewModel
    {
    }
}
