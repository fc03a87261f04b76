/*
 * Describes the award payment option. FareSlider lists the selectable mixes of cash and award
 * amounts, each tick pairing a MoneyAmount with an AwardAmount, and marks the current tick both by
 * index and by value. AwardTotal and CashTotal give the two totals on the same BasePrice and
 * BaseAwardPrice bases as the tick amounts.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
	public class PaymentOptionAWARDResponse : OperationResult
    {
		public PaymentOptionAWARDResponse()
        {
			ancillaryToggles = new List<object>();

		}
        public FareSlider fareSlider { get; set; }
        public List<object> ancillaryToggles { get; set; }
        public AwardTotal awardTotal { get; set; }
        public CashTotal cashTotal { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
    }

    public class MoneyAmount : BasePrice { }

    public class AwardAmount : BaseAwardPrice { }

    public class AwardMoneyTick
    {
        public MoneyAmount moneyAmount { get; set; }
        public AwardAmount awardAmount { get; set; }
    }

    public class CurrentTick
    {
        public MoneyAmount moneyAmount { get; set; }
        public AwardAmount awardAmount { get; set; }
    }

    public class FareSlider
    {
        public IList<AwardMoneyTick> awardMoneyTicks { get; set; }
        /// <summary>
        /// currentPositionIndex indexes into awardMoneyTicks and currentTick repeats that tick's
        /// amounts. Nothing here keeps the two in step.
        /// </summary>
        public int currentPositionIndex { get; set; }
        public CurrentTick currentTick { get; set; }
    }

    public class AwardTotal : BaseAwardPrice { }

    public class CashTotal : BasePrice { }
}
