/*
 * Holds the login Refit client once for each Fusillade priority level.
 */
namespace DallaVex.Shared
{
    public interface ILogInApiService
    {
        ILogInApi Speculative { get; }

        ILogInApi UserInitiated { get; }
        ILogInApi Background { get; }

    }
}
