/*
 * Response on eligibility for mile actions: an overall flag plus one LCR block each for gift,
 * transfer and buy.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// LCR Eligibility Response POCO
    /// </summary>
    public class LCREligibilityResponse : OperationResult
    {
        public bool IsEligible { get; set; }
        public LCR GiftMile { get; set; }
        public LCR TransferMile { get; set; }
        public LCR BuyMile { get; set; }
    }

    public class LCR
    {
        /// <summary>
        /// Each block carries its own flag, a maximum amount, and display link, image, name and
        /// description.
        /// </summary>
        public bool IsEligible { get; set; }
        public double MaximumAmount { get; set; }
        public string URL { get; set; }
        public string Image { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
