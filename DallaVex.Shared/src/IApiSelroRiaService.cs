/*
 * Holds one ISelroRiaApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiSelroRiaService
    {
        ISelroRiaApi Speculative { get; }

        ISelroRiaApi UserInitiated { get; }
        ISelroRiaApi Background { get; }

    }
}
