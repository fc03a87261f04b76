/*
 * Binds the seat map page to SeatMapPageViewModel through BaseContentPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;




namespace DallaVex.Shared
{
    public class SeatMapPageXaml : BaseContentPage<SeatMapPageViewModel>
    {
    }
}
