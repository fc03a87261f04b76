/*
 * Declares a page tied to AirportServicesEmailViewModel through its generic base class.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;

namespace DallaVex.Booking
{
	public class AirportServicesEmailPageXaml : BaseContentPage<AirportServicesEmailViewModel>
	{
		/// <summary>
		/// Adds no setup beyond the implicit base constructor.
		/// </summary>
		public AirportServicesEmailPageXaml()
		{
		}
	}
}
