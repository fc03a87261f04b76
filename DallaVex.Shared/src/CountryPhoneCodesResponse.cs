/*
 * Returns country phone codes inside an OperationResult, and the constructor creates
 * lstCountriesPhoneCode empty.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class CountryPhoneCodesResponse : OperationResult
    {
        public List<CountryPhoneCode> lstCountriesPhoneCode { get; set; }
        public CountryPhoneCodesResponse()
        {
            lstCountriesPhoneCode = new List<CountryPhoneCode>();
        }
    }
}
