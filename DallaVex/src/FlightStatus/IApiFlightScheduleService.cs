/*
 * Exposes one schedule API client for each request priority level.
 */
using Refit;

namespace DallaVex.FlightStatus
{
    public interface IApiFlightScheduleService
    {
        IFlightScheduleApi Speculative { get; }
        IFlightScheduleApi UserInitiated { get; }
        IFlightScheduleApi Background { get; }
    }
}
