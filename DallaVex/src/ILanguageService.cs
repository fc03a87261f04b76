/*
 * Declares fetching the language list at a given Fusillade priority.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex
{
    public interface ILanguageService
    {
        Task<LanguageRes> GetLanguageAsync(Priority priority, string authorization);
    }
}
