/*
 * Declares a page typed by AirportServicesPaxListViewModel that adds nothing to BaseContentPage.
 */
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class AirportServicesPaxListPageXaml : BaseContentPage<AirportServicesPaxListViewModel>
    {
        /// <summary>
        /// The body is empty, so only the base page's constructor runs.
        /// </summary>
        public AirportServicesPaxListPageXaml()
        {

        }
    }
}
