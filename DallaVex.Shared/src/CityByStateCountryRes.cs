/*
 * Response listing cities, with status fields from OperationResultStatus; the constructor creates
 * cityBO empty, so it starts non-null.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class CityByStateCountryRes : OperationResultStatus
    {
        public CityByStateCountryRes()
        {
            cityBO = new List<CityBO>();
        }
      
        public List<CityBO> cityBO { get; set; }
    }
}
