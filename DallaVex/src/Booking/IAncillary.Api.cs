/*
 * Declares asynchronous calls to list ancillaries and to add one, each taking a Fusillade
 * priority, a request model and an authorization string.
 */
using DallaVex.Booking.Abstractions.Booking;
using DallaVex.Booking.Helpers;
using DallaVex.Booking.Models.Ancillary;
using Fusillade;
using System.Net.Http;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public interface IAncillaryService
    {
        /// <summary>
        /// The priority picks which Fusillade-backed client sends the request.
        /// </summary>
        Task<AncillaryListResponseSabre> GetAncillaryListAsync(Priority priority,
            AncillaryRequest searchRequest, string authorization); 

        /// <summary>
        /// The priority argument works here as it does in the list call.
        /// </summary>
        Task<AddAncillaryResponse> AddAncillaryAsync(Priority priority, AddAncillaryRequest searchRequest, string authorization);
    }
}
