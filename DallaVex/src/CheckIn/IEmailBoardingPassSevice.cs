/*
 * Priority-aware counterpart of IEmailBoardingPassApi, taking the same request type for both the
 * address check and the send.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.CheckIn
{
    public interface IEmailBoardingPassSevice
    {
        Task<CheckEmailAddressResponse> CheckEmailAddress(Priority priority, EmailBoardingPassRequest emailBoadingPassRequest, string authorization);
        Task<EmailBoardingPassResponse> SendEmail(Priority priority, EmailBoardingPassRequest emailBoadingPassRequest, string authorization);
    }
}
