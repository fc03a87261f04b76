/*
 * Groups three app version clients, one each for speculative, user-initiated and background
 * priority.
 */
using Fusillade;
using Refit;

namespace DallaVex
{
    public interface IApiAppVersionService
    {
        IAppVersionApi Speculative { get; }
        IAppVersionApi UserInitiated { get; }
        IAppVersionApi Background { get; }
    }
}
