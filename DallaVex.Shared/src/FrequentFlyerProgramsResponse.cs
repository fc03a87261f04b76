/*
 * Returns loyalty programs inside an OperationResult, and the constructor creates
 * lstLoyalityProgram as an empty list.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class FrequentFlyerProgramsResponse : OperationResult
    {
        public List<FrequentFlyerProgram> lstLoyalityProgram { get; set; }
        public FrequentFlyerProgramsResponse()
        {
            lstLoyalityProgram = new List<FrequentFlyerProgram>();
        }
    }
}
