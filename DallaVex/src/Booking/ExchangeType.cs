/*
 * Exchange scope values; Unknown is 0, so an unset field reads as Unknown.
 */
namespace DallaVex.Booking
{
    public enum ExchangeType
    {
        Unknown,
        Inbound,
        Outbound,
        Both,
        Segment
    }
}
