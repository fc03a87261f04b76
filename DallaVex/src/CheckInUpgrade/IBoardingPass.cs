/*
 * Reads and writes boarding passes only as a whole list; saving takes the full list, not single
 * passes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.CheckInUpgrade
{
    public interface IBoardingPass
    {
        Task<List<BoardingPass>> GetBoardingPassesAsync();

        Task SaveBoardingPassAsync(List<BoardingPass> boardingPassList);
    }
}
