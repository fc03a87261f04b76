/*
 * Holds the lower, starting and upper amounts for a slider, kept as text.
 */
namespace DallaVex.Shared
{
    public class SliderRules
    {
        public string lowerAmount { get; set; }
        public string startingAmount { get; set; }
        public string upperAmount { get; set; }
    }
}
