/*
 * Wraps award airport offices in an OperationResult. The constructor starts OfficeList as an empty
 * list.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class AwardAirportOfficeResponse : OperationResult
    {
        public List<AwardAirportOffice> OfficeList { get; set; }
        public AwardAirportOfficeResponse()
        {
            OfficeList = new List<AwardAirportOffice>();
        }
    }
}
