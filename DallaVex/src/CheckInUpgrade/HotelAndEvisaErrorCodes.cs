/*
 * Declares shared string error codes for reservation and flight checks; callers read them as
 * static fields without creating an instance.
 */
namespace DallaVex.CheckInUpgrade
{
    public class HotelAndEvisaErrorCodes
    {
        public HotelAndEvisaErrorCodes()
        {
        }

        public static string ReservationNotFound = "RESERVATION_NOT_FOUND";
        public static string FlightNotInitialized = "FLIGHT_NOT_INITIALIZED";
        public static string FlightIsDomestic = "FLIGHT_IS_DOMESTIC";
        public static string FlightSegemntNotOperatedByET = "FLIGHT_SEGMENT_NOT_OPERATEDBY_ET";
    }
}
