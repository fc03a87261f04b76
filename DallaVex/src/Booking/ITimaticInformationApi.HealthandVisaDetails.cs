/*
 * Defines the Refit client that POSTs a travel health and visa request as the request body and
 * returns the matching Timatic response.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface ITimaticInformationApi
    {
        [Post("/otherflight-timaticapi/V1.0/api/HealthandVisa/Details")]
        Task<TimaticVisaAndHealthResponse> GetTimaticInformation([Body]TimaticVisaAndHealthRequest timaticInformationRequest, [Header("Authorization")]string authorization);
    }
}
