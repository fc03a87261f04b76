/*
 * Priority-aware counterpart of IHotelAndEvisaApi, so callers pick a Fusillade priority per
 * request.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.CheckInUpgrade
{
    public interface IHotelAndEvisaService
    {
        Task<HotelandEvisaResponse> HotelAndEvisaAsync(Priority priority, HotelandEvisaRequest hotelAndEvisaRequset, string authorization);
    }
}
