/*
 * Manage-trip PNR initialization: the service adds a Fusillade priority, and IMyReservationApi is
 * the Refit POST that sends the request as the body with an Authorization header. It returns
 * InitializeSeatsMTOResponse, the type that IManageTripOption's methods consume.
 */
using Fusillade;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IMyReservationService
    {
        Task<InitializeSeatsMTOResponse> InitializePassengerPNR(
                Priority priority,
                InitializeSeatsMTORequest initializeSeatsMTORequest,
                string authorization);
    }

    [Headers("Accept: application/json")]
    public interface IMyReservationApi
    {
        [Post("/managetrip-managetripapi/V1.0/api/passenger/PNR")]
        Task<InitializeSeatsMTOResponse> InitializePassengerPNR(
            [Body]InitializeSeatsMTORequest initializeSeatsMTORequest,
            [Header("Authorization")] string authorization);
    }
}
