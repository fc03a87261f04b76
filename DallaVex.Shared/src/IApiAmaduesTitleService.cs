/*
 * Holds the enrollment-combo Refit client once for each Fusillade priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiAmaduesTitleService
    {
        IAmaduesTitleApi Speculative { get; }

        IAmaduesTitleApi UserInitiated { get; }
        IAmaduesTitleApi Background { get; }

    }
}
