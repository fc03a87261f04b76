/*
 * Declares a Refit client for Timatic visa and health data whose single GET has an empty route, so
 * it targets the base address.
 */
using Fusillade;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface ITimaticInformationApi
    {
        [Get("")]
        System.Threading.Tasks.Task<TimaticVisaAndHealthResponse> GetTimaticInformation(TimaticVisaAndHealthRequest timaticInformationRequest, [Header("Authorization")] string authorization);
    }
}
