/*
 * Holds ticket confirmation values as settable strings plus an IsNextDay flag; no member computes
 * or checks anything.
 */
namespace DallaVex.Booking;

public class TicketConfirmationModel
{
    public string TicketPNR { get; set; }
    public string ArrivalDate { get; set; }
    public bool IsNextDay { get; set; }
    public string DepartureDate { get; set; }
    public string TotalFlightDuration { get; set; }
    public string DeparturetimeandAriportCode { get; set; }
    public string ArrivaltimeandAirportCode { get; set; }
    public string ArrivalAirportName { get; set; }
}
