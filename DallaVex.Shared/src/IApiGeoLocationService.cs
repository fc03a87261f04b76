/*
 * Holds the geolocation Refit client once for each Fusillade priority level.
 */
namespace DallaVex.Shared
{
    public interface IApiGeoLocationService
    {
        IGeoLocationApi Speculative { get; }

        IGeoLocationApi UserInitiated { get; }
        IGeoLocationApi Background { get; }

    }
}
