/*
 * An OperationResult plus IsSent, which stays false until it is set.
 */
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public class EmailHotelandEvisaResponse : OperationResult
    {
        public bool IsSent { get; set; }
    }
}
