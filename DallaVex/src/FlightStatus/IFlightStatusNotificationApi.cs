/*
 * Refit contract that subscribes a device token to notifications for one flight by POSTing a
 * FlightSubscriptionRequest with an Authorization header.
 */
using Refit;
using System.Threading.Tasks;

namespace DallaVex.FlightStatus
{
    [Headers("Accept: application/json")]
    public interface IFlightStatusNotificationApi
    {
        [Post("/notificationapi-notificationapi/V1.0/api/FlightRegistration/SubscribeFlight")]
        Task<SubscribeFlightResponse> GetStatusNotification([Body] FlightSubscriptionRequest notificationRequest, [Header("Authorization")] string authorization);
    }
}
