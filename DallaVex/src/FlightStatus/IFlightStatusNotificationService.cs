/*
 * Contract for subscribing to flight notifications at a chosen request priority, with the caller
 * supplying the Authorization value.
 */
using System.Threading.Tasks;
using Fusillade; //3rd party library

namespace DallaVex.FlightStatus
{
    public interface IFlightStatusNotificationService
    {
        Task<SubscribeFlightResponse> GetStatusNotificationAsync(Priority priority,
                                                         FlightSubscriptionRequest notificationRequest, string authorization);
    }
}
