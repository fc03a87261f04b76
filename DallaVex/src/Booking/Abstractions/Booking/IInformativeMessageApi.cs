/*
 * Declares a Refit client for the master data informative message endpoints; Refit builds each
 * HTTP call, asks for JSON, and sends the supplied string as the Authorization header.
 */
using Refit;
using System.Threading.Tasks;
using System.Collections.Generic;
using DallaVex.Booking.Models.Booking;

namespace DallaVex.Booking.Abstractions.Booking
{
    [Headers("Accept: application/json")]
    public interface IInformativeMessageApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/InformativeMessage/List")]
        Task<InformativeMessageResponse> InformativeMessageList([Header("Authorization")] string authorization);

        /// <summary>
        /// Posts the country code array as the JSON body and returns the same response type as the
        /// full list.
        /// </summary>
        [Post("/_masterdatasvc-masterdata/V1.0/api/InformativeMessage/ByCountryCode")]
        Task<InformativeMessageResponse> InformativeMessageByContryCode([Header("Authorization")] string authorization, [Body] string[] contryCodes);
    }
}
