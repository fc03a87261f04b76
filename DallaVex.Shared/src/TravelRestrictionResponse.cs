/*
 * Carries one fetched restriction result: the OperationResult status plus an Id and the
 * restriction and restricted-country lists.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
   public class TravelRestrictionResponse: OperationResult
    {
        public string Id { get; set; }
        public List<TravelRestriction> TravelRestrictionList { get; set; }
        public List<RestrictedCountry> RestrictedCountriesList { get; set; } = new List<RestrictedCountry>();
        /// <summary>
        /// Both lists start empty and non-null, so callers can add to or enumerate them without
        /// creating them first.
        /// </summary>
        public TravelRestrictionResponse()
        {
            TravelRestrictionList = new List<TravelRestriction>();
            RestrictedCountriesList = new List<RestrictedCountry>();
        }
    }
}
