/*
 * Returns nationalities inside an OperationResult, and the constructor creates lstNationality
 * empty.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class NationalitiesResponse : OperationResult
    {
        public List<Nationality> lstNationality { get; set; }
        public NationalitiesResponse()
        {
            lstNationality = new List<Nationality>();
        }
    }
}
