/*
 * Translations: the service adds a Fusillade priority, and ILanguageTranslationApi is the Refit
 * master-data GET that returns the translation list, sending an Authorization header.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface ILanguageTranslationService
    {
        Task<LanguageTranslationResponse> GetUpdatedLanguageAsync(Priority priority, string authorization);
    }

    [Headers("Accept: application/json")]
    public interface ILanguageTranslationApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/LanguageTranslation/List")]
        Task<LanguageTranslationResponse> GetUpdatedLanguage([Header("Authorization")] string authorization);
    }

}
