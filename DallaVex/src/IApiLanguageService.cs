/*
 * Groups three language clients, one each for speculative, user-initiated and background priority.
 */
using Fusillade;
using Refit;

namespace DallaVex
{
    public interface IApiLanguageService
    {
        ILanguageApi Speculative { get; }
        ILanguageApi UserInitiated { get; }
        ILanguageApi Background { get; }
    }
}
