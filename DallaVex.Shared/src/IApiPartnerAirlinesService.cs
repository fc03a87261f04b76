/*
 * Holds one IPartnerAirlinesApi instance for each request priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiPartnerAirlinesService
    {
        IPartnerAirlinesApi Speculative { get; }

        IPartnerAirlinesApi UserInitiated { get; }
        IPartnerAirlinesApi Background { get; }

    }
}
