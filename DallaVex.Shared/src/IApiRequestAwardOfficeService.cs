/*
 * Holds one IRequestAwardOfficeApi instance for each request priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiRequestAwardOfficeService
    {
        IRequestAwardOfficeApi Speculative { get; }

        IRequestAwardOfficeApi UserInitiated { get; }
        IRequestAwardOfficeApi Background { get; }

    }
}
