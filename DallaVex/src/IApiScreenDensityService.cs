/*
 * Groups three screen density clients, one each for speculative, user-initiated and background
 * priority.
 */
using Fusillade;
using Refit;

namespace DallaVex
{
    public interface IApiScreenDensityService
    {
        IScreenDensityApi Speculative { get; }
        IScreenDensityApi UserInitiated { get; }
        IScreenDensityApi Background { get; }
    }
}
