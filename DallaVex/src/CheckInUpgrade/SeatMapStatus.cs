/*
 * Seat map cell states; Blocked is 0, so it is the default.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum SeatMapStatus
    {
        Blocked = 0,
        Available = 1,
        Occupied = 2,
        Blank = 3
    }
}
