/*
 * Lists notification categories with implicit values in declaration order, so Other is zero and
 * the default. The second group continues the numbering, starting at ten with
 * BoardingNotification.
 */
namespace DallaVex
{
    public enum NotificationType
    {
        Other,
        PaymentInstruction,
        PaymentReminder,
        Ticketing,
        Checkin,
        Boarding,
        Mile,
        Flight,
        CustomEvent,
        FrequentTraveller,
        // The "type" extras a push notification carries (UrbanAirshipReceiver compares their names).
        BoardingNotification,
        CheckInClosedNotification,
        PaymentInstructionNotification,
        PaymentReminderNotification,
        TicketingNotification,
        MilesNotification,
        FlightInformationChangeNotification,
        OtherNotification,
        mPointGoPartnerSyncRequestNotification
    }
}
