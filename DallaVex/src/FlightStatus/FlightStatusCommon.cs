/*
 * Shared enums for the request span and the client platform, with Android starting at 1.
 */
using static DallaVex.FlightStatus.FlightStatusByRoute;

namespace DallaVex.FlightStatus
{
    public enum RequestType
    {
        EMPTY,
        DAY,
        WEEK
    }
    public enum AppPlatform
    {
        Android = 1,
        IOS
    }
}
