/*
 * Operation result carrying the updated reservation and a list of Result entries, both null until
 * set.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class DocumentUpdateRS : OperationResult
    {
        public Reservation Reservation { get; set; }
        public List<Result> Results { get; set; }
    }
}
