/*
 * Response to a fare comparison. Rules holds itinerary parts and, per passenger type, change and
 * refund fees, upgrade and check-in flags, and baggage text. Each fee side says whether the change
 * is allowed and gives a Penalty price.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class GetFareCompareResponse : OperationResult
    {
        public Rules rules { get;set;}
        /// <summary>
        /// This is a single string here, while the request sends a list of integers.
        /// </summary>
        public string shoppingBasketHashCode { get; set; }
    }

    public class Rules
    {
        /// <summary>
        /// Both lists start empty, so a fresh Rules never exposes null lists, but the public
        /// setters can still replace them with null.
        /// </summary>
        public Rules()
        {
            this.itineraryPart = new List<ItineraryPartResponse>();
            this.passengerFareRule = new List<PassengerFareRule>();
        }
        public List<ItineraryPartResponse> itineraryPart { get; set; }
        public List<PassengerFareRule> passengerFareRule { get; set; }
      
    }

    public class PassengerFareRule
    {
        public string passengerType { get; set; }
        public ChangesFees changesFees { get; set; }
        public RefundFees refundFees { get; set; }
        public bool IsMileUpgradeAllowed { get; set; }
        public bool IsPriorityCheckeinAllowed { get; set; }
        public string CabinBaggage { get; set; }
        public string freeCheckedinBaggage { get; set; }
    }

    public class RefundFees
    {
        public BeforeFee2 beforeFee { get; set; }
        public AfterFee2 afterFee { get; set; }
    }

    public class ChangesFees
    {
        public BeforeFee beforeFee { get; set; }
        public AfterFee afterFee { get; set; }
    }
    /// <summary>
    /// Adds nothing to BasePrice and only gives the penalty amount its own type name.
    /// </summary>
    public class Penalty : BasePrice
    {
    }

    public class BeforeFee
    {
        public bool allowed { get; set; }
        public Penalty penalty { get; set; }
    }

    public class AfterFee
    {
        public bool allowed { get; set; }
        public Penalty penalty { get; set; }
    }

    public class BeforeFee2
    {
        public bool allowed { get; set; }
        public Penalty penalty { get; set; }
    }

    public class AfterFee2
    {
        public bool allowed { get; set; }
        public Penalty penalty { get; set; }
    }

}
