/*
 * Refit contract for the notification service: register devices, enable or disable one device's
 * subscription, and fetch message content. Each call posts a JSON body and forwards an
 * Authorization header. Registration and subscription calls return OperationResult, while the
 * message fetch returns PushNotificationMessageResponse, the same type IPushNotification stores.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
    [Headers("Accept: application/json")]
    public interface IPushNotificationApi
    {
        /// <summary>
        /// Takes a list, so several registrations go out in one request; the subscription calls
        /// take a single request.
        /// </summary>
        [Post("/notificationapi-notificationapi/V1.0/api/Register/Initializes")]
        Task<OperationResult> RegisterForPushNotification([Body] List<PushNotificationRequest> pushNotificationRequest, [Header("Authorization")] string authorization);

        [Post("/notificationapi-notificationapi/V1.0/api/Subscription/Enable")]
        Task<OperationResult> SubscribePushNotification([Body]  PushNotificationRequest pushNotificationRequest, [Header("Authorization")] string authorization);

        [Post("/notificationapi-notificationapi/V1.0/api/Subscription/Disable")]
        Task<OperationResult> UnsubscribePushNotification([Body]  PushNotificationRequest pushNotificationRequest, [Header("Authorization")] string authorization);

        [Post("/notificationapi-notificationapi/V1.0/api/NotificationMessage/GetMessage")]
        Task<PushNotificationMessageResponse> GetPushNotificationMessage([Body]  PushNotificationMessageRequest pushNotificationMessageRequest, [Header("Authorization")] string authorization);
    }
}
