/*
 * Declares asynchronous informative message lookups that take a Fusillade Priority before the
 * authorization value, matching the two calls of IInformativeMessageApi.
 */
using DallaVex.Booking.Models.Booking;
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex.Booking.Abstractions.Booking
{
    public interface IInformativeMessageService
    {
        Task<InformativeMessageResponse> InformativeMessageByContryCodeAsync(Priority priority, string authorization, string[] contryCodes);
        Task<InformativeMessageResponse> InformativeMessageListAsync(Priority priority, string authorization);
    }
}
