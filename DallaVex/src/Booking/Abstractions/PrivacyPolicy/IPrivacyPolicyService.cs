/*
 * Declares fetching the privacy policy list with a Fusillade priority and authorization value.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking.Abstractions.PrivacyPolicy
{
    public interface IPrivacyPolicyService
    {
        Task<PrivacyPolicyResponse> GetPrivacyPolicyList(Priority priority, string authorization);
    }
}
