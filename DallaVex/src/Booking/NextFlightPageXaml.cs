/*
 * Declares the base page typed to the next flight view model, which the page uses.
 */
namespace DallaVex.Booking
{
    #region Using Directives
    using DallaVex.Shared;
    #endregion

    public class NextFlightPageXaml : BaseContentPage<NextFlightViewModel>
    {
        #region Constructors
        public NextFlightPageXaml()
        {
        }
        #endregion
    }
}
