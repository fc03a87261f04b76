/*
 * Request body for subscribing a device to flight-status notifications, or unsubscribing it, for
 * one or more flights. Each entry names the flight and its airports and gives departure and
 * arrival dates split into string parts. It also carries device, platform, notification type,
 * language and the current flight status.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.FlightStatus
{
    #region Request Of Subscription
    public partial class FlightSubscriptionRequest
    {
        public List<FlightStatusNotificationRequest> FlightSubscriptionRequests { get; set; }
        public FlightSubscriptionRequest()
        {
            // Starts empty so entries can be added straight away.
            FlightSubscriptionRequests = new List<FlightStatusNotificationRequest>();
        }
    }
    public class FlightStatusNotificationRequest
    {
        public string FlightNumber { get; set; }
        public string Carrier { get; set; }
        public string DepartureAirport { get; set; }
        public string ArrivalAirport { get; set; }
        public DepartureDate DepartureDate { get; set; }
        public ArrivalDate ArrivalDate { get; set; }
        public string DeviceId { get; set; }
        public GeneralStatusEnum FlightStatus { get; set; }
        public bool IsSubscribing { get; set; }
        public AppPlatform Platform { get; set; }
        public NotificationType NotificationType { get; set; }
        public bool IsUrbanAirShip { get; set; }
        public string Language { get; set; }
        public FlightStatusNotificationRequest()
        {
            // Both date objects are created here, so callers can set Year, Month, Day and Time
            // without null checks.
            DepartureDate = new DepartureDate();
            ArrivalDate = new ArrivalDate();
         
        }
    }
   public class DepartureDate
    {
        /// <summary>
        /// Each part is a free-form string. No format or range is checked in this file.
        /// </summary>
        public string Year { get; set; }
        public string Month { get; set; }
        public string Day { get; set; }
        public string Time { get; set; }
    }
     public class ArrivalDate
    {
        public string Year { get; set; }
        public string Month { get; set; }
        public string Day { get; set; }
        public string Time { get; set; }
    }

    #endregion
}
