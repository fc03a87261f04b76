/*
 * Models for flight search responses, read from JSON with Newtonsoft.Json. SearchFinalResponse and
 * ExchangeSearchFinalResponse wrap a search response together with alternate-date prices. The
 * branded results inside hold a list of lists of itinerary-part entries, each pairing flight plans
 * with brand offers. Constructors fill collections so they are empty rather than null when the
 * JSON omits them; collections not set there, such as FlightAdvisorys, stay null.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking
{
    public class SearchFinalResponse : OperationResult
    {
        public SearchResponse SearchResponse { get; set; }
        public List<AlternateDayResponse> AlternateDayResponse { get; set; }
        public DallaVex.Shared.CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }

    public class AlternateDayResponse
    {
        public DateTime Date { set; get; }
        public double Amount { set; get; }
        public string Currency { set; get; }
    }

    public class SearchResponse : OperationResult
    {
        public BrandedResults brandedResults { get; set; }
        public string currency { get; set; }
        public bool promocodeValid { get; set; }
        public bool negotiateFarePresent { get; set; }
        public bool conversionRatesFound { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
    }

    public class BrandedResultsItineraryPart
    {
        /// <summary>
        /// Holds both a single itineraryPart and a list itineraryParts; the exchange variant below
        /// has only a list, under the singular name itineraryPart.
        /// </summary>
        public ItineraryPartResponse itineraryPart { get; set; }
        public List<ItineraryPartResponse> itineraryParts { get; set; }
        public List<BrandOffer> brandOffers { get; set; }
        public int duration { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public BrandedResultsItineraryPart()
        {
            brandOffers = new List<BrandOffer>();
        }
    }

    public class ExchangeSearchFinalResponse : OperationResult
    {
        public ExchangeSearchResponse SearchResponse { get; set; }
        public List<AlternateDayResponse> AlternateDayResponse { get; set; }
    }

    public class ExchangeSearchResponse : OperationResult
    {
        public ExchangeBrandedResults brandedResults { get; set; }
        public string currency { get; set; }
        public bool promocodeValid { get; set; }
        public bool negotiateFarePresent { get; set; }
        public bool conversionRatesFound { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
        /// <summary>
        /// A public field, not a property; Newtonsoft.Json still reads and writes it, and the
        /// constructor gives it an empty instance so it is not null when the JSON leaves it out.
        /// </summary>
        public DallaVex.Shared.CookieSabreDataRequest CookieSabreDataRequest;

        public ExchangeSearchResponse()
        {
            CookieSabreDataRequest = new DallaVex.Shared.CookieSabreDataRequest();
        }
    }

    public class ExchangeBrandedResultsItineraryPart
    {
        public List<ItineraryPartResponse> itineraryPart { get; set; }
        public List<BrandOffer> brandOffers { get; set; }
        public int duration { get; set; }
        public DateTime departure { get; set; }
        public DateTime arrival { get; set; }
        public ExchangeBrandedResultsItineraryPart()
        {
            brandOffers = new List<BrandOffer>();
        }
    }

    public class ExchangeBrandedResults
    {
        /// <summary>
        /// Only the outer list is created by the constructor; each inner list comes from a nested
        /// JSON array.
        /// </summary>
        public List<List<ExchangeBrandedResultsItineraryPart>> itineraryPartBrands { get; set; }

        public ExchangeBrandedResults()
        {
            itineraryPartBrands = new List<List<ExchangeBrandedResultsItineraryPart>>();
        }
    }

    public class BrandedResults
    {
        public List<List<BrandedResultsItineraryPart>> itineraryPartBrands { get; set; }

        public BrandedResults()
        {
            itineraryPartBrands = new List<List<BrandedResultsItineraryPart>>();
        }
    }

    public class FlightAdvisory
    {
        public bool isflightAdvisoryTitleHtml { get; set; }
        public string flightAdvisoryTitle { get; set; }
        public bool isflightAdvisoryHtml { get; set; }
        public string flightAdvisory { get; set; }
        public string DocURI { get; set; }

        /// <summary>
        /// Read-only and computed from title and body joined by a newline, e.g. title "Delay" and
        /// advisory "Check times" give "Delay\nCheck times"; a null part becomes an empty string,
        /// so a missing title leaves a leading newline. Newtonsoft.Json writes it out but never
        /// sets it.
        /// </summary>
        public string flightAdvisoryMessage
        {
            get
            {
                return flightAdvisoryTitle + "\n" + flightAdvisory;
            }
        }
    }

    public class ItineraryPartResponse
    {
        public bool HasFlightAdvisory { get; set; }
        public List<FlightAdvisory> FlightAdvisorys { get; set; }

        /// <summary>
        /// These JSON keys begin with @, which a C# identifier cannot, so the attribute maps them
        /// to type and id.
        /// </summary>
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }

        // flight plan
        public List<Segment> segments { get; set; }
        public int stops { get; set; }
        public int totalDuration { get; set; }
        /// <summary>
        /// Declared as object lists, so on deserialization their items come through as untyped JSON
        /// values, such as JObject for JSON objects.
        /// </summary>
        public List<object> connectionInformations { get; set; }

        // branding
        public string bookingClass { get; set; }
        public List<object> advisories { get; set; }

        public ItineraryPartResponse()
        {
            segments = new List<Segment>();
            connectionInformations = new List<object>();
            advisories = new List<object>();
        }
    }
}
