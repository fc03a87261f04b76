/*
 * Groups three contact us clients, one each for speculative, user-initiated and background
 * priority.
 */
using Fusillade;
using Refit;

namespace DallaVex
{
    public interface IApiContactUsService
    {
        IContactUsApi Speculative { get; }
        IContactUsApi UserInitiated { get; }
        IContactUsApi Background { get; }
    }
}
