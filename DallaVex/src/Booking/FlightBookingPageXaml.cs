/*
 * Declares the view-model-typed base page that the flight booking page builds on.
 */
namespace DallaVex.Booking
{
    #region Using Directives
    using DallaVex.Shared;
    #endregion

    public class FlightBookingPageXaml : BaseContentPage<FlightBookingPageViewModel>
    {
        #region Constructors
        public FlightBookingPageXaml()
        {
        }
        #endregion
    }
}
