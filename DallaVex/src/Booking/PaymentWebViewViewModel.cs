using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// PaymentWebViewViewModel model.
    /// </summary>
    public class PaymentWebViewViewModel : BaseViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:DallaVex.Booking.PaymentWebViewViewModel"/> class.
        /// </summary>
        public PaymentWebViewViewModel()
        {
        }
    }
}
