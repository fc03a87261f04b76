/*
 * Exposes the BNPL purchase Refit client through three getters named after Fusillade's priority
 * levels.
 */
using DallaVex.Booking.Models.Booking;
using Fusillade;
using Refit;
using System.Net.Http;

namespace DallaVex.Booking
{
    public interface IApiBNPLPurchaseService
    {
        IBNPLPurchaseApi Speculative { get; }
        IBNPLPurchaseApi UserInitiated { get; }
        IBNPLPurchaseApi Background { get; }
    }
}
