/*
 * Refit client that GETs home-page images for a screen size, platform and density; unattributed
 * parameters travel as query-string values, and the authorization string travels as a header.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex
{
    public interface IScreenDensityApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/HomePage/GetHomePageImages")]
        Task<HomePageImageResponse> GetScreenDensity(string screenSize, AppPlatform AppPlatform,
        ScreenDensityAndroid ScreenDensityAndroid,
        ScreenDensityiOS ScreenDensityiOS,
        [Header("Authorization")] string authorization);

    }
}
