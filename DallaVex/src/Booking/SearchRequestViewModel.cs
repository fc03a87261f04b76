/*
 * Request models for a flight search, written to JSON with Newtonsoft.Json. A SearchRequest
 * carries cabin, award and promo settings, passenger counts and a list of ItineraryPart entries,
 * each naming origin, destination and date through the From, To and When objects.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class SearchRequest
  {
      public CabinClassResponse cabinClass { get; set; }
      public bool awardBooking { get; set; }
      public string shebamileNumber { get; set; }
      public string password { get; set; }
      public SearchTypeResponse searchType { get; set; }
      public List<string> promoCodes { get; set; }
      public List<ItineraryPart> itineraryParts { get; set; }
      public Passengers passengers { get; set; }
      public DallaVex.Shared.CookieSabreDataRequest CookieSabreDataRequest { get; set; }

        public string currency { get; set; }
        public string pointOfSale { get; set; }
        public string trendIndicator { get; set; }

        public string preferredOperatingCarrier { get; set; }

        public SearchRequest()
        {
            // Only itineraryParts is created here; promoCodes and the other reference members stay
            // null until set.
            itineraryParts = new List<ItineraryPart>();
        }
    }

    public class ItineraryPart
    {
        [JsonProperty("@ref")]
        public string @ref { get; set; }
        [JsonProperty("@type")]
        public string type { get; set; }
        [JsonProperty("@id")]
        public string id { get; set; }
        public From from { get; set; }
        public To to { get; set; }
        public When when { get; set; }
        /// <summary>
        /// When left null, these are still written as JSON null under Newtonsoft's default
        /// settings.
        /// </summary>
        public int? selectedOfferRef { get; set; }
        public int? plusMinusDays { get; set; }
        public bool HasFlightAdvisory { get; set; }
        public List<FlightAdvisory> FlightAdvisorys { get; set; }

        // flight plan
        public List<Segment> segments { get; set; }
        public int stops { get; set; }
        public int totalDuration { get; set; }
        public List<object> connectionInformations { get; set; }

        // branding
        public string bookingClass { get; set; }
        public List<object> advisories { get; set; }
    }
    public class From
    {
        public string code { get; set; }
        /// <summary>
        /// Static, so one delegate is shared by every From and is not part of the serialized JSON.
        /// </summary>
        public static Func<object, FocusEventArgs, System.Threading.Tasks.Task> Focused { get; set; }
    }
    public class To
    {
        public string code { get; set; }
    }
    public class When
    {
        /// <summary>
        /// Kept as a string, so the date format sent is whatever the caller puts here.
        /// </summary>
        public string date { get; set;}
    }
    public class Passengers
    {
        /// <summary>
        /// Passenger counts per type, sent under the JSON keys ADT, CHD and INF.
        /// </summary>
        public int ADT { get; set; }
        public int CHD { get; set; }
        public int INF { get; set; }
    }
}
