/*
 * Document groups numbered implicitly 0 to 2, so Normal is the default value.
 */
namespace DallaVex.Booking
{
    public enum DocumentGroup
    {
        Normal,
        Seaman,
        Diplomat
    }
}
