/*
 * Holds one translation Refit client for each Fusillade priority: speculative, user-initiated and
 * background.
 */
namespace DallaVex.Shared
{
    public interface IApiLanguageTranslationService
    {
        ILanguageTranslationApi Speculative { get; }

        ILanguageTranslationApi UserInitiated { get; }
        ILanguageTranslationApi Background { get; }

    }
}
