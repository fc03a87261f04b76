/*
 * Declares an empty view model on BaseViewModel whose constructor does nothing.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class AncillaryConfirmationViewModel : BaseViewModel
    {
        public AncillaryConfirmationViewModel()
        {

        }
    }
}
