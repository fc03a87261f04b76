/*
 * A PlusGradeResponse tagged with the Pnr that SeatBlockCatch matches entries by.
 */
namespace DallaVex.Shared
{
    public class SeatBlocksResponse : PlusGradeResponse
    {
        public string Pnr { get; set; }
        public SeatBlocksResponse() { }
    }
}
