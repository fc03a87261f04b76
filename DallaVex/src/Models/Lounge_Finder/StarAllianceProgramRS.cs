/*
 * Describes the loyalty membership reply as a list of airline tier levels, each pairing an airline
 * code with its alliance level and its tier names.
 */
using DallaVex.Shared;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace DallaVex.Models.Lounge_Finder
{
    public class StarAllianceProgramRS : OperationResult
    {
        /// <summary>
        /// Starts as an empty list, so callers can loop over it unless the reply sets it to null.
        /// </summary>
        public List<StarAllianceTierLevels> starAllianceTierLevels { get; set; } = new List<StarAllianceTierLevels>();
    }
    public class StarAllianceTierLevels
    {
        public string AirlineCode { get; set; }

        public string StarAllianceLevel { get; set; }

        public string FFPTierName { get; set; }

        public string EnFFPTierName { get; set; }
    }
}
