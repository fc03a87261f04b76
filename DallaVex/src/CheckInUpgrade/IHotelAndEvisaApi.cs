/*
 * Refit client with a single call that posts a hotel-and-eVisa request to the ancillaries API
 * route.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.CheckInUpgrade
{
    public interface IHotelAndEvisaApi
    {
        [Post("/flightancillaries-hotelandevisaapi/V1.0/api/HotelAndEvisa/HotelAndEvisa")]
        Task<HotelandEvisaResponse> HotelAndEvisa([Body] HotelandEvisaRequest hotelAndEvisaRequset, [Header("Authorization")] string authorization);
    }
}
