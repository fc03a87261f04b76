/*
 * Mirrors IPushNotificationApi with one method per call and the same request, authorization and
 * result types, adding a Fusillade Priority as the first parameter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Fusillade;

namespace DallaVex.Shared
{
    public interface IPushNotificationService
    {
        /// <summary>
        /// Keeps the list form, so a batch of registrations goes through one call.
        /// </summary>
        Task<OperationResult> RegisterDeviceForPushNotificationAsync(Priority priority, List<PushNotificationRequest> pushNotificationRequest, string authorization);

        Task<OperationResult> SubscribeDeviceForPushNotificationAsync(Priority priority, PushNotificationRequest pushNotificationRequest, string authorization);

        Task<OperationResult> UnsubscribeDeviceForPushNotificationAsync(Priority priority, PushNotificationRequest pushNotificationRequest, string authorization);

        Task<PushNotificationMessageResponse> GetPushNotificationMessageAsync(Priority priority, PushNotificationMessageRequest pushNotificationMessageRequest, string authorization);
    }
}
