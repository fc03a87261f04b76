/*
 * Exposes the privacy policy API through three properties, Speculative, UserInitiated and
 * Background.
 */
using Akavache;
using Fusillade;
using System.Net.Http;

namespace DallaVex.Booking.Abstractions.PrivacyPolicy
{
    public interface IApiPrivacyPolicyService
    {
        IPrivacyPolicyApi Speculative { get; }

        IPrivacyPolicyApi UserInitiated { get; }

        IPrivacyPolicyApi Background { get; }
    }
}
