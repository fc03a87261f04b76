/*
 * Gender codes valued 1 to 5; no member has value 0.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum ACSGender
    {
        M = 1,
        F = 2,
        MI = 3,
        FI = 4,
        U = 5
    }
}
