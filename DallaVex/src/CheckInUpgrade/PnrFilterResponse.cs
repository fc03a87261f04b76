/*
 * The response carries, for each PNR, an all-checked-in flag and an eligibility flag, in a list
 * that starts empty.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class CheckInPnrFilterResponse : OperationResult
    {
        public List<FilterRes> filter { get; set; } = new List<FilterRes>(); 
    }

    public class FilterRes
    {        
        public string pnr { get; set; }

        public bool IsAllCheckedIn { get; set; }
        public bool IsEligable { get;set; }

    }

}
