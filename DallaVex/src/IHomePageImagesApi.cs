/*
 * Declares a Refit client that GETs the home page list from the master data API, passing
 * authorization as a header.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex
{
    [Headers("Accept: application/json")]
    public interface IHomePageImagesApi
    {
        [Get("/_masterdatasvc-masterdata/api/HomePage/GetHomePageList")]
        Task<HomePageInitializeResponse> GetHomePageList([Header("Authorization")] string authorization);        
    }
}
