/*
 * Registration data for push notifications: device, notification type, language and platform, plus
 * booking and flight details. Dates, numbers and codes are plain strings and are passed on as
 * given.
 */
using System;

namespace DallaVex.Shared
{
    public class PushNotificationRequest
    {
        public string DeviceId { get; set; }
        public NotificationType Type { get; set; }
        public string Language { get; set; }
        public AppPlatform Platform { get; set; }
        public string PNR { get; set; }
        public string FrequentFlyerNumber { get; set; }
        public string FlightNumber { get; set; }
        public string OriginAirport { get; set; }
        public string DestinationAirport { get; set; }
        public string DepartureDate { get; set; }
        public string PaymentCode { get; set; }
    }
}
