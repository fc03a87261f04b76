
/*
 * Holds the selected and previous departure and arrival airports, implementing both airport
 * interfaces through settable properties.
 */
namespace DallaVex.Shared.Interfaces
{
    public class AZAirport : IAZDepartureAirport, IAZArrivalAirport
    {
        public Airport SelectedArrivalAirport { get; set; }
        public Airport PrevArrivalAirport { get; set; }


        public Airport SelectedDepartureAirport { get; set; }
        public Airport PrevDepartureAirport { get; set; }
    }
}
