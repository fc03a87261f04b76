/*
 * Holds one IUrlSchemeApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiUrlSchemeService
    {
        IUrlSchemeApi Speculative { get; }

        IUrlSchemeApi UserInitiated { get; }
        IUrlSchemeApi Background { get; }

    }
}
