/*
 * Holds one fare brand for comparison: its name, ID, an attribute and its value, and flags for
 * domestic travel, mile upgrades and priority check-in.
 */
namespace DallaVex.Booking
{
    public class BrandeComapeFare
    {
        public string Brand { get; set; }
        public string BrandID { get; set; }
        public string BrandAttribiute { get; set; }
        public string BrandValue { get; set; }
        public bool IsDomestic { get; set; }
        public bool IsMileUpgradeAllowed { get; set; }
        public bool IsPriorityCheckeinAllowed { get; set; }
    }
}
