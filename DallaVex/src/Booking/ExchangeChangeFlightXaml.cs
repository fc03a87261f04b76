/*
 * Closes the generic base page over ExchangeChangeFlightViewModel so a page can derive from a
 * non-generic type.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;


namespace DallaVex.Booking
{
    public class ExchangeChangeFlightXaml : BaseContentPage<ExchangeChangeFlightViewModel>
    {
        public ExchangeChangeFlightXaml()
        {
        }
    }
}
