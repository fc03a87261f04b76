/*
 * Refit contract for the loyalty service: login, activities, expiry status, enrolment, password
 * resets, retroactive mileage claims, digital card, password change, member fetch and consent
 * update. Every call posts a JSON body, and Login is the only one that sends no Authorization
 * header.
 */
using DallaVex.Shared.Models;
using DallaVex.Shared.Models.User;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface ISelroRiaApi
    {

        [Post("/api/AuthenticationAPI/LogIn")]
        Task<UserLoginRes> Login([Body] UserLogInBOReq loginRequest);

        [Post("/api/ActivitiesAPI/Activities")]
        Task<ActivityRes> GetActivities([Body] ActivityReq activityRequest, [Header("Authorization")] string authorization);

        [Post("/api/Status/MyExpiryStatus")]
        Task<MyExpiryStatusRes> GetMyExpiryStatus([Body] MyStatusReq myStatusReq, [Header("Authorization")] string authorization);

        [Post("/api/ProfileAPI/Register")]
        Task<SelroriaEnrollmentResponse> SelroriaRegister([Body] SelroriaEnrollmentRequest selroriaEnrollmentRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// Reset by membership returns UserLoginRes, while reset by password on the next route
        /// returns OperationResultStatus, so callers read different fields from the two.
        /// </summary>
        [Post("/api/ProfileAPI/ForgetMembership")]
        Task<UserLoginRes> ResetPasswordwithMembership([Body] SelroriaResetPasswordRequestwithMembership resetPasswordRequest, [Header("Authorization")] string authorization);

        [Post("/api/ProfileAPI/ResetPin")]
        Task<OperationResultStatus> ResetPasswordwithPassword([Body] SelroriaResetPasswordRequestWithPassword resetPasswordRequest, [Header("Authorization")] string authorization);

        /// <summary>
        /// The ET-flight and partner-flight claim calls both return a list of
        /// RetroactiveMileageClaimBOResponse rather than a single response.
        /// </summary>
        [Post("/api/RetroactiveMileageClaimAPI/ETRegisterClaim")]
        Task<List<RetroactiveMileageClaimBOResponse>> RetroClaimOnEtFlight([Body] RetroactiveMilageClaimBOReq retroactiveMilageClaimBOReq, [Header("Authorization")] string authorization);

        [Post("/api/RetroactiveMileageClaimAPI/PartnerRegisterClaim")]
        Task<List<RetroactiveMileageClaimBOResponse>> RetroClaimOnPartnerFlight([Body] PartnerRetroactiveMileageClaimBOReq partnerRetroactiveMileageClaimBOReq, [Header("Authorization")] string authorization);
         
        /// <summary>
        /// Names its request type in Models.User by full name, as does the password change below.
        /// </summary>
        [Post("/api/Digtal/Card")]
        Task<ViewMembershipCardResponse> OnViewDigitalMembershipCardAsync([Body] Models.User.ViewMembershipCardRequest viewMembershipCardRequest, [Header("Authorization")] string authorization);

        [Post("/api/ProfileAPI/ChangePass")]
        Task<OperationResultStatus> ChangePasswordAsync([Body] Models.User.SelroriaChangePassword ChangePasswordRequest, [Header("Authorization")] string authorization);

        [Post("/api/ProfileAPI/MemberFetch")]
        Task<MemberFetchResponse> MemberFetchAsync([Body] MemberFetchRequest memberFetchRequest, [Header("Authorization")] string authorization);

        [Post("/api/AuthenticationAPI/UpdateConsent")]
        Task<ConsentAcceptanceRes> CommunicationPreferenceAsync([Body] ConsentAcceptanceReq consentAcceptanceReqhRequest, [Header("Authorization")] string authorization);
    }
}
