/*
 * Service counterpart of the loyalty API, with no login call: each method takes the same request
 * and returns the same type as an ISelroRiaApi call, adding a Fusillade Priority. Parameter order
 * varies: activities, expiry status, member fetch and consent put the request before Priority, and
 * the rest put Priority first, so check the order at each call site. Some names differ from the
 * API's, such as EnrollmentAsync for registration.
 */
using DallaVex.Shared.Models;
using DallaVex.Shared.Models.User;
using System.Collections.Generic;
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
	public interface ISelroRiaService
	{
		Task<ActivityRes> GetActivitiesAsync(ActivityReq activityRequest, Priority priority, string authorization);

		Task<MyExpiryStatusRes> GetMyExpiryStatusAsync(MyStatusReq myStatusReq, Priority priority, string authorization);

		Task<SelroriaEnrollmentResponse> EnrollmentAsync(Priority priority, SelroriaEnrollmentRequest selroriaEnrollmentRequest, string authorization);

        Task<UserLoginRes> ResetPasswordwithMembershipAsync(Priority priority, SelroriaResetPasswordRequestwithMembership resetPasswordRequestwithMembership, string authorization);

        Task<OperationResultStatus> ResetPasswordwithPasswordAsync(Priority priority, SelroriaResetPasswordRequestWithPassword resetPasswordRequestwithPassword, string authorization);

        Task<List<RetroactiveMileageClaimBOResponse>> RetroClaimOnEtFlight(Priority priority, RetroactiveMilageClaimBOReq retroactiveMilageClaimBOReq, string authorization);

        Task<List<RetroactiveMileageClaimBOResponse>> RetroClaimOnPartnerFlight(Priority priority, PartnerRetroactiveMileageClaimBOReq partnerRetroactiveMileageClaimBOReq, string authorization);

        Task<ViewMembershipCardResponse> ViewMembershipCardAsync(Priority priority, Models.User.ViewMembershipCardRequest viewMembershipCardRequest, string authorization);

        /// <summary>
        /// Takes the same SelroriaChangePassword request as ChangePasswordAsync in the API.
        /// </summary>
        Task<OperationResultStatus> SebamilesChangePasswordAsync(Priority priority, Models.User.SelroriaChangePassword changePasswordRequest, string authorization);

        Task<MemberFetchResponse> MemberFetchAsync(MemberFetchRequest memberFetch, Priority priority, string authorization);
        Task<ConsentAcceptanceRes> CommunicationPreferenceAsync(ConsentAcceptanceReq communicationPreference, Priority priority, string authorization);
    }
}
