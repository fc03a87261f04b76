/*
 * Pairs a WeightCategory with a passenger type string and a flag that says whether the category is
 * required.
 */
namespace DallaVex.CheckInUpgrade
{
    public class WeightCategoryInfoModel
    {
        public WeightCategory WeightCategory { get; set; }
        public string PassengerType { get; set; }
        public bool IsWeightCategoryRequired { get; set; }
    }
}
