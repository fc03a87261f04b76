/*
 * Declares a Refit client that gets the privacy policy list from master data as JSON, passing the
 * caller's Authorization value.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking.Abstractions.PrivacyPolicy
{
    [Headers("Accept: application/json")]
    public interface IPrivacyPolicyApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/PrivacyPolicy/List")]
        Task<PrivacyPolicyResponse> PrivacyPolicyList([Header("Authorization")] string authorization);
    }
}
