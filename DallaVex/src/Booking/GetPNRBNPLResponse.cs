/*
 * Models the response to a PNR lookup. GetPNRBNPLResponse extends OperationResult with the pnr,
 * trip options, a CookieSabreDataRequest, status and error fields, and a PNRBNPLData payload.
 * Around it sit several price holders. In Price2 the alternatives are a flat list, while Price3,
 * Price4 and PricePerUnit2 hold lists of Alternative lists. The file also defines a travel-part
 * reference, a fare-rule result, special service requests keyed by SegmentKey2, and TripOption
 * entries. Every constructor that owns a list starts it empty.
 */
using System;
using System.Collections.Generic;
using DallaVex.Booking;
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking
{
    public class GetPNRBNPLResponse: OperationResult
    {
        public Pnr pnr { get; set; }
        public List<TripOption> tripOptions { get; set; }

        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }

        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
        public PNRBNPLData Data { get; set; }

        public GetPNRBNPLResponse()
        {
            // tripOptions starts empty so a response with no options can be iterated, while pnr
            // and Data stay null until assigned.
            tripOptions = new List<TripOption>();
        }
    }


    /// <summary>
    /// Price Info
    /// </summary>
    public class Price2
    {
        public List<Alternative> alternatives { get; set; }

        public Price2()
        {
            alternatives = new List<Alternative>();
        }
    }
    /// <summary>
    /// Reference of TravelPart
    /// </summary>
    public class TravelPart2
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
    }


    /// <summary>
    /// Price Info
    /// </summary>
    public class Price3
    {
        /// <summary>
        /// Each inner list is one group of Alternative values, so reading a price means choosing a
        /// group and then an alternative within it.
        /// </summary>
        public List<List<Alternative>> alternatives { get; set; }

        public Price3()
        {
            alternatives = new List<List<Alternative>>();
        }
    }

    /// <summary>
    /// Price Info
    /// </summary>
    public class Price4
    {
        public List<List<Alternative>> alternatives { get; set; }

        public Price4()
        {
            alternatives = new List<List<Alternative>>();
        }
    }

    /// <summary>
    /// Price Info
    /// </summary>
    public class PricePerUnit2
    {
        public List<List<Alternative>> alternatives { get; set; }

        public PricePerUnit2()
        {
            alternatives = new List<List<Alternative>>();
        }
    }

    /// <summary>
    /// FareRules Details
    /// </summary>
    public class FareRulesResult
    {
        /// <summary>
        /// This reuses SegmentFareRule, whose keys are SegmentKey, while SpecialServiceRequest
        /// below uses SegmentKey2 with the same four fields.
        /// </summary>
        public List<SegmentFareRule> segmentFareRules { get; set; }

        public FareRulesResult()
        {
            segmentFareRules = new List<SegmentFareRule>();
        }
    }


    /// <summary>
    /// SegmentKey
    /// </summary>
    public class SegmentKey2
    {
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
    }


    /// <summary>
    /// SSR
    /// </summary>
    public class SpecialServiceRequest
    {
        /// <summary>
        /// passengerIndex ties the request to one passenger by position, and segmentKey ties it to
        /// one flight leg.
        /// </summary>
        public int passengerIndex { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public SegmentKey2 segmentKey { get; set; }
    }

    /// <summary>
    /// Trip Option
    /// </summary>
    public class TripOption
    {
        public string tripOption { get; set; }
        public string ruleName { get; set; }
        /// <summary>
        /// enabled is a non-nullable bool, so an option that omits it reads as disabled.
        /// </summary>
        public bool enabled { get; set; }
        public string failureReason { get; set; }
    }
}
