/*
 * Despite its generic name, this holds the airport-list Refit client for each priority.
 */
namespace DallaVex.Shared
{
    public interface IApiService
    {
        IAirportListApi Speculative { get; }

        IAirportListApi UserInitiated { get; }
        IAirportListApi Background { get; }

    }
}
