/*
 * Holds one nationality Refit client for each Fusillade priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiNationalityService
    {
        INationalityApi Speculative { get; }

        INationalityApi UserInitiated { get; }
        INationalityApi Background { get; }

    }
}
