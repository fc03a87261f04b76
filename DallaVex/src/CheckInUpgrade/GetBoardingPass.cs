/*
 * The request names the passenger flight ids wanted, along with session data and an output format.
 * In the response, each passenger flight id is paired with its pass through BoardingPassElement.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class BoardingPassRequest
    {
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public List<string> passengerFlightIds { get; set; }
        public bool returnSession { get; set; }
        public string outputFormat { get; set; }
    }
    public class BoardingPassResponse : OperationResult
    {

        public Reservation Reservation { get; set; }
        public List<BoardingPassElement> BoardingPasses { get; set; }
        public List<Result> Results { get; set; }
    }

    public class BoardingPassElement
    {
        public string PassengerFlightId { get; set; }
        public BoardingPassRS BoardingPass { get; set; }
    }
    /// <summary>
    /// A plain pair of value and code strings.
    /// </summary>
    public class Deck
    {
        public string Value { get; set; }
        public string Code { get; set; }
    }

    }
