/*
 * Holds one IPNRStatusApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiPNRStatusService
    {
        IPNRStatusApi Speculative { get; }

        IPNRStatusApi UserInitiated { get; }
        IPNRStatusApi Background { get; }

    }
}
