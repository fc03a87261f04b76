using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking.Helpers
{
    /// <summary>
    /// The push-notification client the purchase requests read: the platform, the departure date
    /// of the trip being bought (when one is known) and the device's channel id.
    /// </summary>
    public class PushNotificationsManager
    {
        static readonly PushNotificationsManager client = new PushNotificationsManager();

        public static PushNotificationsManager GetClientInstance => client;

        public string NotificationPlatform { get; set; } = Device.RuntimePlatform;

        public string DepartureDate { get; set; }

        string channelID;
        public string ChannelID
        {
            get => channelID ?? Settings.Current.ChannelId;
            set => channelID = value;
        }
    }
}
