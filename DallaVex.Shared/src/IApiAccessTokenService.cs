/*
 * Holds one Refit token client for each Fusillade priority: speculative, user-initiated and
 * background.
 */
namespace DallaVex.Shared
{
    public interface IApiAccessTokenService
    {
        IAccessTokenApi Speculative { get; }

        IAccessTokenApi UserInitiated { get; }
        IAccessTokenApi Background { get; }

    }
}
