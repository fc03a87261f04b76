/*
 * Refit interface for the ancillary service. GetAncillaryList posts an AncillaryRequest and
 * AddAncillary posts an AddAncillaryRequest. Both send the caller's Authorization string as a
 * header and ask for JSON.
 */
using DallaVex.Booking.Models.Ancillary;
using Refit;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    [Headers("Accept: application/json")]
    public interface IAncillaryApi
    {
        [Post("/flightancillaries-ancillaryapi/V1.0/api/Ancillary/GetAncillaries")]
        Task<AncillaryListResponseSabre> GetAncillaryList([Body] AncillaryRequest searchRequest, [Header("Authorization")] string authorization);

        [Post("/flightancillaries-ancillaryapi/V1.0/api/Ancillary/AddAncillary")]
        Task<AddAncillaryResponse> AddAncillary([Body] AddAncillaryRequest searchRequest, [Header("Authorization")] string authorization);
    }
}
