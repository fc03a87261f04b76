using DallaVex.Shared;
using Xamarin.Forms;
using DallaVex.CheckIn;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {
    }
}
