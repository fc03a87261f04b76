/*
 * Passenger age types valued 1 to 3; value 0 has no name.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum PassengerTypeEnum
    {
        Adult = 1,
        Child = 2,
        Infant = 3
    }
}
