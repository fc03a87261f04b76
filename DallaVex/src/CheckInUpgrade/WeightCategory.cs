/*
 * Passenger weight categories; NotSelected is 0, so an unset value reads as NotSelected.
 */
namespace DallaVex.CheckInUpgrade
{
    public enum WeightCategory
    {
        ADULT_MALE = 1,
        ADULT_FEMALE = 2,
        CHILD = 3,
        INFANT = 4,
        NotSelected = 0
    }
}
