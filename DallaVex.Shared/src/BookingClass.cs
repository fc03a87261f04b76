/*
 * Booking cabin tiers with implicit values, so Economy is 0 and CloudeNine is 3.
 */
namespace DallaVex.Shared
{
    public enum BookingClass
    {
        Economy,
        Business,
        First,
        CloudeNine
    }
}
