/*
 * Ties the seat-block web view page to SeatBlockWebViewViewModel through BaseContentPage.
 */
namespace DallaVex.Shared
{
    public class SeatBlockWebViewPageXaml : BaseContentPage<SeatBlockWebViewViewModel>
    {
        public SeatBlockWebViewPageXaml()
        {
        }
    }
}
