/*
 * Adds to OperationResult a list of prohibited cards, each pairing an origin and a payment option
 * with a country.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking {
    public class ProhibitedCardResponse : OperationResult {
        public List<ProhibitedCard> ProhibitedCards { get; set; }
    }

    public class ProhibitedCard {
        public string ProhibitedOrigin { get; set; }
        public string ProhibitedPaymentOption { get; set; }
        public string Country { get; set; }
    }
}
