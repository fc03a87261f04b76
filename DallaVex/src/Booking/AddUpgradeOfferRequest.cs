/*
 * Request body for adding upgrade offers: a list of operations, each with an offer code, a
 * selection flag, the target travel part, miles and a cabin class, plus the shared cookie data.
 */
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class AddUpgradeOfferRequest
    {
        public List<UpgradeOfferOperation> upgradeOfferOperations { get; set; }
        public DallaVex.Shared.CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }

    public class UpgradeOfferOperation
    {
        public string code { get; set; }
        public bool offerSelected { get; set; }
        public SelectedTravelPart1 selectedTravelPart { get; set; }
        public double Miles { get; set; }
        public string CabinClass { get; set; }
    }

    public class SelectedTravelPart1
    {
        [Newtonsoft.Json.JsonProperty("@id")]
        public string id { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public string departure { get; set; }
        public string type { get; set; }
    }

}
