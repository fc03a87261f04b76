/*
 * Describes one restriction between an origin and a destination, with its note, link text and flow
 * direction.
 */
namespace DallaVex.Shared
{
    public class TravelRestriction
    {
        public bool IsURIExist { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public Applicabilty Applicabilty { get; set; }
        public bool IsAirportCode { get; set; }
        public string RestrictionNote { get; set; }
        /// <summary>
        /// GetTravelRestrictions keeps an entry when this equals the requested flow or is Both.
        /// </summary>
        public TravelRestrictionFlow Flow { get; set; }
        public string RestrictionName { get; set; }
        public string URI { get; set; }
        public string UriText { get; set; }
        public bool IsRestrictionNoteNull { get; set; }
    }
}
