/*
 * Response with states and cities for a country, plus the two item shapes. The constructor creates
 * stateBO but not cityBO, so cityBO stays null until it is set.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class StateCityByCountryRes : OperationResultStatus
    {
        public StateCityByCountryRes()
        {
            stateBO = new List<StateBO>();
        }
        public List<StateBO> stateBO { get; set; }
        public List<CityBO> cityBO { get; set; }
    }
    public class StateBO
    {
        /// <summary>
        /// JsonProperty fixes each JSON key to the current property name, so renaming a C# property
        /// here keeps the key used on the wire.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("StateCode")]
        public string StateCode { get; set; }
        [Newtonsoft.Json.JsonProperty("StateName")]
        public string StateName { get; set; }

    }
    public class CityBO
    {
        [Newtonsoft.Json.JsonProperty("CityCode")]
        public string CityCode { get; set; }
        [Newtonsoft.Json.JsonProperty("CityName")]
        public string CityName { get; set; }
    }
}
