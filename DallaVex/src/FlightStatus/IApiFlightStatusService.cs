/*
 * Status API clients per priority; FlightStatusService picks one from its Priority argument.
 */
using Refit;

namespace DallaVex.FlightStatus
{
    public interface IApiFlightStatusService
    {
        IFlightStatusApi Speculative { get; }
        IFlightStatusApi UserInitiated { get; }
        IFlightStatusApi Background { get; }
    }
}
