/*
 * Lists the app's top-level pages, from home to boarding pass.
 */
namespace DallaVex.Shared
{
    public enum AppPage
    {
        Home,
        FlightBooking,
        CheckIn,
        MyReservation,
        BoardingPass
    }
}
