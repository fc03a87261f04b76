
/*
 * Exposes a settable selected arrival airport and previous departure airport.
 */
namespace DallaVex.Shared.Interfaces
{
    public interface IAZDepartureAirport
    {
        Airport SelectedArrivalAirport { get; set; }
        Airport PrevDepartureAirport { get; set; }
    }
}
