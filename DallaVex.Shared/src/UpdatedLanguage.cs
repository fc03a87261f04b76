/*
 * Reads the cached LanguageTranslationResponse under a localized key from Akavache's LocalMachine
 * cache, and falls back to an empty response. The constructor builds a LanguageTranslationService
 * over an ApiLanguageTranslationService created with null, and keeps it in a field.
 */
using Akavache;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public class UpdatedLanguage
    {
        private ILanguageTranslationService iLanguageTranslationService;
        public UpdatedLanguage()
        {
            iLanguageTranslationService = new LanguageTranslationService(new ApiLanguageTranslationService(null));
        }
        /// <summary>
        /// Implementation of UpdatedLanguage from Cache
        /// </summary>
        /// <returns></returns>
        public async Task<LanguageTranslationResponse> GetUpdatedLanguageAsync()
        {
            bool hasUpdatedLanguageList = true;
            // On a miss the factory clears the flag, and its empty response is stored with a
            // one-year expiry. Later calls then find that stored entry and return it instead of a
            // new empty response.
            LanguageTranslationResponse UpdatedLanguageListResponse = await BlobCache.LocalMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.LanguageTranslation),
                             () =>
                             {
                                 hasUpdatedLanguageList = false;
                                 return new LanguageTranslationResponse();
                             }, new DateTimeOffset(DateTime.SpecifyKind(DateTime.UtcNow.AddYears(1), DateTimeKind.Unspecified), TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow))).GetAwaiter();

            if (hasUpdatedLanguageList && UpdatedLanguageListResponse != null)
            {
                return UpdatedLanguageListResponse;
            }
            else
            {
                return new LanguageTranslationResponse();
            }
        }
    }
}
