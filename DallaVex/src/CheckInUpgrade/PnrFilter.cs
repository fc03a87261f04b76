/*
 * The PNR filter request carries a list of entries, each with a PNR, last name and check-in type,
 * and the list starts empty. SavedPnrs keeps PNRs in one string along with the time they were
 * stored.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
namespace DallaVex.CheckInUpgrade
{
    public class CheckInPnrFilterRequest : OperationResult
    {
        public List<PnrFilter> filter { get; set; } = new List<PnrFilter>();
    }
    public class PnrFilter
    {
        public string pnr { get; set; }
        public string LastName { get; set; }
        public CheckInType CheckInType { get; set; }
    }
    public class SavedPnrs
    {
        public string pnrs { get; set; }
        public DateTime StoredDateTime { get; set; }

    }

}
