/*
 * Holds one promotion: an image name and a location, with the from-date and price kept as unparsed
 * strings.
 */
namespace DallaVex.Shared
{
    public class Promotion
    {
        public string ImageName { get; set; }
        public string Location { get; set; }
        public string FromDate { get; set; }
        public string Price { get; set; }
    }
}
