/*
 * Exposes the SFTA API through Speculative, UserInitiated and Background properties.
 */
using Akavache;
using Fusillade;
using System.Net.Http;

namespace DallaVex.Booking
{
    public interface ISFTAApiService
    {
        ISFTAApi Speculative { get; }

        ISFTAApi UserInitiated { get; }

        ISFTAApi Background { get; }
    }
}
