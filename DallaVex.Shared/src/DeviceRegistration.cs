/*
 * Data carriers for a device's push registration and for a notification's action with its
 * key/value data.
 */
using System;
namespace DallaVex.Shared
{
    public class DeviceRegistration
    {
        public string Platform { get; set; }

        public string Handle { get; set; }

        public string[] Tags { get; set; }
    }

    public class NotificationPayload
    {
        public NotificationPayload()
        {
            // Payload starts empty, so readers need not check it for null.
            Payload = new System.Collections.Generic.Dictionary<string, string>();
        }
        public string Action { get; set; }
        public System.Collections.Generic.Dictionary<string, string> Payload { get; set; }
    }
}
