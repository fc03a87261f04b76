/*
 * A country list carried in an OperationResult. The constructor creates an empty list, so a new
 * response has zero countries rather than null.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class CountriesResponse:OperationResult
    {
        public List<Country> lstCountriesDetail
        {
            get;set;
        }
        public CountriesResponse()
        {
            lstCountriesDetail = new List<Country>();
        }
    }
}
