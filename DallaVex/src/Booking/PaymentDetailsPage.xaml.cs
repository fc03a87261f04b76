/*
 * Xamarin.Forms page typed to PaymentDetailsViewModel through BaseContentPage, adding nothing of
 * its own.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
	public class PaymentDetailsPageXaml : BaseContentPage<PaymentDetailsViewModel>
	{
		public PaymentDetailsPageXaml()
		{
		}
	}
}
