/*
 * Priority-aware counterpart of ICheckInApi, with one method per API call. Some names differ from
 * the API: DocumentUpdate matches DocumentsUpdate, and CheckInPnrFilterAsync matches
 * GetCheckInPnrFilter.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.CheckInUpgrade
{
    public interface ICheckInService
    {
        /// <summary>
        /// A fixed bearer string is the default when authorization is omitted. Only this method,
        /// GetBoardingPass and GetMyTripDetail declare that default; the other four require an
        /// explicit value.
        /// </summary>
        Task<PNRlookupResponse> GetCheckInInformationAsync(Priority priority, PNRLookupRQ pNRLookupRQ, string authorization = "Bearer OAUTH-TOKEN");
        Task<CheckInResponse> DocumentUpdate(Priority priority, DocumentUpdateRQ documentUpdateRQ, string authorization);
        Task<CheckInResponse> Checkin(Priority priority, CheckinRequest checkinRequest, string authorization);
        Task<BoardingPassResponse> GetBoardingPass(Priority priority, BoardingPassRequest boardingPassRequest, string authorization = "Bearer OAUTH-TOKEN");
        Task<MyTripsWebProfileResponse> GetMyTripDetail(Priority priority, MyTripsWebProfileRequest myTripsWebProfileRequest, string authorization = "Bearer OAUTH-TOKEN");
        Task<TimaticVerifyResponse> TimaticVerify(Priority priority, TimaticVerifyRequest timaticAddRequest, string authorization);
        Task<CheckInPnrFilterResponse> CheckInPnrFilterAsync(Priority priority, CheckInPnrFilterRequest pnrFilterRequest, string authorization);
    }
}
