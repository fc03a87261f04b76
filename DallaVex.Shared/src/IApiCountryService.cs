/*
 * Holds the country-list Refit client once for each Fusillade priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiCountryService
    {
        ICountryApi Speculative { get; }

        ICountryApi UserInitiated { get; }
        ICountryApi Background { get; }

    }
}
