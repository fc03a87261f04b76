/*
 * Refit client for the check-in backend: PNR lookup and filtered PNR lookup, document update,
 * Timatic verification, check-in, boarding-pass retrieval and trip details. Each call posts a JSON
 * body and passes the caller's string as the Authorization header. Document update and check-in
 * return the same CheckInResponse type.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.CheckInUpgrade
{
    [Headers("Accept: application/json")]
    public interface ICheckInApi
    {
        [Post("/flightcheckin-checkinapi/V1.0/api/PNR/LookupV2")]
        Task<PNRlookupResponse> GetCheckInInformation([Body] PNRLookupRQ pNRLookupRQ, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/Update/DocumentV2")]
        Task<CheckInResponse> DocumentsUpdate([Body] DocumentUpdateRQ documentUpdateRQ, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/Timatic/Verify")]
        Task<TimaticVerifyResponse> TimaticVerify([Body] TimaticVerifyRequest timaticAddRequest, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/PNR/Checkin")]
        Task<CheckInResponse> Checkin([Body] CheckinRequest checkinRequest, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/BoardingPass/Get")]
        Task<BoardingPassResponse> GetBoardingPass([Body] BoardingPassRequest boardingPassRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// This route sits under the loyalty profile API, not the check-in API. It shares only the
        /// client's base address with the other calls here.
        /// </summary>
        [Post("/loyality-profileapi/V1.0/api/DrareviaMile/MyTrips")]
        Task<MyTripsWebProfileResponse> GetMyTripDetail([Body] MyTripsWebProfileRequest myTripsWebProfileRequest, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/PNR/Filtered")]
        Task<CheckInPnrFilterResponse> GetCheckInPnrFilter([Body] CheckInPnrFilterRequest pnrFilterRequest, [Header("Authorization")] string authorization);
    }
}
