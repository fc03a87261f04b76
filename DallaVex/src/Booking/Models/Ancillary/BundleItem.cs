/*
 * Describes one item inside an ancillary bundle, carrying its own code and the code of its group.
 */
namespace DallaVex.Booking.Models.Ancillary
{
    public class BundleItem
    {
        public string code { get; set; }
        public string groupCode { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public string TermsAndConditions { get; set; }
    }
}
