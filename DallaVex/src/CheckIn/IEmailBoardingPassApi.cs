/*
 * Refit client for two boarding-pass email endpoints. Both post the same EmailBoardingPassRequest
 * body with the caller's Authorization header: one checks the address and the other sends the
 * email.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.CheckIn
{
    public interface IEmailBoardingPassApi
    {
        [Post("/flightcheckin-checkinapi/V1.0/api/BoardingPass/CheckEmail")]
        Task<CheckEmailAddressResponse> CheckEmailAddress([Body] EmailBoardingPassRequest emailBoardingPassRequest, [Header("Authorization")] string authorization);

        [Post("/flightcheckin-checkinapi/V1.0/api/BoardingPass/EmailBoardingPass")]
        Task<EmailBoardingPassResponse> SendEmail([Body] EmailBoardingPassRequest emailBoardingPassRequest, [Header("Authorization")] string authorization);
    }
}
