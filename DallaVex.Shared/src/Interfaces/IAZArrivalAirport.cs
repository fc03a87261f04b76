
/*
 * Exposes a settable selected departure airport and previous arrival airport.
 */
namespace DallaVex.Shared.Interfaces
{
    public interface IAZArrivalAirport
    {
        Airport SelectedDepartureAirport { get; set; }
        Airport PrevArrivalAirport { get; set; }
    }
}
