/*
 * Declares the base page typed to the free baggage allowance view model, which the page uses.
 */
namespace DallaVex.Booking
{
    #region Using Directives
    using DallaVex.Shared;
    #endregion

    public class FreeBaggageAllowancePageXaml : BaseContentPage<FreeBaggageAllowanceViewModel>
    {
        #region Constructors
        public FreeBaggageAllowancePageXaml()
        {
        }
        #endregion
    }
}
