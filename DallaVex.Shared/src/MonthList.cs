/*
 * Pairs a month's display name and English name with its numeric value.
 */
namespace DallaVex.Shared
{
    public class MonthList
    {
        public string MonthName { get; set; }
        public string MonthEN { get; set; }
        public int Value { get; set; }
    }
}
