namespace DallaVex.Shared.Interfaces
{
    /// <summary>
    /// Marker for the favourite-airports store; it declares no members.
    /// </summary>
    public interface IFavoritesAirport
    {
    }
}
