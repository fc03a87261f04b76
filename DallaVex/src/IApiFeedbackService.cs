/*
 * Groups three feedback clients, one each for speculative, user-initiated and background priority.
 */
using Fusillade;
using Refit;

namespace DallaVex
{
    public interface IApiFeedbackService
    {
        IFeedbackApi Speculative { get; }
        IFeedbackApi UserInitiated { get; }
        IFeedbackApi Background { get; }
    }
}
