/*
 * Declares the service that fetches the home page list at a chosen priority.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex
{
    public interface IHomePageImagesService
    {
        Task<HomePageInitializeResponse> GetHomePageListAsync(Priority priority, string authorization);
    }
}
