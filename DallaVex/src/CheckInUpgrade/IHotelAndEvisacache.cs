/*
 * Saves and loads lists of hotel-and-eVisa responses under a caller-supplied cache key; saving
 * reports its outcome as a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.CheckInUpgrade
{
    public interface IHotelAndEvisacache
    {
        Task<bool> SaveHotelAndVisaAsync(List<HotelandEvisaResponse> hotelAndEvisaRespose, string Cachekey);

        Task<List<HotelandEvisaResponse>> GetHotelAndEvisasAsync(string Cachekey);
    }
}
