/*
 * Result of a subscription request: the OperationResult fields plus two strings for subscribed and
 * unsubscribed flights.
 */
using DallaVex.Shared;

namespace DallaVex.FlightStatus
{ 
    #region Response of Subscription

    public class SubscribeFlightResponse : OperationResult
    {
        public string SubscribedFlights { get; set; }
        public string UnubscribedFlights { get; set; }
    }
    #endregion
}
