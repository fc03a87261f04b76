/*
 * Request that identifies a push notification message only by its Id.
 */
namespace DallaVex.Shared
{
    public class PushNotificationMessageRequest
    {
        public string Id { get; set; }
    }
}
