/*
 * Enrollment combo data: the service adds a Fusillade priority around IAmaduesTitleApi's Refit
 * GET, which sends no Authorization header.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IAmaduesTitleService
    {
        Task<UserEnrollmentGetBO> GetAmaduesTitleAsync(Priority priority);
    }

    [Headers("Accept: application/json")]
    public interface IAmaduesTitleApi
    {
        [Get("/api/MetaDataAPI/EnrollmentCombos")]
        Task<UserEnrollmentGetBO> GetAmaduesTitles();
    }
}
