/*
 * Refit GET for upgrade data; the request object has no attribute, so Refit sends its properties
 * as query-string values.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    public interface IPlusGradeApi
    {
        [Get("/flightplusgrade-plusgradeapi/v1.0/api/PlusGrade/GetPlusGrade")]
        Task<PlusGradeResponse> GetPlusGrade(PlusGradeRequest plusGradeRequest, [Header("Authorization")] string authorization);

    }
}
