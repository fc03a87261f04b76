/*
 * Holds one ITermAndConditionsApi instance for each request priority: speculative, user-initiated
 * and background.
 */
namespace DallaVex.Shared
{
    public interface IApiTermAndConditionService
    {
        ITermAndConditionsApi Speculative { get; }

        ITermAndConditionsApi UserInitiated { get; }
        ITermAndConditionsApi Background { get; }

    }
}
