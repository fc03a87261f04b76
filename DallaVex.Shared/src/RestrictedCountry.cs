/*
 * Holds one restricted country with paired name and code fields plus a link, carried in
 * TravelRestrictionResponse.RestrictedCountriesList.
 */
namespace DallaVex.Shared
{
    public class RestrictedCountry
    {
        public string country_en { get; set; }
        public string Country { get; set; }
        public string country_code_en { get; set; }
        public string CountryCode { get; set; }
        public string LinkURI { get; set; }
        public bool IsCountry { get; set; }
    }
}
