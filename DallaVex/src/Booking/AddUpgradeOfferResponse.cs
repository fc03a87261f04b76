/*
 * Response to adding upgrade offers: the shared OperationResult plus one result per operation,
 * each with its offer code, travel part, passenger index and success flag, and the cookie data
 * sent back.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class AddUpgradeOfferResponse : OperationResult
    {
        public List<UpgradeOfferOperationResult> upgradeOfferOperationResults { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
    }

    public class UpgradeOfferOperationResult
    {
        public string code { get; set; }
        public SelectedTravelPart1 selectedTravelPart { get; set; }
        public int passengerIndex { get; set; }
        public bool successful { get; set; }
    }

}
