using DallaVex.Shared;
using System.Collections.Generic;
using DallaVex.Booking.Exchange;

namespace DallaVex.Booking.Models.Payment
{
    public class InitializeExchangeRequest
    {
        /// <summary>
        /// The same payment setup type is also carried by TelveRiaSDKPaymentRequest.
        /// </summary>
        public GarraLinInitializePaymentReq Initializepayment { get; set; }
        public  CookieSabreDataRequest cookieSabreDataRequest { get; set; }
        /// <summary>
        /// Carries the itinerary parts the user picked from the exchange search results.
        /// </summary>
        public List<ItineraryPart> selectedItineraryParts { get; set; }
        public string PaymentId { get; set; }
    }
}
