/*
 * Refit client that GETs the language list from master data, asking for JSON and sending the
 * Authorization header.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex
{
    [Headers("Accept: application/json")]
    public interface ILanguageApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/Languages/List")]
        Task<LanguageRes> GetLanguage([Header("Authorization")]string authorization);
    }
}
