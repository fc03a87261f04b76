/*
 * Declares a payment page typed over PaymentViewModel that adds no behaviour of its own.
 */
using DallaVex.Shared;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public class PaymentPageXaml : BaseContentPage<PaymentViewModel> 
    {
        public PaymentPageXaml()
        {
        }
    }
}
