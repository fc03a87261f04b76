/*
 * Response listing states or provinces, each with an int ID, a code, a name, a country code and
 * ENStateProvinceName as a second name field. The constructor creates the list empty, so it starts
 * non-null.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class StateProvinceResponse : OperationResult
    {
        public StateProvinceResponse()
        {
            lstStateProvinceDetail = new List<StateProvinceRes>();
        }
        public List<StateProvinceRes> lstStateProvinceDetail { get; set; }

    }
    public class StateProvinceRes
    {
        public int StateProvinceId { get; set; }
        public string StateProvinceCode { get; set; }
        public string StateProvinceName { get; set; }
        public string CountryCode { get; set; }
        public string ENStateProvinceName { get; set; }
    }
}
