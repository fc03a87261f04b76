/*
 * Result of selecting a seat: the updated reservation, boarding pass elements and result entries,
 * on top of OperationResult.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade {
    public class CheckInSeatSelectResponse :OperationResult  {
        public Reservation Reservation { get; set; }
        public List<BoardingPassElement> BoardingPasses { get; set; }
        public List<Result> Results { get; set; }
    }

}
