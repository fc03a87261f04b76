/*
 * Holds one IRefreshTokenApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiRefreshTokenService
    {
        IRefreshTokenApi Speculative { get; }

        IRefreshTokenApi UserInitiated { get; }
        IRefreshTokenApi Background { get; }

    }
}
