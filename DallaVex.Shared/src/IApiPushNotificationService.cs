/*
 * Holds one IPushNotificationApi instance for each request priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiPushNotificationService
    {
        IPushNotificationApi Speculative { get; }

        IPushNotificationApi UserInitiated { get; }
        IPushNotificationApi Background { get; }

    }
}
