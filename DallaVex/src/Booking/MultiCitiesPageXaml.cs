/*
 * Declares the base page typed to the multi-cities view model, which the page uses.
 */
namespace DallaVex.Booking
{
    #region Using Directives
    using DallaVex.Shared;
    #endregion

    public class MultiCitiesPageXaml : BaseContentPage<MultiCitiesViewModel>
    {
        #region Constructors
        public MultiCitiesPageXaml()
        {
        }
        #endregion
    }
}
