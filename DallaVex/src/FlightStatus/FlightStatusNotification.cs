using System;
using System.ComponentModel.DataAnnotations;

namespace DallaVex.FlightStatus
{
    /// <summary>
    /// Notification type enum
    /// </summary>
    public enum NotificationType
    {
        /// <summary>
        /// Other
        /// </summary>
        Other = 0,
        /// <summary>
        /// Payment Instruction
        /// </summary>
        PaymentInstruction = 1,
        /// <summary>
        /// Payment Reminder
        /// </summary>
        PaymentReminder = 2,
        /// <summary>
        /// Ticketing
        /// </summary>
        Ticketing = 3,
        /// <summary>
        /// Check in
        /// </summary>
        Checkin = 4,
        /// <summary>
        /// Boarding
        /// </summary>
        Boarding = 5,
        /// <summary>
        /// Mile
        /// </summary>
        Mile = 6,
        /// <summary>
        /// Flight
        /// </summary>
        Flight = 7,
        /// <summary>
        /// The explicit values are part of the contract; new members must take fresh numbers rather
        /// than reuse or shift these.
        /// </summary>
        TelveRiaPaymentRemainder = 8
    }

    public partial class FlightSubscriptionRequest
    {
        public string FlightNumber { get; set; }
        /// <summary>
        /// Route, FlightNumber and FlightDate identify the flight for which notifications are
        /// subscribed.
        /// </summary>
        public string Route { get; set; }
        public DateTime FlightDate { get; set; }
        public string DeviceToken { get; set; }
        /// <summary>
        /// Spelled Remainder; the property name is serialized, so renaming it changes the JSON
        /// field sent.
        /// </summary>
        public int RemainderValue { get; set; }
        public AppPlatform AppPlatform { get; set; }
    }
}
