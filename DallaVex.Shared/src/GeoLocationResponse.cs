/*
 * Extends OperationResult with a nested GetNearestAirport object, which holds four settable
 * airport strings: short name, code, name and country code.
 */
namespace DallaVex.Shared
{
    public class GeoLocationResponse : OperationResult
    {
        public GetNearestAirport GetNearestAirport { get; set; }
    }

    public class GetNearestAirport
    {
        public string AirportShortName { get; set; }
        public string AirportCode { get; set; }
        public string AirportName { get; set; }
        public string CountryCode { get; set; }
    }
}
