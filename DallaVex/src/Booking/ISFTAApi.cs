/*
 * Declares a Refit client that posts an SFTARequest to the SFTA add route and returns an
 * OperationResult.
 */
using DallaVex.Shared;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface ISFTAApi
    {
        [Post("/otherflight-timaticapi/V1.0/api/SFTA/Add")]
        Task<OperationResult> GetSFTA([Body] SFTARequest sFTARequest, [Header("Authorization")] string authorization);
    }
}
