/*
 * Pairs a page with CheckInPaymentViewModel via BaseContentPage, the base of CheckInPaymentPage.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.CheckInUpgrade
{
	public class CheckInPaymentPageXaml : BaseContentPage<CheckInPaymentViewModel>
	{
		public CheckInPaymentPageXaml()
		{
		}
	}
}
