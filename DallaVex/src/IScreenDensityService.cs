/*
 * Declares fetching home-page images at a Fusillade priority, selected by screen size, platform
 * and Android or iOS density.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex
{
    public interface IScreenDensityService
    {
        Task<HomePageImageResponse> GetScreenDensityAsync(Priority priority, string screenSize, AppPlatform AppPlatform,
            ScreenDensityAndroid ScreenDensityAndroid, ScreenDensityiOS ScreenDensityiOS, string authorization);
    }
}
