/*
 * Only one eligibility kind, CHECK_IN, valued 1; 0 has no name.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum EligibilityType
    {
        CHECK_IN = 1
    }
}
