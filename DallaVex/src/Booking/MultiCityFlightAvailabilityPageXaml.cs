/*
 * Declares the base page typed to the multi-city flight availability view model, which the page
 * uses.
 */
namespace DallaVex.Booking
{
    #region Using Directives
    using DallaVex.Shared;
    #endregion

    public class MultiCityFlightAvailabilityPageXaml : BaseContentPage<MultiCityFlightAvailabilityViewModel>
    {
        #region Constructors
        public MultiCityFlightAvailabilityPageXaml()
        {
        }
        #endregion
    }
}
