/*
 * Holds one IVoiceConfigApi instance for each request priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiVoiceConfigService
    {
        IVoiceConfigApi Speculative { get; }

        IVoiceConfigApi UserInitiated { get; }
        IVoiceConfigApi Background { get; }

    }
}
