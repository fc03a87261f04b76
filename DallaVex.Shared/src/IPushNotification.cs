/*
 * Device-side store of push messages: save one response, read all of them back, or delete one by
 * its Id with a bool result.
 */
using DallaVex.Shared.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IPushNotification
    {
        Task SaveNotificationAsync(PushNotificationMessageResponse myReservation);
        Task<List<PushNotificationMessageResponse>> GetNotificationAsync();
        Task<bool> DeleteMyPushNotificationAsync(string Id);
    }
}
