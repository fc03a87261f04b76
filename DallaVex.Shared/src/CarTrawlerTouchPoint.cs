/*
 * Touch points from homepage banner to booking widget, valued 0 to 4 in declaration order.
 */
namespace DallaVex.Shared
{
    public enum CarTrawlerTouchPoint
    {
        HomepageBannerOrSideMenu,
        MYB,
        ConfirmationPage,
        BookingWidget,
        HOMEPAGEIN
    }
}
