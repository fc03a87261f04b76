/*
 * Exposes one flight subscription API client for each request priority level, picked by the
 * caller.
 */
using Refit;

namespace DallaVex.FlightStatus
{
    public interface IApiFlightStatusNotificationService
    {
        IFlightStatusNotificationApi Speculative { get; }
        IFlightStatusNotificationApi UserInitiated { get; }
        IFlightStatusNotificationApi Background { get; }
    }
}
