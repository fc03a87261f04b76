/*
 * Lists airlines with code, country, English name and a partner flag inside an OperationResult.
 * The constructor starts the list empty.
 */
using System.Collections.Generic;
namespace DallaVex.Shared
{
    public class PartnerAirlinesResponse : OperationResult
    {
        public List<AirlinesRes> AirlinesResponses { get; set; }
        public PartnerAirlinesResponse()
        {
            AirlinesResponses = new List<AirlinesRes>();
            
        }
    }

    public class AirlinesRes
    {
        public string AirlineName { get; set; }
        public string AirlineCode { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        /// <summary>
        /// The list can hold airlines with this flag true and false alike, and any filtering on it
        /// is left to callers.
        /// </summary>
        public bool IsPartnerAirline { get; set; }
        public string ENAirlineName { get; set; }
    }
}
