/*
 * Service form of the upgrade lookup, adding a Fusillade Priority and passing authorization
 * through.
 */
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface IPlusGradeService
    {
        Task<PlusGradeResponse> GetPlusGrade(Priority priority, PlusGradeRequest plusGradeRequest, string authorization);
      
    }
}
